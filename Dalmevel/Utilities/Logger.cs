using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.CompilerServices;
using Dalmevel.DataModel.Enums;
using Dalmevel.DataModel.Interfaces;

namespace Dalmevel.Utilities
{
    /// <summary>
    /// The one logging entry point of the code base. Each entry is handed to every logger added
    /// with AddLogger; before the first one is added, entries are dropped.
    /// </summary>
    public static class Logger
    {
        private static readonly List<ILogger> loggers = new List<ILogger>();
        private static readonly object syncRoot = new object();

        public static void AddLogger(ILogger logger)
        {
            lock (syncRoot)
                loggers.Add(logger);
        }

        public static bool IsLoggerSet()
        {
            lock (syncRoot)
                return loggers.Count > 0;
        }

        /// <summary>
        /// Logs the name of the calling method at Debug level.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LogMethodStart()
        {
            if (!IsLoggerSet())
                return;

            MethodBase method = new StackFrame(1).GetMethod();
            string name = method == null ? "unknown" : method.DeclaringType == null ? method.Name : method.DeclaringType.FullName + "." + method.Name;
            Log(LogLevels.Debug, "Entering " + name);
        }

        /// <summary>
        /// Logs a message; the values, when given, are formatted into it.
        /// </summary>
        public static void Log(LogLevels logLevel = LogLevels.Info, string message = "", params object[] values)
        {
            if (values != null && values.Length > 0)
                message = string.Format(message, values);

            ILogger[] targets;
            lock (syncRoot)
                targets = loggers.ToArray();

            foreach (ILogger logger in targets)
                logger.Log(logLevel, message);
        }

        public static void Log(LogLevels logLevel, Exception exception, string message = "", params object[] values)
        {
            if (values != null && values.Length > 0)
                message = string.Format(message, values);

            Log(logLevel, message, exception);
        }

        public static void Log(LogLevels logLevel, string message, Exception exception)
        {
            if (exception != null)
                message = string.IsNullOrEmpty(message) ? exception.ToString() : message + ": " + exception;

            Log(logLevel, message, new object[0]);
        }
    }
}
