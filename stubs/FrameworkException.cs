/*
 * Stand-in for the maker's Ellemex.Framework.Toolkit library (not served by any registry):
 * the base of the library's exceptions.
 */
using System;
using System.Runtime.Serialization;

namespace Ellemex.Framework.Toolkit
{
    /// <summary>
    /// Base exception of the framework.
    /// </summary>
    [Serializable]
    public class FrameworkException : Exception
    {
        public FrameworkException() { }

        public FrameworkException(string message) : base(message) { }

        public FrameworkException(string message, Exception inner) : base(message, inner) { }

        protected FrameworkException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }
}
