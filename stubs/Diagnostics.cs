// Stand-in for the diagnostics library of an outside application framework (Sage.Diagnostics) that
// no registry serves. Written from the library's calls alone.
using System;
using System.Data;
using System.Data.Common;
using System.Globalization;

namespace Sage.Diagnostics
{
    /// <summary>Shows an error to the user.</summary>
    public delegate void ReportError(string title, Exception exception);

    public static class ArgumentValidator
    {
        public static void ValidateNonNullReference(object value, string name, string source)
        {
            if (value == null)
                throw new ArgumentNullException(name, source + ": " + name + " must not be null.");
        }

        public static void ValidateNonEmptyString(string value, string name, string source)
        {
            ValidateNonNullReference(value, name, source);
            if (value.Length == 0)
                throw new ArgumentException(source + ": " + name + " must not be empty.", name);
        }

        public static void ValidateMinIntegerValue(int value, string name, string source, int minimum)
        {
            if (value < minimum)
                throw new ArgumentOutOfRangeException(name, value,
                    string.Format(CultureInfo.InvariantCulture, "{0}: {1} must be at least {2}.", source, name, minimum));
        }
    }

    public static class ErrorTrace
    {
        public static void WriteLine(object source, string format, params object[] args)
        {
            System.Diagnostics.Trace.WriteLine(string.Format(CultureInfo.CurrentCulture, format, args),
                source.GetType().FullName);
        }
    }

    public static class ReportErrorExceptionHandler
    {
        /// <summary>
        /// Reports a data-access error through reportError when the data-access handler is named,
        /// and says whether it did; the caller rethrows any other exception.
        /// </summary>
        public static bool HandleException(Exception exception, string handlerName, string title, ReportError reportError)
        {
            if (handlerName != Sage.AOF.Constants.DataAccessExceptionHandler
                || !(exception is DataException || exception is DbException))
            {
                return false;
            }
            reportError(title, exception);
            return true;
        }
    }
}
