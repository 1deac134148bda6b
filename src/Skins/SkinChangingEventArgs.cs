/*
 * Event data for a skin change that has not happened yet, letting handlers veto it through Cancel.
 */
using System.Windows;

namespace Ellemex.Framework.UXLibrary.Skins
{
    /// <summary>
    /// This class encapsulates the information about a skin changing event.
    /// </summary>
    public class SkinChangingEventArgs : OldNewSkinEventArgs
    {
        internal SkinChangingEventArgs(ISkinInfo oldSkin, ISkinInfo newSkin, ResourceDictionary rd)
            : base(oldSkin, newSkin, rd)
        {
        }

        public bool Cancel
        {
            get
            {
                return cancel; 
            }
            set
            {
                // Cancel can only be raised, never cleared: once any handler sets true, later
                // assignments of false are ignored.
                if (value == true)
                {
                    cancel = true;
                }
            }

        }

        private bool cancel;
    
    }
}
