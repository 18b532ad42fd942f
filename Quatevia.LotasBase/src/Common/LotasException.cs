/*
 * Constructing this writes the context, message and stack text to the trace log, then throws the
 * new instance, whose message is prefixed with the context.
 */
using System;
using log4net;

namespace Quatevia.LotasBase.Common
{
    public class LotasException : Exception
    {
        public LotasException(string message, string stackTrace, Exception innerException, string Context)
            : base(string.Format("[{0}]:{1}", Context, message), innerException)
        {
           LogManager.trace(string.Format("[{0}]:{1} ({2})", Context, message, stackTrace));

           throw this;
        }
    }
}
