/*
 * Event-log entry kinds; the tests compare their numbers, as text, with BPAEvent.EventType.
 */
namespace FennoRen.IntegrationTools.Sms.Enums
{
    public enum TCEventLogTypeEnum
    {
        Error = 1,
        Warning = 2,
        Information = 4
    }
}
