/*
 * Serializable economy state: multipliers and their expiry times, skin, ascension and the
 * big-number balances. lastTick is 0 for a new game, and GetSpentTime reads it as DateTime ticks
 * against UtcNow.
 */
using System;

[Serializable]
public class EconomicSave {
  public int premiumLevel;
  public float moneyProductionMultiplier;
  public int moneyProductionMultiplierUnlockTime;
  public float buildingsBoostMultiplier;
  public int buildingsBoostExpireTime;
  public SkinType currentSkin;
  public int ascension;

  public long lastTick;
  public EngNotation money;
  public EngNotation maxMoney;
  public EngNotation energy;
  public EngNotation science;

  public bool IsNewGame() {
    return lastTick == 0;
  }

  public TimeSpan GetSpentTime() {
    return DateTime.UtcNow - new DateTime(lastTick);
  }
}
