/*
 * Signals that more than one tag handler claimed the current input, and keeps those handlers in a
 * field. GetObjectData stores them under the key "handlers" and the protected deserialization
 * constructor reads the same key back, so the two must stay in step.
 */
using System;
using System.Collections.Generic;

namespace Ellemex.Framework.UXLibrary.Helper.Bbcode
{
	[Serializable()]
	[System.CLSCompliant(false)]
	public class BbcodeMultipleHandlersException : BbcodeException
	{
		/// <summary>
		/// Null when the exception is built through the parameterless or message-only constructors.
		/// </summary>
		readonly IEnumerable<ITagHandler> handlers;

		public BbcodeMultipleHandlersException() : base() { }
		public BbcodeMultipleHandlersException(IEnumerable<ITagHandler> handlers)
			: base("multiple handlers want to process the stream")
		{
			this.handlers = handlers;
		}

		[System.Security.Permissions.SecurityPermissionAttribute(
			System.Security.Permissions.SecurityAction.LinkDemand,
			Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			base.GetObjectData(info, context);
			if (info == null)
				throw new ArgumentException("empty serialization info", "info");
			info.AddValue("handlers", handlers);
		}

		protected BbcodeMultipleHandlersException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
			: base(info, context)
		{
			// The as-cast leaves the field null rather than throwing when the stored value is not
			// an IEnumerable of ITagHandler.
			handlers = info.GetValue("handlers", typeof(IEnumerable<ITagHandler>)) as IEnumerable<ITagHandler>;
		}

		public BbcodeMultipleHandlersException(string message)
			: base(message)
		{
		}

		public BbcodeMultipleHandlersException(string message, Exception inner)
			: base(message, inner)
		{
		}
	}
}
