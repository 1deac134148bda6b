using System;

namespace Ellemex.Framework.UXLibrary.Skins
{
    /// <summary>
    /// Thrown when a skin change handler throws.
    /// </summary>
    [Serializable]
    public class SkinChangeHandlerException : SkinExceptionBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SkinChangeHandlerException"/> class.
        /// </summary>
        /// <param name="inner">The thrown exception.</param>
        public SkinChangeHandlerException(Exception inner) : base("Change handler threw.", inner) { }
    }
}
