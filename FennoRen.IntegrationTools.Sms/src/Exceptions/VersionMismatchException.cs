namespace FennoRen.IntegrationTools.Sms.Exceptions
{
    /// <summary>
    /// The request's X-SMSTCProtocol header does not name the agent's protocol version.
    /// </summary>
    public class VersionMismatchException : IntegrationToolException
    {
        public VersionMismatchException(string receivedVersion, string expectedVersion)
            : base(3, "Protocol version mismatch",
                string.Format("Received protocol version '{0}', expected '{1}'.", receivedVersion, expectedVersion))
        { }
    }
}
