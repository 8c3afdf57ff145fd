// Stand-in for I2 Localization: it holds no translations, so a translation is the term itself, which keeps texts readable.
namespace I2.Loc
{
    public static class LocalizationManager
    {
        public static string GetTranslation(string term, bool fixForRightToLeft = true, int rightToLeftLineLength = 0,
            bool ignoreRightToLeftNumbers = true, bool applyParameters = false, object parametersRoot = null, string overrideLanguage = null)
            => term;
    }
}
