/*
 * Wraps one log4net logger for the application: Setup attaches a rolling file appender and an
 * in-memory appender to the root of the default repository, after which Debug and Info write only
 * when the program's LogIsUsed setting equals "YES", while Error always writes. Setup should run
 * once before logging, since each call adds another pair of appenders and every message would then
 * be written again.
 */
using System;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Core;
using log4net.Layout;
using log4net.Repository.Hierarchy;

namespace FENRATRA.common
{
    public static class Logger
    {
        private static readonly ILog log =
    LogManager.GetLogger(typeof(Logger));


        public static void Setup(string fileName = "Fenratra")
        {
            var hierarchy = (Hierarchy)LogManager.GetRepository();

            var layout = new PatternLayout
            {
                ConversionPattern = "%date [%thread] %-5level %logger - %message%newline"
            };
            layout.ActivateOptions();

            // Composite rolling splits the log both by date and by size, at 10MB per file, keeping
            // up to 11 size backups; with StaticLogFileName the active file keeps the name given
            // in fileName.
            var appender = new RollingFileAppender
            {
                AppendToFile = true,
                RollingStyle = RollingFileAppender.RollingMode.Composite,
                File = fileName,
                Layout = layout,
                MaxSizeRollBackups = 11,
                MaximumFileSize = "10MB",
                DatePattern = "_yyyy-MM-dd",
                StaticLogFileName = true,
                PreserveLogFileNameExtension = true,
                LockingModel= new FileAppender.NoLock()
            };

            appender.ActivateOptions();
            hierarchy.Root.AddAppender(appender);

            // The memory appender holds logged events in memory, where other code can read them
            // back.
            var memoryAppender = new MemoryAppender();
            memoryAppender.ActivateOptions();
            hierarchy.Root.AddAppender(memoryAppender);

            hierarchy.Root.Level = Level.Debug;

            BasicConfigurator.Configure(hierarchy);
        }

        /// <summary>
        /// An alternative setup that routes through a forwarding appender to a dated file under
        /// logs with a 3KB size limit, and marks the repository configured directly.
        /// </summary>
        private static void ConfigureLogging()
        {
            Hierarchy hierarchy = (Hierarchy)log4net.LogManager.GetRepository();

            // Create Layout
            PatternLayout layout = new PatternLayout
            {
                ConversionPattern = "%date %-5level %logger - %message%newline"
            };
            layout.ActivateOptions();

            // Appender to file
            RollingFileAppender rollingFileAppender = new RollingFileAppender
            {
                Name = "RollingFileAppender",
                AppendToFile = true,
                File = "logs\\app.log",
                Layout = layout,
                RollingStyle = RollingFileAppender.RollingMode.Composite,
                DatePattern = "yyyy-MM-dd'.log'",
                MaxSizeRollBackups = 10,
                MaximumFileSize = "3KB",
                StaticLogFileName = false,
                PreserveLogFileNameExtension=true,
                LockingModel= new FileAppender.MinimalLock()
            };
            rollingFileAppender.ActivateOptions();


            var compositeAppender = new ForwardingAppender
            {
                Name = "CompositeAppender"
            };
            compositeAppender.AddAppender(rollingFileAppender);
            compositeAppender.ActivateOptions();

            // Configure root Logger
            hierarchy.Root.AddAppender(compositeAppender);
            hierarchy.Root.Level = Level.Debug;
            hierarchy.Configured = true;
        }
        public static void Debug(string message)
        {
            // The null-conditional check means that when PrgType is not yet set, the comparison is
            // false and nothing is logged.
            if (ProgramType.PrgType?.LogIsUsed == "YES")
            {
                log.Debug(message);
            }
        }

        public static void Error(string message, Exception ex = null)
        {
            log.Error(message, ex);
        }

        public static void Info(string message)
        {
            if(ProgramType.PrgType.LogIsUsed=="YES")
            {
                log.Info(message);
            }
           
        }
    }
}
