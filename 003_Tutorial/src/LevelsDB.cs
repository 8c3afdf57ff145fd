/*
 * Holds the editable list of levels and lets the editor add, remove, reorder and look them up.
 * Level ids are kept apart from list position, so lookups go by id while MoveLevel changes only
 * the order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Serialization;

[Serializable]
public class LevelsDB
{
	/// <summary>Reads the levels that the editors saved for the current profile, or else the shipped ones (Resources/LevelsDB.json), when none are held yet.</summary>
	public void Init()
	{
		// Each source is tried only while the list is still empty, so levels already held are
		// never overwritten.
		if (this.maps.Count == 0)
		{
			EditorDataStore.ReadInto(EditorDataStore.LevelsPath(EditorDataStore.CurrentProfile), this);
		}
		TextAsset data = Resources.Load<TextAsset>("LevelsDB");
		if (this.maps.Count == 0 && data != null)
		{
			JsonUtility.FromJsonOverwrite(data.text, this);
		}
	}

	public List<LevelData> Maps
	{
		get
		{
			return this.maps;
		}
	}

	public int NextLevelId()
	{
		if (this.maps.Count == 0)
		{
			return 0;
		}
		// The next id is one past the largest current id, so a new level never reuses it; for
		// example, ids 0 and 3 give 4.
		return this.maps.Max((LevelData m) => m.id) + 1;
	}

	public LevelData AddLevel(int width, int height)
	{
		LevelData levelData = new LevelData
		{
			name = "Level " + (this.Maps.Count + 1),
			width = width,
			height = height,
			id = this.NextLevelId()
		};
		this.Maps.Add(levelData);
		return levelData;
	}

	public void AddLevel(LevelData level)
	{
		if (level != null)
		{
			this.Maps.Add(level);
		}
	}

	public void RemoveLevel(LevelData level)
	{
		if (level != null)
		{
			this.Maps.Remove(level);
		}
	}

	public void MoveLevel(LevelData level, int dir)
	{
		int index = this.maps.IndexOf(level);
		// The level moves only if the target index stays inside the list; for example, moving
		// index 0 by -1 does nothing.
		if (index + dir >= 0 && index + dir < this.maps.Count)
		{
			this.maps.Remove(level);
			this.maps.Insert(index + dir, level);
		}
	}

	public LevelData FindLevelData(int id)
	{
		foreach (LevelData levelData in this.Maps)
		{
			if (levelData.id == id)
			{
				return levelData;
			}
		}
		return null;
	}

	public LevelData FindLastLevelData(int id)
	{
		LevelData result = null;
		foreach (LevelData levelData in this.Maps)
		{
			// This keeps the last level in list order whose id is below the given id, which is not
			// necessarily the one with the greatest such id.
			if (levelData.id < id)
			{
				result = levelData;
			}
		}
		return result;
	}

	[FormerlySerializedAs("maps")]
	[SerializeField]
	private List<LevelData> maps = new List<LevelData>();
}
