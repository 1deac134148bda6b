using System.Collections.Generic;
using System.Windows.Documents;

namespace Ellemex.Framework.UXLibrary.Helper.Bbcode
{
	/// <summary>
	/// Handles one tag, written [name], or [name=argument] when the tag takes an argument. A tag with
	/// content runs up to its closing tag [/name].
	/// </summary>
	abstract class TagHandlerBase : ITagHandler
	{
		static readonly char[] Brackets = { '[', ']' };
		readonly BbcodeBuffer inputStream;
		readonly string name;
		readonly bool takesArgument;
		readonly bool hasContent;

		protected TagHandlerBase(BbcodeBuffer inputStream, string name, bool takesArgument, bool hasContent)
		{
			this.inputStream = inputStream;
			this.name = name;
			this.takesArgument = takesArgument;
			this.hasContent = hasContent;
		}

		public bool CanHandle()
		{
			if (!takesArgument)
				return inputStream.StartsWith("[" + name + "]");
			// The argument runs to the next bracket, which must close the tag.
			int end = inputStream.Text.IndexOfAny(Brackets, inputStream.Position + 1);
			return inputStream.StartsWith("[" + name + "=") && end >= 0 && inputStream.Text[end] == ']';
		}

		public bool IsClosing()
		{
			return hasContent && inputStream.StartsWith(ClosingTag);
		}

		public IEnumerable<string> ExclusiveTags()
		{
			yield return name;
		}

		public Inline Handle()
		{
			string argument = ReadOpeningTag();
			if (!hasContent)
				return Create(argument, null);

			var content = new MixedContentParser(inputStream).ParseUntilClosingTag();
			ReadClosingTag();
			return Create(argument, content);
		}

		/// <summary>
		/// Moves past the opening tag and returns its argument, or null for a tag without one.
		/// </summary>
		internal string ReadOpeningTag()
		{
			string argument = null;
			int end = inputStream.Text.IndexOf(']', inputStream.Position);
			if (takesArgument) {
				int start = inputStream.Position + name.Length + 2;
				argument = inputStream.Text.Substring(start, end - start);
			}
			inputStream.Position = end + 1;
			CheckArgument(argument);
			return argument;
		}

		/// <summary>
		/// Moves past the closing tag; a tag that is never closed, or closed by another tag, is a
		/// <see cref="BbcodeException"/>.
		/// </summary>
		internal void ReadClosingTag()
		{
			if (!IsClosing())
				throw new BbcodeException(inputStream.IsAtEnd
					? "tag [" + name + "] is never closed"
					: "tag [" + name + "] is closed by another tag at " + inputStream.Position);
			inputStream.Advance(ClosingTag.Length);
		}

		string ClosingTag
		{
			get { return "[/" + name + "]"; }
		}

		/// <summary>
		/// Throws a <see cref="BbcodeException"/> for an argument the tag can't take.
		/// </summary>
		protected virtual void CheckArgument(string argument)
		{
		}

		protected abstract Inline Create(string argument, IEnumerable<Inline> content);
	}
}
