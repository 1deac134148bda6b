/*
 * Stand-in for the maker's Ellemex.Framework.Toolkit library (not served by any registry):
 * the string filters that the usage statistics use.
 */
using System.Collections.Generic;
using System.Linq;

namespace Ellemex.Framework.Toolkit
{
    /// <summary>
    /// Decides whether a string is let through.
    /// </summary>
    public interface IStringFilter
    {
        bool Allow(string text);
    }

    /// <summary>
    /// Filters strings by fragments: a string that contains a whitelist entry passes, one that
    /// contains a blacklist entry does not, and any other passes only while the whitelist is empty.
    /// </summary>
    public class BlackWhiteStringFilter : IStringFilter
    {
        private readonly List<string> whitelist = new List<string>();
        private readonly List<string> blacklist = new List<string>();

        public IEnumerable<string> Whitelist { get { return this.whitelist; } }

        public IEnumerable<string> Blacklist { get { return this.blacklist; } }

        public void AddToWhitelist(IEnumerable<string> entries)
        {
            this.whitelist.AddRange(entries);
        }

        public void AddToBlacklist(IEnumerable<string> entries)
        {
            this.blacklist.AddRange(entries);
        }

        public bool Allow(string text)
        {
            if (this.whitelist.Any(text.Contains))
            {
                return true;
            }
            return !this.blacklist.Any(text.Contains) && this.whitelist.Count == 0;
        }
    }

    /// <summary>
    /// Lets a string through unless it equals the one seen last.
    /// </summary>
    public class UniqFilter : IStringFilter
    {
        private string last;

        public bool Allow(string text)
        {
            bool allow = text != this.last;
            this.last = text;
            return allow;
        }
    }
}
