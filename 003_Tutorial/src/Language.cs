/// <summary>
/// Languages as enum names; Language.it has no matching field in LocalizationItemData.
/// </summary>
public enum Language {
  it, fr, es, es4mx, ru, en, de, pt, pt4br
}
