/*
 * Input-context component listing every map Point that one erase input covers.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Input]
public sealed class InputEraseComponent : IComponent
{
    public List<Point> positions;
}
