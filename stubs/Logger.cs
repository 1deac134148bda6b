/*
 * Stand-in for the maker's Ellemex.Framework.Toolkit library (not served by any registry):
 * the logger the UX library calls, writing through System.Diagnostics.Trace.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Linq;

namespace Ellemex.Framework.Toolkit
{
    /// <summary>
    /// Writes debug and error messages to the trace listeners.
    /// </summary>
    public static class Logger
    {
        public static void Debug(object message)
        {
            Trace.WriteLine(Convert.ToString(message, CultureInfo.InvariantCulture), "Debug");
        }

        public static void Debug(string message, params object[] objects)
        {
            Trace.WriteLine(string.Join(" ", new[] { message }.Concat(objects.Select(o => Convert.ToString(o, CultureInfo.InvariantCulture)))), "Debug");
        }

        public static void DebugFormat(string format, params object[] args)
        {
            Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, format, args), "Debug");
        }

        public static void Error(string message, Exception exception)
        {
            Trace.TraceError("{0}: {1}", message, exception);
        }

        public static void Error(Exception exception)
        {
            Trace.TraceError("{0}", exception);
        }
    }
}
