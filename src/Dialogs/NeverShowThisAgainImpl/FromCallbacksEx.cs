/*
 * Extends the callback adapter so Choice is also read and written through delegates, while
 * SuppressShow keeps using the base class's pair.
 */
using System;

namespace Ellemex.Framework.UXLibrary.Dialogs.NeverShowThisAgainImpl
{
    class FromCallbacksEx : FromCallbacks
    {
        private Func<PredefinedButtonId?> GetChoice;
        private Action<PredefinedButtonId?> SetChoice;

        public FromCallbacksEx(Func<bool> getSuppress, Action<bool> setSuppress, Func<PredefinedButtonId?> getChoice, Action<PredefinedButtonId?> setChoice)
            : base(getSuppress, setSuppress)
        {
            // The base constructor has already run its checks, so a null getSuppress is reported
            // before a null getChoice.
            if (getChoice == null)
                throw new ArgumentNullException("getChoice");

            if (setChoice == null)
                throw new ArgumentNullException("setChoice");

            GetChoice = getChoice;
            SetChoice = setChoice;
        }

        public override PredefinedButtonId? Choice
        {
            get { return GetChoice(); }
            set { SetChoice(value); }
        }
    }

}
