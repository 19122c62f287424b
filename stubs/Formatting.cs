// Stand-in for the string formatting library of an outside application framework (Sage.Formatting)
// that no registry serves. Written from the library's calls alone. A custom token is written
// {{Name}}; the application's IStringFormatter resolves it.
using System;
using System.Text.RegularExpressions;

namespace Sage.Formatting
{
    /// <summary>The application's resolver of custom tokens.</summary>
    public interface IStringFormatter
    {
        /// <summary>The text for the token, or null when the token is not known.</summary>
        string ResolveToken(string token);
    }

    public static class StringFormatHelper
    {
        static readonly Regex Token = new Regex(@"\{\{(\w+)\}\}");

        /// <summary>The text with each {{Name}} token that the formatter knows replaced.</summary>
        public static string ReplaceCustomTokens(string text, IStringFormatter formatter)
        {
            if (text == null || formatter == null)
                return text;
            return Token.Replace(text, match => formatter.ResolveToken(match.Groups[1].Value) ?? match.Value);
        }

        /// <summary>The English plural of a singular noun.</summary>
        public static string Pluralize(string noun)
        {
            if (Regex.IsMatch(noun, "[^aeiouAEIOU]y$"))
                return noun.Substring(0, noun.Length - 1) + "ies";
            if (Regex.IsMatch(noun, "(s|x|z|ch|sh)$", RegexOptions.IgnoreCase))
                return noun + "es";
            return noun + "s";
        }
    }
}
