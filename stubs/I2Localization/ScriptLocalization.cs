// Stand-in for I2 Localization: the script-side term accessors, each giving its term untranslated (see LocalizationManager).
#pragma warning disable CS8981 // lower-case class names are term categories, named as the game names them
namespace I2.Loc
{
    public static class ScriptLocalization
    {
        public static string Get(string term) => LocalizationManager.GetTranslation(term);

        /// <summary>Terms of the "bus" category.</summary>
        public static class bus
        {
            public static string next => Get("bus/next");
        }
    }
}
