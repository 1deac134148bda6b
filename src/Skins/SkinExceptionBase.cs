using Ellemex.Framework.Toolkit;

using System;
using System.Runtime.Serialization;

namespace Ellemex.Framework.UXLibrary.Skins
{
    /// <summary>
    /// This exception is raised for all kind of skin issues that prevent 
    /// operation of the UXLibrary and cannot be fixed by skinning machine.
    /// 
    /// This excpetion type is not used to identify certain exception.
    /// </summary>
    [Serializable]
    public class SkinExceptionBase : FrameworkException
    {
        public SkinExceptionBase()
        {
        }

        public SkinExceptionBase(string message)
            : base(message)
        {
        }

        public SkinExceptionBase(string message, Exception inner)
            : base(message, inner)
        {
        }

        protected SkinExceptionBase(SerializationInfo info, StreamingContext context)
            : base(info,context)
        {
        }
    }
}
