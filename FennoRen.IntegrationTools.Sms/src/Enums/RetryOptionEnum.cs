namespace FennoRen.IntegrationTools.Sms.Enums
{
    /// <summary>
    /// What the worker does with a message the gateway did not accept.
    /// </summary>
    public enum RetryOptionEnum
    {
        RETRY,
        FAILED,
        STOP
    }
}
