/*
 * Static log4net helpers. Throw logs an exception under a logger named after the source's type and
 * then throws it. The other methods read or set logger levels in the default repository, which
 * must be a Hierarchy for the casts to succeed.
 */
using System;
using log4net;
using log4net.Repository.Hierarchy;

namespace Obsaro.Infrastructure
{
    public sealed class LogHelper
    {
        private LogHelper() { }

        //------------------------------------------------------------------------
        public static void Throw(Exception oException, object oSource)
        {
            // oSource must be non-null, since its runtime type names the logger.
            Type oType = oSource.GetType();
            ILog oLogger = LogManager.GetLogger(oType);

            oLogger.Error(oException.ToString());
            throw oException;
        }

        //------------------------------------------------------------------------
        public static void SetLoggerLevel(string sLogger, string sLevel)
        {
            Hierarchy oLogRepository = (Hierarchy)log4net.LogManager.GetRepository();

            // Levels are looked up by name in the repository's level map, for example "DEBUG".
            log4net.Core.Level eLevel = oLogRepository.LevelMap[sLevel];

            // A null logger name targets the root logger.
            Logger oLogger = sLogger == null ? oLogRepository.Root : (Logger)LogManager.GetLogger(sLogger).Logger;

            oLogger.Level = eLevel;
        }

        //------------------------------------------------------------------------
        public static void SetAllLoggerLevels(string sLevel)
        {
            Hierarchy oLogRepository = (Hierarchy)log4net.LogManager.GetRepository();

            log4net.Core.Level eLevel = oLogRepository.LevelMap[sLevel];

            // Covers only the loggers that exist now, and then the root.
            foreach (Logger l in oLogRepository.GetCurrentLoggers())
            {
                l.Level = oLogRepository.LevelMap[sLevel];
            }

            oLogRepository.Root.Level = oLogRepository.LevelMap[sLevel];
        }

        //------------------------------------------------------------------------
        public static bool GetLoggerLevel(string sLogger, ref string sLogLevel)
        {
            Hierarchy oLogRepository = (Hierarchy)log4net.LogManager.GetRepository();

            Logger oLogger = null;

            // A null name leaves sLogLevel unchanged and returns false; otherwise EffectiveLevel
            // reports the level inherited from the nearest ancestor when the logger sets none of
            // its own.
            if (sLogger != null)
            {
                oLogger = (Logger)LogManager.GetLogger(sLogger).Logger;
            }

            if (oLogger != null)
            {
                sLogLevel = oLogger.EffectiveLevel.ToString();
                return true;
            }

            return false;
        }
    }
}
