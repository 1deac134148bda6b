/*
 * Adapts two caller-supplied delegates to INeverShowThisAgain: reading SuppressShow calls the
 * getter and writing it calls the setter. Choice is not stored here.
 */
using System;

namespace Ellemex.Framework.UXLibrary.Dialogs.NeverShowThisAgainImpl
{
    class FromCallbacks : INeverShowThisAgain
    {
        private Func<bool> GetSuppress;
        private Action<bool> SetSuppress;

        public FromCallbacks(Func<bool> getSuppress, Action<bool> setSuppress)
        {
            // Both delegates are checked here, so the property accessors can call them without
            // null checks.
            if (getSuppress == null)
                throw new ArgumentNullException("getSuppress");

            if (setSuppress == null)
                throw new ArgumentNullException("setSuppress");

            GetSuppress = getSuppress;
            SetSuppress = setSuppress;
        }

        public virtual bool SuppressShow
        {
            get { return GetSuppress(); }
            set { SetSuppress(value); }
        }

        public virtual PredefinedButtonId? Choice
        {
            // The value is fixed at null and assignments are discarded; FromCallbacksEx overrides
            // this property.
            get { return null; }
            set { }
        }
    }
}
