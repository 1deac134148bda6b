/*
 * Defines the exception raised for bbcode processing errors, derived from the toolkit's
 * FrameworkException; each constructor, including the protected deserialization one, passes
 * straight to the base.
 */
using System;
using Ellemex.Framework.Toolkit;

namespace Ellemex.Framework.UXLibrary.Helper.Bbcode
{
	[Serializable()]
	[System.CLSCompliant(false)]
	public class BbcodeException : FrameworkException
	{
		public BbcodeException() : base() { }
		public BbcodeException(string why) : base(why) { }
		public BbcodeException(string why, Exception inner) : base(why, inner) { }
		protected BbcodeException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
	}
}
