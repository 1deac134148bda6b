namespace Ellemex.Framework.UXLibrary.Skins
{
    using System.Windows;

    /// <summary>
    /// The skin part is a part (dictionary set which brush definitions) of a skin.
    /// It belongs to some skin, loadable resource dictionary.
    /// </summary>
    public interface ISkinPart
    {
        /// <summary>
        /// Name of the skin part.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Remove this skin part from specified resource dictionary.
        /// </summary>
        void Remove(ResourceDictionary rd);

        /// <summary>
        /// Add this skin part to specified resource dictionary.
        /// </summary>
        void Add(ResourceDictionary rd);
    }
}
