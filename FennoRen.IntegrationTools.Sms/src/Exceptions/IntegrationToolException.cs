/*
 * Carries an error code, message and description, and turns them into the IntegrationError data
 * contract that a failed web request answers with. GetErrorData fills ErrorSource with the name of
 * the runtime type, so each subclass reports its own name.
 */
using System;
using FennoRen.IntegrationTools.Sms.Types;

namespace FennoRen.IntegrationTools.Sms.Exceptions
{
    /// <summary>
    /// An error the agent reports to the caller as an IntegrationError.
    /// </summary>
    public class IntegrationToolException : Exception
    {
        public IntegrationToolException(int errorCode, string message, string description)
            : base(message)
        {
            ErrorCode = errorCode;
            Description = description;
        }

        public int ErrorCode { get; private set; }
        public string Description { get; private set; }

        /// <summary>
        /// For a VersionMismatchException this gives ErrorCode 3 and ErrorSource
        /// "VersionMismatchException".
        /// </summary>
        public IntegrationError GetErrorData()
        {
            return new IntegrationError
            {
                ErrorCode = ErrorCode,
                ErrorMessage = Message,
                ErrorDescription = Description,
                ErrorSource = GetType().Name
            };
        }
    }
}
