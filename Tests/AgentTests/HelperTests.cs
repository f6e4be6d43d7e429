using FennoRen.IntegrationTools.Sms.Enums;
using FennoRen.IntegrationTools.Sms.Helpers;
using FennoRen.IntegrationTools.Sms.Types;
using Xunit;

namespace AgentTests
{
    public class HelperTests
    {
        [Theory]
        [InlineData("TXowMpEhZy0=", "")]
        [InlineData("XsWhkrc3p5g=", AgentTestEnvironment.CredentialKey)]
        public void DecryptsTripleDesCredentialsUnderEitherKeyText(string encrypted, string key)
        {
            // Made with: printf alice | openssl enc -des-ede -K <md5 of the key text> -nosalt -a
            Assert.Equal("alice", new BpaDataCrypt().DecryptString3DES(encrypted, key));
        }

        [Fact]
        public void EscapesTheCharactersRfc3986Reserves()
        {
            Assert.Equal("Hi%20%28you%29%21%20a%2Ab%27c%26d%2B", FormatHelper.EscapeUriDataStringRfc3986("Hi (you)! a*b'c&d+"));
        }

        [Fact]
        public void ReadsTheGatewaysErrorAnswer()
        {
            var error = new SmsError("<response><results><result><status>4</status><error>Invalid destination</error></result></results></response>");
            Assert.Equal("4", error.Code);
            Assert.Equal("Error 4: Invalid destination", error.ToString());
            Assert.Equal("10", new SmsError(ApiStatusCodesEnum.SERVICE_QUEUE_FAILURE, "down").Code);
        }
    }
}
