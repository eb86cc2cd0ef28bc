/*
 * Follows InnerException links recursively and returns the message of the innermost exception.
 */
using System;

namespace lornerex.Extensions
{
    public static class Exception_Extensions
    {
        public static string MessageOrInnerMessage(this Exception ex)
        {
            if (ex.InnerException != null) return ex.InnerException.MessageOrInnerMessage();
            return ex.Message;
        }
    }
}
