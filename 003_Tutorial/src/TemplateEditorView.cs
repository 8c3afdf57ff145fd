using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class TemplateEditorView
{
    private GroundView ground;
    private GameObject[,] obstacles;
    [NonSerialized] private TemplateData _data;
    private Transform _content;

    public void UpdateGround(Point posMin, Point posMax)
    {
    }

    public void UpdateObstacles(Point posMin, Point posMax)
    {
    }

    private void DestoryObstacle(int x, int y)
    {
    }

    public void Deinit()
    {
    }

    private GameObject CreateObstacle(Point pos, ObstacleType type, Transform _parent)
    {
        return default(GameObject);
    }
}
