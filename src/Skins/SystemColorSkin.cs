/*
 * Passes a system colour change on to every part of the composed skin that can react to one, and
 * skips parts that cannot. Subclasses may override it to extend this handling.
 */
namespace Ellemex.Framework.UXLibrary.Skins
{
    internal abstract class SystemColorSkin : ComposedSkin, ISystemColorSlave
    {
      public virtual void SystemColorsChanged()
        {
            // call known slaves
            foreach (ISkinPart part in skinParts)
            {
                ISystemColorSlave slave = part as ISystemColorSlave;
                if (slave != null)
                {
                    slave.SystemColorsChanged();
                }
            }
        }
    }
}
