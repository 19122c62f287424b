// Stand-in for the path registrar of an outside application framework (Sage.Configuration) that no
// registry serves. Written from the library's calls alone.
using System.IO;

namespace Sage.Configuration
{
    public static class PathRegistrar
    {
        /// <summary>The path as a full path that the help system can open.</summary>
        public static string ResolveUrl(string path)
        {
            return Path.GetFullPath(path);
        }
    }
}
