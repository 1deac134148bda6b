namespace Ellemex.Framework.UXLibrary.Skins
{
    /// <summary>
    /// The empty skin: stands for "no skin" wherever a skin is required.
    /// </summary>
    internal class NullSkin : ComposedSkin
    {
        internal NullSkin() : base("NullSkin", "None", false)
        {
        }
    }
}
