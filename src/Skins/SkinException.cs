using System;

namespace Ellemex.Framework.UXLibrary.Skins
{
    /// <summary>
    /// Exception communicating errors of skin function calls.
    /// </summary>
    [Serializable]
    public class SkinException : SkinExceptionBase
    {
        /// <inheritdoc />
        public SkinException() { }

        /// <summary>
        /// Initializes a new instance of <see cref="SkinException"/> with the specified message.
        /// </summary>
        /// <param name="message">Description of the error.</param>
        public SkinException(string message) : base(message) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="SkinException" /> class
        /// </summary>
        /// <param name="message">Description of the error.</param>
        /// <param name="inner">The exception that is the cause of the current exception.</param>
        public SkinException(string message, Exception inner) : base(message, inner) { }
    }
}
