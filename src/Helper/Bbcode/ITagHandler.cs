namespace Ellemex.Framework.UXLibrary.Helper.Bbcode
{
    using System.Collections.Generic;
    using System.Windows.Documents;

    /// <summary>
    /// Handles a single BBCode tag.
    /// </summary>
    public interface ITagHandler
    {
        bool CanHandle();
        Inline Handle();
        bool IsClosing();
        IEnumerable<string> ExclusiveTags();
    }
}
