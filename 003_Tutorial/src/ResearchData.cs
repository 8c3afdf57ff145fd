/*
 * A serializable research definition; its Id is the enum name of its type, and queue sets its sort
 * order.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class ResearchData
{
	public string Id
	{
		get
		{
			return this.type.ToString();
		}
	}

	public int queue;

	public int unlocks;

	public List<string> buildings;

	public EngNotation cost;

	public Currency currency;

	public ResearchType type;
}
