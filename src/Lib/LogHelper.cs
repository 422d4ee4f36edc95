using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Reflection;

namespace Bravevia.IMotion.Lib
{
    public enum LogLevel
    {
        Info,
        Exception,
        Higher
    }

    /// <summary>
    /// Appends dated lines to IMotionPlus.log in the user's application-data folder.
    /// </summary>
    public static class LogHelper
    {
        private static readonly object sync = new object();

        public static string FilePath { get; set; } = Path.Combine(UserSettings.Folder, "IMotionPlus.log");

        public static void Info(string message) => Write(LogLevel.Info, message);

        public static void Error(string message, LogLevel level = LogLevel.Exception) => Write(level, message);

        private static void Write(LogLevel level, string message)
        {
            lock (sync)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                File.AppendAllText(FilePath, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} [{level}] {message}{Environment.NewLine}");
            }
        }
    }

    /// <summary>
    /// An error whose message is meant for the user.
    /// </summary>
    public class CustomException : Exception
    {
        public CustomException(string message) : base(message)
        {
        }
    }

    public class EventArgs<T> : EventArgs
    {
        public EventArgs(T data)
        {
            Data = data;
        }

        public T Data { get; }
    }

    public static class ExceptionExtensions
    {
        /// <summary>
        /// The messages of the exception and its inner exceptions, outermost first.
        /// </summary>
        public static string GetChainMessage(this Exception ex, string separator)
        {
            var messages = new List<string>();
            for (var e = ex; e != null; e = e.InnerException)
            {
                messages.Add(e.Message);
            }
            return string.Join(separator, messages);
        }

        public static string GetBaseMessage(this Exception ex) => ex.GetBaseException().Message;
    }

    public static class EnumExtensions
    {
        /// <summary>
        /// The [Description] text of the value, else its name, in the current language.
        /// </summary>
        public static string GetDescription(this Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            return Lang.GetText(field?.GetCustomAttribute<DescriptionAttribute>()?.Description ?? value.ToString());
        }
    }
}
