public class LocalUtils {
  public static string get() {
    if (Envir.Save.IsEnRegion) {
      return "e";
    }
    else {
      return "";
    }
  }
}
