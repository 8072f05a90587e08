/*
 * Keeps one shared MultiLanguage whose default language starts as the current UI culture when the
 * class is first initialized.
 */
using System.Globalization;

namespace TS.UI
{
    public class Language
    {
        public CultureInfo Culture { get; set; }
    }

    public class MultiLanguage
    {
        private static readonly MultiLanguage instance = new MultiLanguage();
        public Language DefaultLanguage { get; set; } = new Language { Culture = CultureInfo.CurrentUICulture };
        public static MultiLanguage GetInstance()
        {
            return instance;
        }
    }
}
