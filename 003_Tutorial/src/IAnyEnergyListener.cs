/*
 * Receives EnergyComponent's value and overflow flag with the Economic entity.
 */
using Entitas;

public interface IAnyEnergyListener
{
    void OnAnyEnergy(EconomicEntity entity, EngNotation value, bool overflow);
}
