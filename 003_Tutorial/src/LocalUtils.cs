/// <summary>
/// Returns "e" for English, otherwise an empty string.
/// </summary>
public class LocalUtils {
  public static string get() {
    if (Localization.CurrentLanguage == Language.en) {
      return "e";
    }
    else {
      return "";
    }
  }
}
