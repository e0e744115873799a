using System;
using System.Diagnostics;
using System.IO;

namespace Core
{
    /// <summary>
    /// The program's log. Setup names the log file; each message is written
    /// with its level to that file, to the console and to the host's logger. Trace and Debug
    /// lines are written only while IsVerbose is set.
    /// </summary>
    public static class Log
    {
        public enum LogMessageKind
        {
            ayb,
            NullArgument,
            MissingContext,
            NotAvailable,
            WriteNotSupported,
            AlreadyInitialized,
            IndexOutOfRange
        }

        public enum LogCategory
        {
            General,
            Language
        }

        private enum Severity
        {
            Trace,
            Debug,
            Info,
            Warning,
            Error,
            Critical
        }

        /// <summary>
        /// A log message. Strings convert to it; a null entry logs only where it was reported.
        /// </summary>
        public sealed class LogEntry
        {
            public readonly string Text;

            public LogEntry(string text)
            {
                Text = text;
            }

            public static implicit operator LogEntry(string text)
            {
                return new LogEntry(text);
            }

            public override string ToString()
            {
                return Text;
            }
        }

        /// <summary>
        /// A timed step: logs when it starts and, from a(), when it ends with the time it took.
        /// The last three arguments name where it was reported (member, file, line).
        /// </summary>
        public sealed class TimedStep
        {
            private readonly string name;

            private readonly Stopwatch watch = Stopwatch.StartNew();

            public TimedStep(string name, object context, bool quiet, int level, string member, string file, int line)
            {
                this.name = name;
                if (!quiet)
                {
                    Info(name + Where(context, member, file, line));
                }
            }

            public void a(string message, object context, int level, string member, string file, int line)
            {
                watch.Stop();
                Info(name + ": " + (message ?? "done") + " (" + watch.ElapsedMilliseconds + " ms)" + Where(context, member, file, line));
            }

            private static string Where(object context, string member, string file, int line)
            {
                return " [" + (context != null ? context + " " : "") + file + " " + member + ":" + line + "]";
            }
        }

        private static readonly object sync = new object();

        private static string logPath;

        private static Action<string> sink;

        public static bool IsVerbose { get; private set; }

        /// <summary>
        /// Starts a new log file at path (relative paths lie beside the program), hands every
        /// line on to logger too, and sets IsVerbose.
        /// </summary>
        public static void Setup(Action<string> logger, string path, bool verbose)
        {
            lock (sync)
            {
                sink = logger;
                IsVerbose = verbose;
                logPath = null;
                if (string.IsNullOrEmpty(path))
                {
                    return;
                }
                try
                {
                    string full = Path.IsPathRooted(path) ? path : Path.Combine(AppContext.BaseDirectory, path);
                    File.WriteAllText(full, "");
                    logPath = full;
                }
                catch (System.Exception ex)
                {
                    Console.Error.WriteLine("Log file " + path + " could not be created: " + ex.Message);
                }
            }
        }

        /// <summary>Path of the log file that Setup created, or null.</summary>
        public static string LogPath => logPath;

        private static void Emit(Severity level, LogEntry entry)
        {
            if (level <= Severity.Debug && !IsVerbose)
            {
                return;
            }
            string text = entry?.Text;
            if (text == null)
            {
                text = "(no message) at " + Caller();
            }
            string line = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " [" + level + "] " + text;
            lock (sync)
            {
                Console.WriteLine(line);
                if (logPath != null)
                {
                    try
                    {
                        File.AppendAllText(logPath, line + Environment.NewLine);
                    }
                    catch (IOException)
                    {
                    }
                }
                sink?.Invoke(line);
            }
        }

        private static string Caller()
        {
            StackFrame[] frames = new StackTrace(2).GetFrames();
            foreach (StackFrame frame in frames)
            {
                var method = frame.GetMethod();
                if (method != null && method.DeclaringType != typeof(Log))
                {
                    return method.DeclaringType?.FullName + "." + method.Name;
                }
            }
            return "?";
        }

        // One body per level.

        public static void Trace(LogEntry entry = null) { Emit(Severity.Trace, entry); }

        public static void Debug(LogEntry entry = null) { Emit(Severity.Debug, entry); }

        public static void Info(LogEntry entry = null) { Emit(Severity.Info, entry); }

        public static void Warning(LogEntry entry = null) { Emit(Severity.Warning, entry); }

        public static void Error(LogEntry entry = null) { Emit(Severity.Error, entry); }

        public static void Critical(LogEntry entry = null) { Emit(Severity.Critical, entry); }

        /// <summary>Logs an error with the exception (type, message and stack).</summary>
        public static void Error(System.Exception ex, string message = null)
        {
            Emit(Severity.Error, (message != null ? message + ": " : "") + ex);
        }

        /// <summary>Logs an error when the condition is false; returns the condition.</summary>
        public static bool Assert(bool condition, string message)
        {
            if (!condition)
            {
                Emit(Severity.Error, "Assertion failed: " + (message ?? Caller()));
            }
            return condition;
        }

        /// <summary>Logs a critical error and stops the program.</summary>
        public static void Halt(LogEntry entry = null)
        {
            Critical(entry);
            throw new InvalidOperationException("Halted: " + (entry?.Text ?? Caller()));
        }

        public static void Report(LogMessageKind kind) { Error(kind.ToString() + " at " + Caller()); }

        public static void Write(LogCategory category, string message) { Info(category + ": " + message); }

        // The same under the callers' other names.

        public static void e(LogEntry entry = null) => Error(entry);
        public static void LogError(LogEntry entry = null) => Error(entry);
        public static void ReportError(LogEntry entry = null) => Error(entry);
        public static void LogErrorMessage(LogEntry entry = null) => Error(entry);
        public static void ShowError(LogEntry entry = null) => Error(entry);
        public static void Fail(LogEntry entry = null) => Error(entry);
        public static void Failure(LogEntry entry = null) => Error(entry);
        public static void LogFailure(LogEntry entry = null) => Error(entry);
        public static void ReportFailure(LogEntry entry = null) => Error(entry);
        public static void Bug(LogEntry entry = null) => Error(entry);
        public static void BadError(LogEntry entry = null) => Error(entry);
        public static void loge(LogEntry entry = null) => Error(entry);
        public static void Report(LogEntry entry = null) => Error(entry);
        public static void NullReference(LogEntry entry = null) => Error(entry);
        public static void ReportNull(LogEntry entry = null) => Error(entry);
        public static void InvalidArgument(LogEntry entry = null) => Error(entry);
        public static void LogInvalidArgument(LogEntry entry = null) => Error(entry);
        public static void ReportBadArgument(LogEntry entry = null) => Error(entry);
        public static void ReportEmptyArgument(LogEntry entry = null) => Error(entry);
        public static void ReportMissingPath(LogEntry entry = null) => Error(entry);
        public static void InvalidOperation(LogEntry entry = null) => Error(entry);
        public static void InvalidState(LogEntry entry = null) => Error(entry);
        public static void Unexpected(LogEntry entry = null) => Error(entry);
        public static void NotSupported(LogEntry entry = null) => Error(entry);
        public static void Unsupported(LogEntry entry = null) => Error(entry);
        public static void LogUnsupported(LogEntry entry = null) => Error(entry);
        public static void PlatformNotSupported(LogEntry entry = null) => Error(entry);
        public static void NotImplemented(LogEntry entry = null) => Error(entry);
        public static void NotAvailable(LogEntry entry = null) => Error(entry);
        public static void B(LogEntry entry = null) => Error(entry);
        public static void b(LogEntry entry = null) => Error(entry);
        public static void h(LogEntry entry = null) => Error(entry);
        public static void F(LogEntry entry = null) => Error(entry);
        public static void g(LogEntry entry = null) => Error(entry);
        public static void J(LogEntry entry = null) => Error(entry);
        public static void j(LogEntry entry = null) => Error(entry);
        public static void k(LogEntry entry = null) => Error(entry);
        public static void I(LogEntry entry = null) => Error(entry);
        public static void A(LogEntry entry = null) => Error(entry);
        public static void a(LogEntry entry = null) => Error(entry);
        public static void a(LogMessageKind kind) => Report(kind);
        public static void Fatal(LogEntry entry = null) => Critical(entry);
        public static void Warn(LogEntry entry = null) => Warning(entry);
        public static void LogWarning(LogEntry entry = null) => Warning(entry);
        public static void ReportWarning(LogEntry entry = null) => Warning(entry);
        public static void logw(LogEntry entry = null) => Warning(entry);
        public static void d(LogEntry entry = null) => Warning(entry);
        public static void Redundant(LogEntry entry = null) => Warning(entry);
        public static void Notice(LogEntry entry = null) => Info(entry);
        public static void LogLine(LogEntry entry = null) => Info(entry);
        public static void Write(LogEntry entry = null) => Info(entry);
        public static void Flush(LogEntry entry = null) => Info(entry);
        public static void c(LogEntry entry = null) => Info(entry);
        public static void D(LogEntry entry = null) => Info(entry);
        public static void f(LogEntry entry = null) => Info(entry);
        public static void C(LogEntry entry = null) => Debug(entry);
        public static void logd(LogEntry entry = null) => Debug(entry);
        public static void logv(LogEntry entry = null) => Trace(entry);
        public static void A(System.Exception ex, string message = null) => Error(ex, message);
        public static void Exception(System.Exception ex, string message = null) => Error(ex, message);
        public static void LogException(System.Exception ex, string message = null) => Error(ex, message);
        public static void BuildException(System.Exception ex, string message = null) => Error(ex, message);
        public static void excep(System.Exception ex, string message = null) => Error(ex, message);
        public static bool B(bool condition, string message) => Assert(condition, message);
        public static bool a(bool condition, string message) => Assert(condition, message);
    }
}
