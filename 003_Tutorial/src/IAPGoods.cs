/// <summary>
/// Holds the store product identifiers and groups them into the arrays that PurchasesManager.init
/// registers as consumable, non-consumable and station products. getTools maps a product id to the
/// number of tools it grants.
/// </summary>
public static class IAPGoods {
  public static string tools_40 = "a_tools_48";
  public static string tools_100 = "a_tools_99";
  public static string remove_all_junk = "a_more_space";
  public static string remove_all_junk_old = "a_more_space_old";
  public static string buildings_boost = "an_inc_extra220";
  public static string skin2 = "a_skin_2 220";
  public static string skin2_discount1 = "a_skin_2d 220";
  public static string skin3 = "a_skin_3 220";
  public static string skin3_discount1 = "a_skin_3d 220";
  public static string skin3_discount2 = "a_skin_3d2 220";
  /// <summary>
  /// premium is in none of the arrays; PurchasesManager.init registers it separately as a
  /// subscription.
  /// </summary>
  public static string premium = "a_dailyrev0";

  public static string station_0 = "a_station0 220";
  public static string station_1_0 = "a_station10 220";
  public static string stations_all = "a_st_all_99 220";
  public static string stations_all_alt = "station_all220";

  public static string offer_money_1 = "an_offer0";
  public static string offer_money_2 = "an_offer1";
  public static string offer_money_3 = "an_offer2";

  public static string offer_science_1 = "an_offer3";
  public static string offer_science_2 = "an_offer4";
  public static string offer_science_3 = "an_offer5";

  /// <summary>
  /// Static field initializers run in textual order, so these arrays copy the id values already set
  /// above. Reassigning one of those fields later does not change the arrays.
  /// </summary>
  public static string[] Stations = new string[] { station_0, station_1_0, stations_all, stations_all_alt };
  public static string[] Consumable = new string[] { tools_100, tools_40, remove_all_junk, remove_all_junk_old, buildings_boost, skin2, skin2_discount1, skin3, skin3_discount1, skin3_discount2 };
  public static string[] NonConsumable = new string[] { offer_money_1, offer_money_2, offer_money_3, offer_science_1, offer_science_2, offer_science_3 };


  /// <summary>
  /// Compares ids by string equality. remove_all_junk and premium both grant 50, and any other id,
  /// including the offers and the stations, gives 0.
  /// </summary>
  public static int getTools(string id) {
    if (id == tools_100) {
      return 100;
    }
    if (id == tools_40) {
      return 40;
    }
    if (id == remove_all_junk) {
      return 50;
    }
    if (id == premium) {
      return 50;
    }
    return 0;
  }

}
