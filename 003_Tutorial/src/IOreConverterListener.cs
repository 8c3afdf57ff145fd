/*
 * Receives unclamped, prototype and final production values for an ore converter.
 */
using Entitas;

public interface IOreConverterListener
{
    void OnOreConverter(GameEntity entity, EngNotation notClampedProduction,
        EngNotation protoProduction, EngNotation production);
}
