namespace FennoRen.IntegrationTools.Sms.Enums
{
    /// <summary>
    /// Status codes of the SMS gateway's answers; SERVICE_QUEUE_FAILURE is the agent's own, for a
    /// gateway that cannot be reached.
    /// </summary>
    public enum ApiStatusCodesEnum
    {
        SUCCESS = 0,
        AUTHENTICATION_FAILED = 1,
        ACCOUNT_SUSPENDED = 3,
        INVALID_DESTINATION = 4,
        INVALID_MESSAGE = 5,
        SERVICE_QUEUE_FAILURE = 10
    }
}
