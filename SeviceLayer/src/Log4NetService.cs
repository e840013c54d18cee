using System;
using System.IO;
using log4net;
using log4net.Appender;
using log4net.Core;
using log4net.Layout;
using log4net.Repository;
using log4net.Repository.Hierarchy;

namespace SeviceLayer
{
    /// <summary>
    /// The program's log files, written by log4net (configured here in code) into the log folder
    /// under the program's folder: log\yyyyMMdd.log for the business log (NotesToFile) and
    /// log\Dev\yyyyMMdd.log for device traffic (NotesToFile2/NotesToFile3).
    /// </summary>
    public static class Log4NetService
    {
        private const string RepositoryName = "SeviceLayer";
        private static readonly object InitLock = new object();
        private static ILog sysLog;
        private static ILog devLog;

        private static readonly string LogFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log");

        private static void Init()
        {
            if (sysLog != null) return;
            lock (InitLock)
            {
                if (sysLog != null) return;
                ILoggerRepository repo;
                try
                {
                    repo = LogManager.GetRepository(RepositoryName);
                }
                catch (LogException)
                {
                    repo = LogManager.CreateRepository(RepositoryName);
                }
                var hierarchy = (Hierarchy)repo;
                var layout = new PatternLayout("%date [%thread] %-5level %message%newline");
                layout.ActivateOptions();
                hierarchy.Root.Level = Level.All;
                Logger sys = (Logger)hierarchy.GetLogger("Sys");
                sys.Additivity = false;
                sys.AddAppender(NewAppender("Sys", LogFolder, layout));
                Logger dev = (Logger)hierarchy.GetLogger("Dev");
                dev.Additivity = false;
                dev.AddAppender(NewAppender("Dev", Path.Combine(LogFolder, "Dev"), layout));
                hierarchy.Configured = true;
                devLog = LogManager.GetLogger(RepositoryName, "Dev");
                sysLog = LogManager.GetLogger(RepositoryName, "Sys");
            }
        }

        private static IAppender NewAppender(string name, string folder, ILayout layout)
        {
            if (!folder.EndsWith(Path.DirectorySeparatorChar.ToString())) folder += Path.DirectorySeparatorChar;
            var appender = new RollingFileAppender
            {
                Name = name,
                File = folder,
                AppendToFile = true,
                StaticLogFileName = false,
                RollingStyle = RollingFileAppender.RollingMode.Date,
                DatePattern = "yyyyMMdd'.log'",
                LockingModel = new FileAppender.MinimalLock(),
                Encoding = System.Text.Encoding.UTF8,
                Layout = layout
            };
            appender.ActivateOptions();
            return appender;
        }

        /// <summary>Writes a line to the business log.</summary>
        public static void NotesToFile(string msg)
        {
            try
            {
                Init();
                sysLog.Info(msg);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>Writes a line to the device log.</summary>
        public static void NotesToFile2(string msg)
        {
            try
            {
                Init();
                devLog.Info(msg);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>Writes a line to the device log when the switch (a setting such as
        /// ElectronicParam.ElecComLog) is "1".</summary>
        public static void NotesToFile3(string msg, string flag)
        {
            if (flag == "1")
            {
                NotesToFile2(msg);
            }
        }
    }

    /// <summary>The same business log under the name the scale layer uses.</summary>
    public static class Log4NetHelper
    {
        public static void NotesToFile(string msg)
        {
            Log4NetService.NotesToFile(msg);
        }
    }
}
