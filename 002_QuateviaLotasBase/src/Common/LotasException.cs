/*
 * Constructing this writes the context, message and stack text to the trace log, then throws a
 * plain Exception with the context-prefixed message. The new instance itself never reaches the
 * caller.
 */
using System;
using log4net;

namespace Quatevia.LotasBase.Common
{
    public class LotasException : Exception
    {
        public LotasException(string message, string starckTrace, Exception innerException, string Context)
            : base(message, innerException)
        {
           LogManager.trace((string.Format("[{0}]:{1} ({2})", Context, message, starckTrace)));

           throw new Exception(string.Format("[{0}]:{1}", Context, message), innerException);
        }
    }
}
