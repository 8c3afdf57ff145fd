/*
 * Returns false from TryToStartAnimation, so BuildingView.Init always calls AnimateBuild.
 */
using UnityEngine;

public class AnimatedBuildingView : BuildingView
{
    protected override bool TryToStartAnimation() => false;
}
