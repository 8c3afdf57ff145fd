/*
 * Keeps localization items both as an array and as a dictionary keyed by string.
 */
using System.Collections.Generic;

public class BaseLocalization
{
    private readonly LocalizationItemData[] _array;
    private readonly Dictionary<string, LocalizationItemData> _items;

    public string Localize(string key, Language lang)
    {
        return default(string);
    }
}
