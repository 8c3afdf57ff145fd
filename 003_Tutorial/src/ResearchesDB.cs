/*
 * Copies the research definitions from a Resources asset into a list sorted by queue, then serves
 * that list and finds researches by their type-name id.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ResearchesDB
{
	public void Init()
	{
		this._researchesSo = Resources.Load<ResearchesSO>("ResearchesSO");
		this._researches = new List<ResearchData>();
		this._researches.AddRange(this._researchesSo.researches);
		this._researches.Sort((ResearchData a, ResearchData b) => a.queue.CompareTo(b.queue));
	}

	public IEnumerable<ResearchData> GetResearches()
	{
		return this._researches;
	}

	public ResearchData GetResearch(string researchId)
	{
		// Returns null when no research has that id.
		return this._researches.Find((ResearchData r) => r.Id == researchId);
	}

	public List<ResearchData> _researches;

	private ResearchesSO _researchesSo;
}
