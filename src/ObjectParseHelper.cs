using System;
using System.Collections.Generic;
using System.Globalization;

namespace Ellemex.Framework.UXLibrary {
    /// <summary>
    /// Turns the public properties of an object, typically an anonymous one, into the arguments
    /// of a compound text source, keyed by property name.
    /// </summary>
    internal static class ObjectParseHelper {
        /// <summary>
        /// Each value is turned into a text source by <paramref name="convert"/>; without it, a value
        /// that is a text source stays as it is and any other becomes a string source of its text.
        /// </summary>
        public static Dictionary<string, IPlainTextSource> ParseObjectParameter(object arguments, Func<object, IPlainTextSource> convert) {
            var result = new Dictionary<string, IPlainTextSource>();
            if (arguments == null) {
                return result;
            }
            foreach (var property in arguments.GetType().GetProperties()) {
                object value = property.GetValue(arguments, null);
                result[property.Name] = convert != null ? convert(value) : (value as IPlainTextSource ?? TextSource.String(TextOf(value)));
            }
            return result;
        }

        /// <summary>
        /// Every value becomes a string source of its text.
        /// </summary>
        public static Dictionary<string, IPlainTextSource> ParseObjectParameterAsString(object arguments) {
            return ParseObjectParameter(arguments, value => TextSource.String(TextOf(value)));
        }

        /// <summary>
        /// Every value becomes a resource key.
        /// </summary>
        public static Dictionary<string, IPlainTextSource> ParseObjectParameterAsDynamic(object arguments) {
            return ParseObjectParameter(arguments, value => TextSource.DynamicResource(TextOf(value)));
        }

        private static string TextOf(object value) {
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }
    }
}
