/*
 * An entity component that holds a list of tutorial listeners; DontGenerate makes Entitas skip
 * code generation for it.
 */
using Entitas;
using Entitas.CodeGeneration.Attributes;
using System.Collections.Generic;

[DontGenerate]
public sealed class TutorialListenerComponent : IComponent
{
	public List<ITutorialListener> value;
}
