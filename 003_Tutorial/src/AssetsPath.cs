/// <summary>Addressable keys of the screens' background images and of the level files.</summary>
public static class AssetsPath
{
    public const string wall_shop = "wall_shop";
    public const string wall_mainMenu = "wall_mainMenu";
    public const string lv_03_shop = "lv_03_shop";
    public const string levelsPath = "Levels";
}
