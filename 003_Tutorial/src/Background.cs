/*
 * A scene component that keeps a sprite renderer, a mask sprite and, hidden from the Inspector, a
 * prefab and an x value.
 */
using UnityEngine;

public class Background : MonoBehaviour
{
	public SpriteRenderer sprite;
	public Sprite maskSprite;

	private SpriteMask mask;
	[HideInInspector]
	public GameObject prefab;
	[HideInInspector]
	public int x;
	private int width;

	public void Init(GameObject prefab, int x, int width, bool isTemplate)
	{
	}

	public void Extend(int length)
	{
	}
}
