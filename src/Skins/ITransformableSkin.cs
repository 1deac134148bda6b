/*
 * Hands a skin an IMediaColorTransformation, which maps one Color to another.
 */
namespace Ellemex.Framework.UXLibrary.Skins
{
    public interface ITransformableSkin
    {
        void SetTransformation(IMediaColorTransformation ct);
    }
}
