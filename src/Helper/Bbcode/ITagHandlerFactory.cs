namespace Ellemex.Framework.UXLibrary.Helper.Bbcode
{
    /// <summary>
    /// Creates tag handlers for a BBCode input buffer.
    /// </summary>
    public interface ITagHandlerFactory
    {
        ITagHandler Create(BbcodeBuffer inputStream);
    }
}
