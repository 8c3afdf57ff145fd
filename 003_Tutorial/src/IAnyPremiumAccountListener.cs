/*
 * Receives the Economic entity and its premium account level integer.
 */
using Entitas;

public interface IAnyPremiumAccountListener
{
    void OnAnyPremiumAccount(EconomicEntity entity, int level);
}
