using System;
using System.Text;

namespace SelviZa.Exceptions
{
    /// <summary>
    /// Static Class that can be used to format a <see cref="LGException"/> or other exception's Stack,
    /// including all InnerExceptions
    /// </summary>
    public static class ExceptionFormatter
    {
        /// <summary>
        /// Construct a <see langword="string"/> that represents the complete stack 
        /// trace of the exception, including all inner exceptions with the
        /// specified stack trace for the top-level exception
        /// </summary>
        /// <param name="e">The exception</param>
        /// <param name="stackTrace">The stacktrace for the top-level exception, generally set when
        /// the stack trace was saved prior to passing the exception to another thread or process.  
        /// If set to null, just the stack of the exception is used.</param>
        /// <returns>A <see langword="string"/> that contains the complete trace of the exception.</returns>
        public static string FullStack(System.Exception e, string stackTrace)
        {
            // Setting Default stack to Stack of exception
            var mainStack = (stackTrace != null) ? stackTrace : e.StackTrace;

            // If no inner exception, just return the current stack
            if (e.InnerException == null)
            {
                // With no inner exception no "------>" header is added. The result is null if
                // stackTrace is null and e was never thrown.
                return mainStack;
            }

            // Otherwise, start appending stacks
            var stack = new StringBuilder("------>" + e.GetType().Name + Environment.NewLine + mainStack);
            // Each inner exception is inserted at the front, so the output runs innermost first
            // and e last. For example, e with inner A and A's inner B gives B, A, e. The output
            // also starts with a newline.
            for (Exception current = e.InnerException; current != null; current = current.InnerException)
            {
                stack.Insert(0, Environment.NewLine + "------>" + current.GetType().Name + Environment.NewLine +
                            current.StackTrace);
            }
            return stack.ToString();
        }

        /// <summary>
        /// Construct a <see langword="string"/> that represents the complete stack 
        /// trace of the exception, including all inner exceptions.
        /// </summary>
        /// <param name="e">The exception</param>
        /// <returns>A <see langword="string"/> that contains the complete trace of the exception.</returns>
        public static string FullStack(System.Exception e)
        {
            return FullStack(e, null);
        }

        /// <summary>
        /// Construct a <see langword="string"/> that represents the complete detail
        /// of the exception, including all inner exceptions.
        /// </summary>
        /// <param name="e">The exception</param>
        /// <returns>A <see langword="string"/> that contains the complete detail of the exception.</returns>
        public static string FullToString(System.Exception e)
        {
            // Exception.ToString already includes the inner exception's text, so this result
            // repeats inner details.
            if (e.InnerException == null)
            {
                return e.ToString();
            }
            else
            {
                var complete = new StringBuilder(e.ToString());
                // Unlike FullStack, texts are appended outer to inner here, so e comes first.
                for (Exception current = e.InnerException; current != null; current = current.InnerException)
                {
                    complete.AppendLine();
                    complete.Append(current.ToString());
                }
                return complete.ToString();
            }
        }
    }
}
