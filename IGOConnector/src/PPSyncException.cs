/*
 * Exception for sync failures that carries a message meant for the user and a severity label next
 * to the wrapped cause.
 */
using System;

namespace IGOConnector
{
    [Serializable()]
    public class PPSyncException : Exception
    {
        public string UserFriendlyErrorMessage;
        public Exception InnerException;
        public string SeverityLevel;

        public PPSyncException(string userFriendlyErrorMessage, Exception innerException, string serverityLevel)
            : base(userFriendlyErrorMessage, innerException)
        {
            this.UserFriendlyErrorMessage = userFriendlyErrorMessage;
            // The same inner exception given to the base constructor is also kept in this public
            // field.
            this.InnerException = innerException;
            this.SeverityLevel = serverityLevel;
        }

        public override string ToString()
        {
            try
            {
                return "PPSync Exception: " + this.UserFriendlyErrorMessage + " (" + SeverityLevel + " severity);" +
                    (this.InnerException != null ? this.InnerException.ToString() : "");
            }
            catch
            {
                // Returned if building the text above throws, for example inside the inner
                // exception's ToString, so this ToString itself never throws.
                return "PPSync Exception; errored while tostringing";
            }
        }
    }
}
