using System;
using System.Collections.Generic;

namespace Galritec
{
    public static class ExceptionExtension
    {
        /// <summary>
        /// The messages of the exception and of every inner exception, outermost first.
        /// </summary>
        public static string GetExceptionMessages(this Exception exception)
        {
            var messages = new List<string>();

            for (Exception current = exception; current != null; current = current.InnerException)
            {
                messages.Add(current.Message);
            }

            return string.Join(" -> ", messages);
        }

        /// <summary>
        /// The whole message chain, followed by the stack trace when asked for.
        /// </summary>
        public static string GetCompleteExceptionMessage(this Exception exception, bool withStackTrace = false)
        {
            string message = exception.GetExceptionMessages();

            return withStackTrace ? $"{message}\r\n{exception}" : message;
        }
    }
}
