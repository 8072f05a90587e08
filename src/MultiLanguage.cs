using System.Globalization;

namespace TS.UI
{
    public class Language
    {
        public CultureInfo Culture { get; set; }
    }

    /// <summary>
    /// The app's languages; the default starts as the current UI culture.
    /// </summary>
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
