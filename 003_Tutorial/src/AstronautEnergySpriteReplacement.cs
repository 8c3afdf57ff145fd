/*
 * Keeps a sprite in step with the astronauts' energy level. Every late frame, when
 * GlobalCache.AstronautEnergyLevel differs from the stored level, the renderer's sprite is swapped
 * for the one named level, underscore, then the old name's part after its first underscore. The
 * sprite is loaded from Resources and kept in a static cache that all instances share.
 */
using System.Collections.Generic;
using UnityEngine;

public class AstronautEnergySpriteReplacement : MonoBehaviour
{
	public SpriteRenderer renderer;
	public static Dictionary<string, Sprite> spritesCache = new Dictionary<string, Sprite>();

	public int level { get; set; }


	void Start()
	{
	}

	static public Sprite getSpriteByLevel(Sprite current, int level)
	{
		if (current == null) return null;
		// For example, a sprite named "2_suit" at level 3 gives the key "3_suit".
		string[] split = current.name.Split('_');
		string suffix = split.Length < 2 ? string.Empty : split[1];
		string newSpriteName = string.Format("{0}_{1}", level, suffix);

		if (spritesCache.ContainsKey(newSpriteName))
			return spritesCache[newSpriteName];

		var replacedPath = current.name;
		var splittedPath = replacedPath.Split('/');
		replacedPath = splittedPath[splittedPath.Length - 1];
		replacedPath = replacedPath.Split('_')[1];
		replacedPath = level + "_" + replacedPath;

		// A failed load stores null under the key, so later calls for that name return null
		// without loading again.
		return spritesCache[newSpriteName] = Resources.Load<Sprite>(replacedPath);
	}

	void LateUpdate ()
	{
		if(renderer != null && renderer.sprite != null && level != GlobalCache.AstronautEnergyLevel) {
			Sprite sprite = renderer.sprite;
			level = GlobalCache.AstronautEnergyLevel;
			renderer.sprite = getSpriteByLevel(sprite, level);
		}
	}
}
