/*
 * Combines two styles into a new one that is based on the first and carries the second's
 * resources, setters and triggers. A null on either side returns the other style unchanged.
 * MergeTo walks the second style's BasedOn chain first, starting from its root, so entries nearer
 * the second style are added later and overwrite resource keys from earlier ones.
 */
using System.Windows;

#pragma warning disable 1591
namespace Ellemex.Framework.UXLibrary.Helper
{
    public static class StyleMergeBackend
    {
        public static Style MergeStyles(Style baseStyle, Style mergedStyle)
        {
            if (mergedStyle == null)
                return baseStyle;
            if (baseStyle == null)
                return mergedStyle;

            Style newStyle = new Style(baseStyle.TargetType, baseStyle);
            MergeTo(newStyle, mergedStyle);
            return newStyle;
        }

        private static void MergeTo(Style target, Style addition)
        {
            if (addition.BasedOn != null)
            {
                MergeTo(target, addition.BasedOn);
            }
            foreach (object key in addition.Resources.Keys)
            {
                target.Resources[key] = addition.Resources[key];
            }
            foreach (SetterBase setterBase in addition.Setters)
            {
                target.Setters.Add(setterBase);
            }
            foreach (TriggerBase triggerBase in addition.Triggers)
            {
                target.Triggers.Add(triggerBase);
            }
        }
    }
}
