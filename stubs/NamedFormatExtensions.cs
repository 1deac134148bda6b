/*
 * Stand-in for the maker's Ellemex.Framework.Toolkit library (not served by any registry):
 * named placeholders such as {name} filled from a dictionary.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Ellemex.Framework.Toolkit
{
    public static class NamedFormatExtensions
    {
        private static readonly Regex Placeholder = new Regex(@"\{(\w+)\}");

        /// <summary>
        /// Replaces each {name} with its value. Returns null when a placeholder has no value,
        /// unless foreign tags are allowed; then that placeholder stays as written.
        /// </summary>
        public static string TryNamedFormat(this string format, IDictionary<string, string> parameters, bool allowForeignTags)
        {
            bool complete = true;
            string result = Placeholder.Replace(format, m =>
            {
                string value;
                if (parameters.TryGetValue(m.Groups[1].Value, out value) && value != null)
                {
                    return value;
                }
                complete = false;
                return m.Value;
            });
            return complete || allowForeignTags ? result : null;
        }
    }
}
