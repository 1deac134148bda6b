/*
 * ResourceDictionary that carries a label for logging. Each instance gets a process-wide
 * sequential id and the id of the thread that created it, and Name combines a name or the Source
 * URI with both ids.
 */
using Ellemex.Framework.UXLibrary.Helper;

using System;
using System.Globalization;
using System.Threading;
using System.Windows;

namespace Ellemex.Framework.UXLibrary.Skins
{
    public class NamedResourceDictionary : ResourceDictionary
    {
        private string name;
        /// <summary>
        /// Shared counter across all instances; the first dictionary gets id 1100.
        /// </summary>
        private static int s_objectId = 1100;

        public NamedResourceDictionary(string name)
        {
            // Interlocked keeps ids unique across threads, and subtracting 1 turns the incremented
            // value back into the value before the increment.
            this.ObjectId = Interlocked.Increment(ref s_objectId) - 1;
            this.name = name;
            this.ThreadId = Thread.CurrentThread.ManagedThreadId;
        }

        public NamedResourceDictionary()
            : this("noname")
        {
        }

        public override string ToString()
        {
            return ResourcesHelper.ToLogString(this);
        }

        protected int ObjectId { get; set; }

        protected int ThreadId { get; set; }

        public virtual string Name
        {
            get
            {
              
                string nm;

                // An unset name or the default noname falls back to Source. An absolute URI gives
                // its last segment (…/Skins/Blue.xaml gives Blue.xaml), and a relative one gives
                // the whole URI text.
                if (String.IsNullOrEmpty(name) || name == "noname")
                {
                    if (this.Source != null && this.Source.IsAbsoluteUri)
                    {
                        nm = this.Source.Segments[this.Source.Segments.Length - 1];
                    }
                    else if (this.Source != null)
                    {
                        nm = this.Source.ToString();
                    }
                    else
                    {
                        // Without a Source the stored name is kept even if it is null or noname; a
                        // null name leaves only the ids.
                        nm = name;
                    }
                }
                else
                {
                    nm = this.name;
                }

                // Produces text such as Blue.xaml:1100 tid:1.
                nm = nm + ":" + this.ObjectId.ToString(CultureInfo.InvariantCulture);
                nm = nm + " tid:" + this.ThreadId.ToString(CultureInfo.InvariantCulture) + ".";

                return nm;
            }
        }
    }
}
