/*
 * Stand-in for the maker's Ellemex.Framework.Toolkit library (not served by any registry):
 * the host's chain of WPF initializers.
 */
using System;
using System.Collections.Generic;

namespace Ellemex.Framework.Toolkit
{
    /// <summary>
    /// A step of the host's WPF start-up.
    /// </summary>
    public interface IEllemexWpfInitializer
    {
        void Initialize();
    }

    /// <summary>
    /// Runs the initializers it depends on first, then merges its global dictionaries; each
    /// initializer runs once.
    /// </summary>
    public abstract class EllemexWpfInitializerBase : IEllemexWpfInitializer
    {
        private bool initialized;

        protected abstract IEnumerable<Lazy<IEllemexWpfInitializer>> Parents { get; }

        public void Initialize()
        {
            if (this.initialized)
            {
                return;
            }
            this.initialized = true;
            foreach (var parent in this.Parents)
            {
                parent.Value.Initialize();
            }
            this.OnMergeGlobalDictionaries();
        }

        protected virtual void OnMergeGlobalDictionaries()
        {
        }
    }
}
