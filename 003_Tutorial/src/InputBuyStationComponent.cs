/*
 * Input-context request with a station id and a forFree flag.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Input]
public sealed class InputBuyStationComponent : IComponent
{
    public int stationId;
    public bool forFree;
}
