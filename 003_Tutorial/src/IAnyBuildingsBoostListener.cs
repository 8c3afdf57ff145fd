/// <summary>
/// Receives BuildingsBoostComponent's multiplier and ads values with the Economic entity.
/// </summary>
public interface IAnyBuildingsBoostListener
{
    void OnAnyBuildingsBoost(EconomicEntity entity, float multiplier, bool ads);
}
