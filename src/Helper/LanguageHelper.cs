/*
 * Maps the application's UI culture to a short code from a fixed table, returning an empty string
 * for any culture not listed.
 */
using System;
using System.Collections.Generic;
using Ellemex.Framework.Wpf;

namespace Ellemex.Framework.UXLibrary.Helper
{
    class LanguageHelper
    {
        /// <summary>
        /// Keys are lower-case culture names, matched against the lower-cased UICulture name.
        /// </summary>
        private static readonly Dictionary<string, string> LanguageMap = new Dictionary<string, string>()
        {
            {"en-us", "us"},
            {"cs-cz", "cz"},
            {"de-de", "de"},
            {"es-es", "es"},
            {"fr-fr", "fr"},
            {"it-it", "it"},
            {"ja-jp", "jp"},
            {"ko-kr", "kr"},
            {"nl-nl", "nl"},
            {"pl-pl", "pl"},
            {"pt-br", "br"},
            {"pt-pt", "pt"},
            {"ru-ru", "ru"},
            {"sv-se", "se"},
            {"zh-cn", "cn"},
            {"zh-tw", "tw"},
        };

        public static string GetCurrentLanguage()
        {
            string currentLang = string.Empty;
            if (EllemexApplication.Current.UICulture != null)
            {
                // For example, en-US becomes en-us and maps to us. en-GB is not in the table and
                // yields an empty string, as does a null UICulture, which leaves currentLang
                // empty.
                currentLang = EllemexApplication.Current.UICulture.ToString().ToLower();
            }

            string replacement = string.Empty;
            if (LanguageHelper.LanguageMap.TryGetValue(currentLang, out replacement))
            {
                return replacement;
            }
            return string.Empty;
        }

    }

}
