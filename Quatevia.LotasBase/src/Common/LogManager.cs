/*
 * Wraps three named log4net loggers for trace, error and query output. The static constructor runs
 * once on first use. It builds a log folder under the user's application-data folder from two app
 * settings, loads log4net configuration from the app config, and points every appender's file into
 * that folder. trace(string) keeps shared static state that indents each line by four spaces per
 * level, rising on messages starting "Début" and falling on those starting "Fin". ResetTrace
 * returns that state to level zero.
 */
using System;
using System.IO;
using System.Configuration;
using log4net;
using log4net.Config;

namespace Quatevia.LotasBase.Common
{
    /// <summary>
    /// Class managing debug logs applicatives
    /// </summary>
    public class LogManager
    {

        private static readonly ILog traceLogger;
        private static readonly ILog errorLogger;
        private static readonly ILog queryLogger;
        /// <summary>
        /// Current indentation depth, which the code clamps so it never goes below zero.
        /// </summary>
        private static int retraitTrace;
        /// <summary>
        /// Records whether the last level change came from a "Début" message; precedentFin does the
        /// same for "Fin".
        /// </summary>
        private static Boolean precedentDebut;
        private static Boolean precedentFin;
        /// <summary>
        /// Set only when an appender named traceAppender exists, and stays null otherwise.
        /// </summary>
        public static string TraceFileName;

        /// <summary>
        /// Initialisation des loggers Application Log et définition des fichiers de log
        /// </summary>
        static LogManager()
        {
            traceLogger = log4net.LogManager.GetLogger("traceLogger");
            errorLogger = log4net.LogManager.GetLogger("errorLogger");
            queryLogger = log4net.LogManager.GetLogger("queryLogger");

            try
            {
                // The parts are joined with no separator added, so the two settings must carry
                // their own path separators.
                string logDir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) +
                                ConfigurationManager.AppSettings["REP_FICHIERS"] +
                                ConfigurationManager.AppSettings["REP_LOG"];

                // creation du dossier de log
                if (!Directory.Exists(logDir))
                {
                    Directory.CreateDirectory(logDir);
                }

                // chargement de la configuration de Log4Net en fonction dufichier de configuration et son aliase
                XmlConfigurator.Configure();

                // modification dynamique du nom d'appender de type FILE
                var fileAppender = traceLogger.Logger.Repository.GetAppenders();
                foreach (var appender in fileAppender)
                {
                    // Every configured appender is cast to RollingFileAppender. Any other kind
                    // throws, and the catch below then silently stops the remaining setup.
                    log4net.Appender.RollingFileAppender fa = (log4net.Appender.RollingFileAppender)appender;
                    // An appender with any other name keeps this empty string, so its File becomes
                    // the bare folder path.
                    string debugFile = "";
                    if (fa.Name == "traceAppender")
                    {
                        // The timestamp includes seconds, so each run gets its own trace file,
                        // while the error and query files are reused across runs.
                        debugFile = "Lotas_Log_Trace_" + DateTime.Now.ToString("yyyy_MM_dd_HH_mm_ss") + ".txt";
                        TraceFileName = debugFile;
                    }
                    else if (fa.Name == "errorAppender")
                    {
                        debugFile = "log-error.txt";
                    }
                    else if (fa.Name == "queryAppender")
                    {
                        debugFile = "log-query.txt";
                    }
                    fa.File = logDir + debugFile;
                    fa.ActivateOptions();
                }

                retraitTrace = 0;
                precedentDebut = false;
                precedentFin = false;

            }
            catch
            {
                // Any setup failure is swallowed. The loggers were fetched before the try, so
                // later logging calls still have objects to use.
            }
        }

        /// <summary>
        /// Réinitialisation de la méthode trace(...)
        /// </summary>
        public static void ResetTrace()
        {
            // Call this before a new traced operation so its first line starts again at zero
            // indentation.
            retraitTrace = 0;
            precedentDebut = false;
            precedentFin = false;
        }

        /// <summary>
        /// Log an information : Debug
        /// </summary>
        public static void trace(string message)
        {
            // A second consecutive "Début" undoes one of the two increments made for the previous
            // "Début". Example from a reset: "Début A" prints at 4 spaces, "Début B" at 8, a plain
            // line at 12, "Fin B" at 8 and "Fin A" at 4, ending at level 0. A null message throws
            // here.
            if (message.StartsWith("Début") && precedentDebut)
            {
                retraitTrace--;
                if (retraitTrace < 0)
                {
                    retraitTrace = 0;
                }
            }
            if (message.StartsWith("Début"))
            {
                retraitTrace++;
                precedentDebut = true;
                precedentFin = false;
            }
            else if (message.StartsWith("Fin") && !precedentFin)
            {
                // Only the first "Fin" after a "Début" lowers the level before printing. A
                // following "Fin" prints at the level left by the previous call.
                retraitTrace--;
                precedentFin = true;
                precedentDebut = false;

                if (retraitTrace < 0)
                {
                    retraitTrace = 0;
                }
            }

            string padding = "";
            // Four spaces per level, so level 3 yields 12 spaces between the timestamp and the
            // message.
            padding = padding.PadLeft(retraitTrace * 4);
            traceLogger.Debug(DateTime.Now.ToString("yyyy/MM/dd à HH:mm:ss : ") + padding + message);

            // The level is adjusted again after printing, which is why lines between a "Début" and
            // its "Fin" sit one step deeper than both.
            if (message.StartsWith("Début"))
            {
                retraitTrace++;
            }
            else if (message.StartsWith("Fin"))
            {
                retraitTrace--;
                if (retraitTrace < 0)
                {
                    retraitTrace = 0;
                }
            }
        }

        /// <summary>
        /// Log an information : Debug, excplicitement pour la classe DAO
        /// </summary>
        public static void trace(string message, int niveau)
        {
            // The caller supplies the depth directly and the shared indentation state is left
            // untouched. A negative niveau makes PadLeft throw.
            string padding = "";
            padding = padding.PadLeft( niveau * 4);
            traceLogger.Debug(DateTime.Now.ToString("yyyy/MM/dd à HH:mm:ss : ") + padding + message);
        }

        /// <summary>
        /// Log an ERROR : Error
        /// </summary>
        public static void fatal(string message)
        {
            // Written to the error logger at Fatal level, without a timestamp or indentation added
            // here.
            errorLogger.Fatal(message);
        }

        /// <summary>
        /// Log an QUERY : Query
        /// </summary>
        public static void query(string query)
        {
            // Written at Info level to the query logger, with no prefix added.
            queryLogger.Info(query);
        }

    }
}
