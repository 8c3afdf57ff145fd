/*
 * Holds IAnyOfficesProductionMultiplierListener objects in anyOfficesProductionMultiplierList; the
 * DontGenerate attribute makes Entitas code generation skip this component.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.CodeGeneration.Attributes;

[DontGenerate]
public sealed class AnyOfficesProductionMultiplierListenerComponent : IComponent
{
    public List<IAnyOfficesProductionMultiplierListener> anyOfficesProductionMultiplierList;
}
