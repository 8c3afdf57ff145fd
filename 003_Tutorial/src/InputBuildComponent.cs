/*
 * Input-context build request: a building id and a list of map positions.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[Input]
public sealed class InputBuildComponent : IComponent
{
    public string id;
    public List<Point> positions;
}
