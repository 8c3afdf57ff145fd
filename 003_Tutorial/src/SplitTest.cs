using UnityEngine;

public class SplitTest
{
    public static readonly string STATION_PRICES_A_control = "stations_prices_a_control";
    public static readonly string STATION_PRICES_B_low = "stations_prices_b_low";

    public static string stationsPricesGroup;
    
    /// <summary>
    /// Проверяет был ли первый запуск приложения
    /// </summary>
    public static bool isFirstLaunch() {
        // True only until preInit has stored a group; after the first preInit it is false on every
        // later launch.
        return PlayerPrefs.HasKey(PP_STATION_PRICES) == false;
    }

    /// <summary>
    /// Проверяет выпавшую ему группу как низкие цены
    /// </summary>
    public static bool isLowPrices()
    {
        // Before preInit the group is null, so callers get control prices.
        if(stationsPricesGroup != null)
        {
            return stationsPricesGroup.Equals(STATION_PRICES_B_low);
        }
        else
        {
            return false;
        }
    }

    static string PP_STATION_PRICES = "SplitTest.stationsPricesGroup2";

    /// <summary>
    /// Метод предварительной инициализации. 
    /// Должен быть вызван раньше всех остальных обращений к классу
    /// </summary>
    public static void preInit()
    {
        if (PlayerPrefs.HasKey(PP_STATION_PRICES) == false)
        {
            initFirstTime();
        }

        stationsPricesGroup = PlayerPrefs.GetString(PP_STATION_PRICES);
    }

    /// <summary>
    /// Данные для пользователя не существуют!
    /// Эта функция сгенерирует и запишет для него все группы до конца эксперемента
    /// </summary>
    private static void initFirstTime()
    {
        // The int overload of Random.Range excludes the upper bound, so each group has even odds,
        // and the pick is kept in PlayerPrefs for all later launches.
        stationsPricesGroup = UnityEngine.Random.Range(0,2) == 0
                ? STATION_PRICES_A_control
                : STATION_PRICES_B_low;

        PlayerPrefs.SetString(PP_STATION_PRICES, stationsPricesGroup);
    }

    /// <summary>
    /// Метод пост-инициализации. 
    /// </summary>
    public static void postInit()
    {
    }
}
