// Stand-in for the working set and task session of an outside application framework (Sage.AOF) that
// no registry serves. Written from the library's calls alone.
using System.Collections.Generic;

namespace Sage.AOF
{
    public class WorkingSet
    {
        readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        /// <summary>Keeps the value under its key.</summary>
        public void SetValue(string key, object value)
        {
            _values[key] = value;
        }
    }

    public class TaskSession : WorkingSet
    {
    }

    public static class Constants
    {
        public const string StringFormatter = "StringFormatter";

        public const string DataAccessExceptionHandler = "DataAccessExceptionHandler";
    }
}
