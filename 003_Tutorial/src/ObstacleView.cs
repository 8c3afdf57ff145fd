using UnityEngine;

/// <summary>An obstacle on a station's cell: its sprite and remaining hit points.</summary>
public class ObstacleView : MonoBehaviour
{
    public Point position { get; private set; }
    public int hp { get; set; }

    public void Init(Point pos, int hp, Sprite sprite)
    {
        position = pos;
        this.hp = hp;
        var spriteRenderer = GetComponent<SpriteRenderer>() ?? gameObject.AddComponent<SpriteRenderer>();
        spriteRenderer.sprite = sprite;
    }
}
