/*
 * Holds the SMS integration service's name and executable path, and the numeric resource string
 * IDs 8000 through 8014 for this add-in's display texts.
 */
namespace MeltaTor.AddIns.SmsToolAddin
{
    public class Constants
    {
        public const string SMSServiceName = @"SMSIntegrationService";
        public const string SMSServicePath = @"CLRAgents\SMS Integration Agent\SmsIntegrationService.exe";

        /// <summary>
        /// The IDs run one apart in declaration order. IDS_ADDIN_SMS_CHECKINGMSMQAVAILABILITY is
        /// the ID the DisplayDescriptionAttr on IsMSMQFeatureInstalled uses, paired with the
        /// literal text given beside it.
        /// </summary>
        public const int IDS_ADDIN_SMS_DISPLAYNAME = 8000;
        public const int IDS_ADDIN_SMS_TITLE = 8001;
        public const int IDS_ADDIN_SMS_PRODUCTS_INSTALLED = 8002;
        public const int IDS_ADDIN_SMS_PRODUCT_NAME = 8003;
        public const int IDS_ADDIN_SMS_INSTALLED = 8004;
        public const int IDS_ADDIN_SMS_NOTINSTALLED = 8005;
        public const int IDS_ADDIN_SMS_CHECKINGMSMQAVAILABILITY = 8006;

        public const int IDS_ADDIN_SMS_PREREQENV = 8007;
        public const int IDS_ADDIN_SMS_SMSSERVICE = 8008;
        public const int IDS_ADDIN_SMS_PREREQENVDESC = 8009;
        public const int IDS_ADDIN_SMS_SMSSERVICEDESC = 8010;
        public const int IDS_ADDIN_SMS_AGENTREG = 8011;
        public const int IDS_ADDIN_SMS_AGENTUNREG = 8012;
        public const int IDS_ADDIN_SMS_MSMQINSTALL = 8013;
        public const int IDS_ADDIN_SMS_MSMQUNINSTALL= 8014;
        public const int test8 = IDS_ADDIN_SMS_MSMQINSTALL;
    }
}
