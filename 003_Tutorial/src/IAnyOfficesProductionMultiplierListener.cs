/// <summary>
/// Receives the Economic entity and the offices production float multiplier.
/// </summary>
public interface IAnyOfficesProductionMultiplierListener
{
    void OnAnyOfficesProductionMultiplier(EconomicEntity entity, float multiplier);
}
