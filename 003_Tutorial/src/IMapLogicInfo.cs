/*
 * Query surface over map and economy state for UI items: player money, science and energy,
 * building costs and protos, engineers, skins, stations, entity lifetimes and ship production,
 * plus creating an Economic listener entity.
 */
using System.Collections.Generic;
using Entitas;

public interface IMapLogicInfo
{
    EconomicEntity CreateEconomicListener();
    EngNotation GetBuildingCost(BuildingData data);
    EngNotation GetPlayerMoney();
    EngNotation GetPlayerScience();
    EngNotation GetPlayerEnergy();
    /// <summary>
    /// Fills the caller's list with converters around pos instead of returning a new one.
    /// </summary>
    void FindConvertersAround(Point pos, List<GameEntity> list);
    int GetFreeEngineers();
    int GetMaxEngineers();
    bool IsSkinBought(SkinType skinType);
    SkinType GetCurrentSkin();
    bool IsStationBought(int stationId);
    float GetLifetime(GameEntity entity);
    float ExpirationTimeToSeconds(int expirations);
    /// <summary>
    /// buffer is a caller-supplied list used while computing the ship's production.
    /// </summary>
    EngNotation GetShipEffectiveProduction(GameEntity ship, List<GameEntity> buffer);
    bool IsResumingGame();
    BuildingProtoComponent GetBuildingProto(string id);
}
