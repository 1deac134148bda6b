/*
 * Builds a resource dictionary of named colors, transparent variants and brushes for high-contrast
 * skins from a table keyed by system color name. Each subclass chooses one of the three colors
 * stored per entry by overriding GetColor. CreateMyDictionary first refills the table from the
 * current SystemColors, maps every UX key to one system color name, and then adds three resources
 * per key. The hyperlink colors are fixed values that are brightened when the chosen Window color
 * is dark. The table must be filled before GetColor or IsBackgroundDark is used, and
 * CreateMyDictionary does this by calling SetColors first.
 */
using Ellemex.Framework.UXLibrary.Helper;

using System;
using System.Collections.Generic;


using System.Windows;
using System.Windows.Media;

namespace Ellemex.Framework.UXLibrary.Skins
{
    internal abstract class HiContrastSkinPartBase : SystemColorSkinPart
    {

        /// <summary>
        /// COLORS
        /// </summary>
        protected Dictionary<string, SysColor> sysColors = new Dictionary<string, SysColor>();


        /// <summary>
        /// One table entry holds the live system color plus two fixed substitutes; subclasses pick
        /// Real, Fake or Fake2 in GetColor.
        /// </summary>
        protected struct SysColor
        {
            public readonly Color Real;
            public readonly Color Fake;
            public readonly Color Fake2;

            internal SysColor(Color real, Color fake, Color fake2)
            {
                Real = real;
                Fake = fake;
                Fake2 = fake2;
            }
        }


        internal HiContrastSkinPartBase(String name)
            : base(name)
        { }

        /// <summary>
        /// Returns the subclass's color for a system color name such as Control. It only works
        /// after SetColors has filled the table, and a name missing from the table makes the
        /// dictionary lookup throw KeyNotFoundException.
        /// </summary>
        protected abstract Color GetColor(string shortName);


        /// <summary>
        /// SkinPartBase.Add calls this to get the dictionary it merges into a target. The result is
        /// a SystemColorSkinResourceDictionary tied to this part and filled with the colors chosen
        /// by the subclass.
        /// </summary>
        protected override ResourceDictionary CreateMyDictionary()
        {
            // Refills the table from SystemColors on every call, so a rebuilt dictionary reflects
            // the current system colors; every GetColor call below depends on this.
            SetColors();

            SkinResourceDictionary rd = new SystemColorSkinResourceDictionary(this);

            // Every UX key starts with UX and ends with Color; the loop below relies on both when
            // it derives the transparent-color and brush keys.
            IList<NamedColor> namedColors = new List<NamedColor>();
            // All eleven background shades map to the single Control color, so the usual gradation
            // between them collapses in these skins.
            namedColors.Add(new NamedColor("UXUltraLightBackgroundColor", GetColor("Control")));
            namedColors.Add(new NamedColor("UXLightBackgroundColor", GetColor("Control")));
            namedColors.Add(new NamedColor("UXLight2BackgroundColor", GetColor("Control")));
            namedColors.Add(new NamedColor("UXMediumBackgroundColor", GetColor("Control")));
            namedColors.Add(new NamedColor("UXMedium2BackgroundColor", GetColor("Control")));
            namedColors.Add(new NamedColor("UXMediumDark1BackgroundColor", GetColor("Control")));
            namedColors.Add(new NamedColor("UXMediumDark2BackgroundColor", GetColor("Control")));
            namedColors.Add(new NamedColor("UXMediumDark3BackgroundColor", GetColor("Control")));
            namedColors.Add(new NamedColor("UXMediumDark4BackgroundColor", GetColor("Control")));
            namedColors.Add(new NamedColor("UXDarkBackgroundColor", GetColor("Control")));
            namedColors.Add(new NamedColor("UXUltraDarkBackgroundColor", GetColor("Control")));
            namedColors.Add(new NamedColor("UXHighlightedBackgroundColor", GetColor("Highlight")));
            namedColors.Add(new NamedColor("UXLightIlluminatedBackgroundColor", GetColor("ControlText")));
            namedColors.Add(new NamedColor("UXDarkIlluminatedBackgroundColor", GetColor("ControlText")));
            // The four lighter border shades take WindowText, and the eight from Medium onward
            // take ControlLight.
            namedColors.Add(new NamedColor("UXUltraLightBorderColor", GetColor("WindowText")));
            namedColors.Add(new NamedColor("UXLightLightBorderColor", GetColor("WindowText")));
            namedColors.Add(new NamedColor("UXLightLight2BorderColor", GetColor("WindowText")));
            namedColors.Add(new NamedColor("UXLightBorderColor", GetColor("WindowText")));
            namedColors.Add(new NamedColor("UXMediumBorderColor", GetColor("ControlLight")));
            namedColors.Add(new NamedColor("UXMedium2BorderColor", GetColor("ControlLight")));
            namedColors.Add(new NamedColor("UXMedium3BorderColor", GetColor("ControlLight")));
            namedColors.Add(new NamedColor("UXMedium4BorderColor", GetColor("ControlLight")));
            namedColors.Add(new NamedColor("UXMediumDarkBorderColor", GetColor("ControlLight")));
            namedColors.Add(new NamedColor("UXDarkBorderColor", GetColor("ControlLight")));
            namedColors.Add(new NamedColor("UXUltraDarkBorderColor", GetColor("ControlLight")));
            namedColors.Add(new NamedColor("UXUltraDark2BorderColor", GetColor("ControlLight")));
            namedColors.Add(new NamedColor("UXWindowFrameColor", GetColor("WindowFrame")));
            namedColors.Add(new NamedColor("UXTextColor", GetColor("ControlText")));
            namedColors.Add(new NamedColor("UXWindowTextColor", GetColor("WindowText")));
            namedColors.Add(new NamedColor("UXHighlightedTextColor", GetColor("HighlightText")));
            namedColors.Add(new NamedColor("UXDisabledTextColor", GetColor("GrayText")));
            namedColors.Add(new NamedColor("UXDarkDisabledTextColor", GetColor("GrayText")));
            namedColors.Add(new NamedColor("UXInvertedTextColor", GetColor("HighlightText")));
            namedColors.Add(new NamedColor("UXInfoTextColor", GetColor("InfoText")));
            namedColors.Add(new NamedColor("UXUltraDarkTextColor", GetColor("ControlText")));
            namedColors.Add(new NamedColor("UXInfoBackgroundColor", GetColor("Info")));
            // The hyperlink colors do not come from the table; they are fixed colors adjusted for
            // a dark Window background.
            namedColors.Add(new NamedColor("UXHyperlinkTextColor", GetHyperlinkColor()));
            namedColors.Add(new NamedColor("UXHyperlinkFollowedTextColor", GetHyperlinkFollowedColor()));
            namedColors.Add(new NamedColor("UXHyperlinkMouseOverTextColor", GetHyperlinkMouseOverColor()));
            namedColors.Add(new NamedColor("UXCaptionBackgroundAColor", GetColor("ActiveCaption")));
            namedColors.Add(new NamedColor("UXCaptionBackgroundBColor", GetColor("ActiveCaption")));
            namedColors.Add(new NamedColor("UXInactiveCaptionBackgroundAColor", GetColor("InactiveCaption")));
            namedColors.Add(new NamedColor("UXInactiveCaptionBackgroundBColor", GetColor("InactiveCaption")));
            namedColors.Add(new NamedColor("UXInactiveCaptionTextColor", GetColor("InactiveCaptionText")));
            namedColors.Add(new NamedColor("UXCaptionTextColor", GetColor("ActiveCaptionText")));
            namedColors.Add(new NamedColor("UXCaptionTextHighlightedColor", GetColor("ActiveCaptionText")));
            namedColors.Add(new NamedColor("UXDialogCaptionTextColor", GetColor("ActiveCaptionText")));
            // The hovered close button swaps the resting pair at the end of the list: ControlText
            // behind Control instead of Control behind ControlText.
            namedColors.Add(new NamedColor("UXCloseButtonHighlightBackgroundColor", GetColor("ControlText")));
            namedColors.Add(new NamedColor("UXCloseButtonHighlightForegroundColor", GetColor("Control")));
            namedColors.Add(new NamedColor("UXCloseButtonPressedBackgroundColor", GetColor("ControlDark")));
            namedColors.Add(new NamedColor("UXCloseButtonPressedForegroundColor", GetColor("Control")));
            namedColors.Add(new NamedColor("UXCloseButtonBackgroundColor", GetColor("Control")));
            namedColors.Add(new NamedColor("UXCloseButtonForegroundColor", GetColor("ControlText")));

            // Adds three resources per named color: the color, a fully transparent copy and a
            // solid brush. The 53 entries above therefore yield 159 resources.
            foreach (NamedColor namedColor in namedColors)
            {
                rd.Add(namedColor.Name, namedColor.Color);

                //lucent
                Color lucentColor = namedColor.Color;
                // ScA is the alpha channel in scRGB floats, and 0 makes the copy fully transparent
                // while keeping its RGB values. Color is a struct, so the opaque original added
                // above is unchanged.
                lucentColor.ScA = 0.0f; // a ... alpha
                // Drops the 5-character Color suffix and appends LucentColor; for example,
                // UXTextColor becomes UXTextLucentColor.
                string lucentKey = namedColor.Name.Substring(0, namedColor.Name.Length - 5) + "LucentColor";
                rd.Add(lucentKey, lucentColor);

                //brush
                SolidColorBrush brush = new SolidColorBrush(namedColor.Color);
                // Removes the UX prefix and the Color suffix (start 2, length minus 7), then
                // appends Brush. For example, UXTextColor has 11 characters, so Substring(2, 4)
                // gives Text and the key is TextBrush.
                string brushKey = namedColor.Name.Substring(2, namedColor.Name.Length - 7) + "Brush";
                rd.Add(brushKey, brush);
            }


            return rd;
        }

        /// <summary>
        /// Stores one entry per system color name: the current WPF SystemColors value and two fixed
        /// substitutes. The indexer overwrites existing entries, so repeated calls keep exactly one
        /// entry per name with fresh live values.
        /// </summary>
        private void SetColors()
        {
            sysColors["ActiveBorder"] = new SysColor(SystemColors.ActiveBorderColor, Colors.Blue, Colors.Gray);
            sysColors["ActiveCaption"] = new SysColor(SystemColors.ActiveCaptionColor, Colors.Blue, Colors.Black);
            sysColors["ActiveCaptionText"] = new SysColor(SystemColors.ActiveCaptionTextColor, Colors.White, Colors.White);
            sysColors["AppWorkspace"] = new SysColor(SystemColors.AppWorkspaceColor, Colors.Black, Colors.Gray);
            sysColors["Control"] = new SysColor(SystemColors.ControlColor, Colors.Black, Colors.White);
            sysColors["ControlDark"] = new SysColor(SystemColors.ControlDarkColor, Colors.DarkGray, Colors.Gray);
            sysColors["ControlLight"] = new SysColor(SystemColors.ControlLightColor, Colors.White, Colors.LightGray);
            sysColors["ControlLightLight"] = new SysColor(SystemColors.ControlLightLightColor, Colors.LightGray, Colors.LightGray);
            sysColors["ControlText"] = new SysColor(SystemColors.ControlTextColor, Colors.White, Colors.Black);
            sysColors["Desktop"] = new SysColor(SystemColors.DesktopColor, Colors.Black, Colors.White);
            sysColors["GradientActiveCaption"] = new SysColor(SystemColors.GradientActiveCaptionColor, Colors.Blue, Colors.Black);
            sysColors["GradientInactiveCaption"] = new SysColor(SystemColors.GradientInactiveCaptionColor, Colors.Cyan, Colors.White);
            sysColors["GrayText"] = new SysColor(SystemColors.GrayTextColor, Colors.LightGreen, Colors.Green);
            sysColors["Highlight"] = new SysColor(SystemColors.HighlightColor, Colors.Green, Colors.Black);
            sysColors["HighlightText"] = new SysColor(SystemColors.HighlightTextColor, Colors.White, Colors.White);
            sysColors["HotTrack"] = new SysColor(SystemColors.HotTrackColor, Colors.HotPink, Colors.Black);
            sysColors["InactiveBorder"] = new SysColor(SystemColors.InactiveBorderColor, Colors.Cyan, Colors.LightGray);
            sysColors["InactiveCaption"] = new SysColor(SystemColors.InactiveCaptionColor, Colors.Cyan, Colors.White);
            sysColors["InactiveCaptionText"] = new SysColor(SystemColors.InactiveCaptionTextColor, Colors.Black, Colors.Black);
            sysColors["Info"] = new SysColor(SystemColors.InfoColor, Colors.Black, Colors.White);
            sysColors["InfoText"] = new SysColor(SystemColors.InfoTextColor, Colors.Yellow, Colors.Black);
            sysColors["MenuBar"] = new SysColor(SystemColors.MenuBarColor, Colors.Black, Colors.White);
            sysColors["Menu"] = new SysColor(SystemColors.MenuColor, Colors.Black, Colors.White);
            sysColors["MenuHighlight"] = new SysColor(SystemColors.MenuHighlightColor, Colors.Green, Colors.Black);
            sysColors["MenuText"] = new SysColor(SystemColors.MenuTextColor, Colors.White, Colors.Black);
            sysColors["ScrollBar"] = new SysColor(SystemColors.ScrollBarColor, Colors.Black, Colors.White);
            sysColors["Window"] = new SysColor(SystemColors.WindowColor, Colors.Black, Colors.White);
            sysColors["WindowFrame"] = new SysColor(SystemColors.WindowFrameColor, Colors.White, Colors.Black);
            sysColors["WindowText"] = new SysColor(SystemColors.WindowTextColor, Colors.Yellow, Colors.Black);

        }


        /// <summary>
        /// Starts from a fixed base color and passes it through ColorHelper.Brighten with 3 when
        /// IsBackgroundDark; the other two link colors follow the same pattern with their own base
        /// values.
        /// </summary>
        protected Color GetHyperlinkColor()
        {
            Color hyperlink = Color.FromRgb(39, 29, 237);
            if (IsBackgroundDark)
            {
                hyperlink = ColorHelper.Brighten(hyperlink, 3);
            }
            return hyperlink;
        }

        /// <summary>
        /// Followed-link color, built the same way as GetHyperlinkColor from a different base
        /// value.
        /// </summary>
        protected Color GetHyperlinkFollowedColor()
        {
            Color hyperlinkF = Color.FromRgb(103, 61, 114);
            if (IsBackgroundDark)
            {
                hyperlinkF = ColorHelper.Brighten(hyperlinkF, 3);
            }
            return hyperlinkF;
        }

        /// <summary>
        /// Mouse-over link color, built the same way as GetHyperlinkColor from a different base
        /// value.
        /// </summary>
        protected Color GetHyperlinkMouseOverColor()
        {
            Color hyperlinkMO = Color.FromRgb(204, 16, 16);
            if (IsBackgroundDark)
            {
                hyperlinkMO = ColorHelper.Brighten(hyperlinkMO, 3);
            }
            return hyperlinkMO;
        }


        /// <summary>
        /// Reads Window from the subclass's own palette, so whether the background counts as dark
        /// depends on which color set the subclass picks. The table must already be filled.
        /// </summary>
        protected bool IsBackgroundDark
        {
            get
            {
                Color color = GetColor("Window");
                // Plain integer mean of the three channels. For example, (0+0+255)/3 = 85, which
                // counts as dark; exactly 127 counts as light because the test is strict.
                int avg = (color.R + color.B + color.G) / 3;
                return avg < 127;
            }
        }

    }// HiContrastSkinPartBase

}
