using System;

namespace Ellemex.Framework.UXLibrary.Helper.Bbcode
{
	/// <summary>
	/// The text being parsed and the place reached in it.
	/// </summary>
	public class BbcodeBuffer
	{
		public BbcodeBuffer(string text)
		{
			Text = text ?? string.Empty;
		}

		public string Text { get; private set; }

		public int Position { get; set; }

		public bool IsAtEnd
		{
			get { return Position >= Text.Length; }
		}

		public char Current
		{
			get { return Text[Position]; }
		}

		/// <summary>
		/// Tells whether the text at the current place starts with <paramref name="value"/>, ignoring case.
		/// </summary>
		public bool StartsWith(string value)
		{
			return string.Compare(Text, Position, value, 0, value.Length, StringComparison.OrdinalIgnoreCase) == 0;
		}

		public void Advance(int count)
		{
			Position += count;
		}
	}
}
