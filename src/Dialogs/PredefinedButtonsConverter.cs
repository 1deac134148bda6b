/*
 * Lets text such as "Yes, No" in XAML or an attribute become a PredefinedButtonId array, with each
 * name checked against the enum's names.
 */
namespace Ellemex.Framework.UXLibrary.Dialogs
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;

    /// <summary>
    /// Converts a comma separated list of button names, such as "Ok,Cancel", into
    /// <see cref="PredefinedButtonId"/> values.
    /// </summary>
    public class PredefinedButtonsConverter : TypeConverter
    {
        /// <inheritdoc />
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Strings are handled here; any other source type is accepted only if the base
            // converter accepts it.
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        /// <inheritdoc />
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var text = value as string;
            if (text == null)
            {
                return base.ConvertFrom(context, culture, value);
            }
            // Names are trimmed, so "Ok, Cancel" works; duplicates are kept, and an empty string
            // yields one empty name, which is rejected.
            return text.Split(',').Select(name => name.Trim()).Select(name =>
            {
                // This check comes before Enum.Parse because Enum.Parse would also take numeric
                // text such as "1"; only defined names, in any case, pass.
                if (!Enum.GetNames(typeof(PredefinedButtonId)).Contains(name, StringComparer.OrdinalIgnoreCase))
                {
                    throw new FormatException("`" + name + "' is not a predefined button");
                }
                return (PredefinedButtonId)Enum.Parse(typeof(PredefinedButtonId), name, true);
            }).ToArray();
        }
    }
}
