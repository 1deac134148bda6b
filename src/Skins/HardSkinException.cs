using System;

namespace Ellemex.Framework.UXLibrary.Skins
{
    /// <summary>
    /// Exception communicating errors of hard skin function calls.
    /// </summary>
    [Serializable]
    public class HardSkinException : SkinExceptionBase
    {
        /// <inheritdoc />
        public HardSkinException() { }

        /// <summary>
        /// Initializes a new instance of <see cref="HardSkinException"/> with the specified message.
        /// </summary>
        /// <param name="message">Description of the error.</param>
        public HardSkinException(string message) : base(message) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="HardSkinException" /> class
        /// </summary>
        /// <param name="message">Description of the error.</param>
        /// <param name="inner">The exception that is the cause of the current exception.
        ///	If the inner parameter is not a null reference, the current exception is raised in a catch block that handles the inner exception.</param>
        public HardSkinException(string message, Exception inner) : base(message, inner) { }
    }
}
