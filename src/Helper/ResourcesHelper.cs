/*
 * Helpers for ResourceDictionary trees, where each dictionary may hold merged dictionaries nested
 * to any depth. ToLogString renders such a tree as indented nested parentheses for logging and
 * skips some style dictionaries. The find, contains and freeze helpers recurse through
 * MergedDictionaries, and the two merged-dictionary-zero helpers place a dictionary at index 0 of
 * a merged list.
 */
using System;
using System.IO;
using System.Text;

#pragma warning disable 1591
namespace Ellemex.Framework.UXLibrary.Helper
{
    public static class ResourcesHelper
    {
        public static string ToLogString(System.Windows.ResourceDictionary rd)
        {
            StringBuilder sb = new StringBuilder();
            AppendString(rd, sb, 0);
            return sb.ToString();
        }
        /// <summary>
        /// Dictionaries loaded from a source beginning with Resources\Styles are left out, except
        /// those under the Button, CheckBox and SeparatorStyle prefixes. Dictionaries without a
        /// source are always logged.
        /// </summary>
        private static bool ShallLog(System.Windows.ResourceDictionary rd)
        {
            if (rd.Source == null)
                return true;
            if (rd.Source.ToString().StartsWith("Resources\\Styles") &&
                !rd.Source.ToString().StartsWith("Resources\\Styles\\Button") &&
                !rd.Source.ToString().StartsWith("Resources\\Styles\\CheckBox") &&
                !rd.Source.ToString().StartsWith("Resources\\Styles\\SeparatorStyle"))
                return false;
            return true;
        }
        internal static void AppendString(System.Windows.ResourceDictionary rd, StringBuilder sb, int level)
        {
            if (!ShallLog(rd))
                return;
            string shift = new String(' ', 2 * level);
            // A root labelled A with one merged child B renders as: newline, (0A, newline, two
            // spaces, (1B1), newline, 0). A dictionary that ShallLog skips contributes nothing,
            // and neither do its children.
            sb.Append("\n");
            sb.Append(shift);
            sb.Append('(');
            sb.Append(level);
            Skins.NamedResourceDictionary namedRd = rd as Skins.NamedResourceDictionary;
            // Label precedence is the non-empty Name of a named dictionary, then the last segment
            // of an absolute source URI, then the whole relative source, and otherwise the text no
            // uri.
            if (namedRd != null && !string.IsNullOrEmpty(namedRd.Name))
                sb.Append(namedRd.Name);
            else if (rd.Source != null && rd.Source.IsAbsoluteUri)
                sb.Append(rd.Source.Segments[rd.Source.Segments.Length - 1]);
            else if (rd.Source != null)
                sb.Append(rd.Source.ToString());
            else
                sb.Append("no uri");
            if (namedRd != null && string.IsNullOrEmpty(namedRd.Name))
                sb.Append(namedRd.Name);

            level++;
            foreach (System.Windows.ResourceDictionary child in rd.MergedDictionaries)
                AppendString(child, sb, level);
            if (rd.MergedDictionaries.Count > 0)
            {
                sb.Append("\n");
                sb.Append(shift);
            }
            sb.Append(level - 1);
            sb.Append(')');
        }

        /// <summary>
        /// Before: (rdBig)... merged dictionaries.
        /// After: (rdBig)(rdWhichIsAdded)... merged dictionaries.
        /// </summary>
        public static void InsertAsMergedDictionaryZero(this System.Windows.ResourceDictionary rdBig,
          System.Windows.ResourceDictionary rdWhichIsAdded)
        {
            // An empty list gets a plain Add. Otherwise the new dictionary goes before the
            // existing ones, which all shift up one index, so it ranks lowest among merged
            // dictionaries in lookups.
            if (rdBig.MergedDictionaries.Count == 0)
                rdBig.MergedDictionaries.Add(rdWhichIsAdded);
            else
                rdBig.MergedDictionaries.Insert(0, rdWhichIsAdded);
        }

        public static void SetAsMergedDictionaryZero(this System.Windows.ResourceDictionary rdBig,
          System.Windows.ResourceDictionary rdWhichIsAdded)
        {
            // Unlike the insert variant, a non-empty list has its first entry replaced, so the
            // earlier index-0 dictionary is dropped and the count stays the same.
            if (rdBig.MergedDictionaries.Count == 0)
                rdBig.MergedDictionaries.Add(rdWhichIsAdded);
            else
                rdBig.MergedDictionaries[0] = rdWhichIsAdded;
        }

        public static System.Windows.ResourceDictionary TryFindDictionary(string fileName, System.Windows.ResourceDictionary rd)
        {
            // Matches the file name at the end of the source path with a case-sensitive
            // comparison. A dictionary without a source never matches, but its merged children are
            // still searched depth-first in list order, and the first hit wins.
            string s = rd.Source != null ? rd.Source.AbsolutePath : null;
            string name = Path.GetFileName(s);
            bool res = s != null && name == fileName;
            if (res)
                return rd;

            System.Windows.ResourceDictionary searched = null;
            foreach (System.Windows.ResourceDictionary d in rd.MergedDictionaries)
            {
                searched = TryFindDictionary(fileName, d);
                if (searched != null)
                    break;
            }
            return searched;
        }

        public static object TryFindResourceDirectly(this System.Windows.ResourceDictionary rd, object key)
        {
            object resource = null;
            foreach (object keyInRd in rd.Keys)
            {
                // String keys compare by value, and any other key uses Equals against each stored
                // key. Only this dictionary's own keys are scanned, not its merged ones, and a
                // null key throws.
                if (key.GetType() == typeof(string) && keyInRd.GetType() == typeof(string) && (string)key == (string)keyInRd)
                {
                    resource = rd[key];
                    break;
                }
                else if (key.Equals(keyInRd))
                {
                    resource = rd[key];
                    break;
                }
            }
            return resource;
        }

        public static object TryFindResource(this System.Windows.ResourceDictionary rd,
          object key, out System.Windows.ResourceDictionary containingRD)
        {
            containingRD = null;
            if (rd == null)
                return null;

            // A direct hit wins. Otherwise the merged dictionaries are searched recursively from
            // last to first, and containingRD names the dictionary that held the value. A key
            // stored with a null value reads as not found, so the search continues.
            object resource = TryFindResourceDirectly(rd, key);
            if (resource != null)
            {
                containingRD = rd;
            }
            else if (rd.MergedDictionaries != null)
            {
                for (int i = rd.MergedDictionaries.Count - 1; i >= 0; i--)
                {
                    if (rd.MergedDictionaries[i] != null)
                    {
                        resource = TryFindResource(rd.MergedDictionaries[i], key, out containingRD);
                        if (resource != null)
                            break;
                    }
                }
            }
            return resource;
        }

        public static bool ContainsResourceDirectly(this System.Windows.ResourceDictionary rd, object key)
        {
            bool found = false;
            foreach (object keyInRd in rd.Keys)
            {
                if (key.GetType() == typeof(string) && keyInRd.GetType() == typeof(string) && (string)key == (string)keyInRd)
                {
                    found = true;
                    break;
                }
                else if (key.Equals(keyInRd))
                {
                    found = true;
                    break;
                }
            }
            return found;
        }

        public static bool ContainsResource(this System.Windows.ResourceDictionary rd,
          object key, out System.Windows.ResourceDictionary containingRD)
        {
            containingRD = null;
            if (rd == null)
                return false;

            // Mirrors the lookup above but reports presence, so a key stored with a null value
            // counts as found here.
            bool found = ContainsResourceDirectly(rd, key);
            if (found)
            {
                containingRD = rd;
            }
            else if (rd.MergedDictionaries != null)
            {
                for (int i = rd.MergedDictionaries.Count - 1; i >= 0; i--)
                {
                    if (rd.MergedDictionaries[i] != null)
                    {
                        found = ContainsResource(rd.MergedDictionaries[i], key, out containingRD);
                        if (found)
                            break;
                    }
                }
            }
            return found;
        }

        public static void FreezeDirectly(this System.Windows.ResourceDictionary rd)
        {
            // Covers only this dictionary's own values. Freezables that cannot freeze are logged
            // by key and left mutable.
            foreach (System.Collections.DictionaryEntry de in rd)
            {
                System.Windows.Freezable freezable = de.Value as System.Windows.Freezable;
                if (freezable != null)
                {
                    if (freezable.CanFreeze)
                    {
                        freezable.Freeze();
                    }
                    else
                    {
                        Ellemex.Framework.Toolkit.Logger.Debug("CAN'T FREEZE", de.Key);
                    }
                }
            }
        }

        public static void Freeze(this System.Windows.ResourceDictionary rd)
        {
            // Freezes the whole tree depth-first, handling each dictionary's own values before its
            // merged dictionaries.
            FreezeDirectly(rd);
            foreach (System.Windows.ResourceDictionary merged in rd.MergedDictionaries)
            {
                Freeze(merged);
            }
        }
    }
}
