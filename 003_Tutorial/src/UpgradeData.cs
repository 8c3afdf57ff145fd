using System;
using System.Collections.Generic;

[Serializable]
public class UpgradeData
{
	public string Id
	{
		get
		{
			return this.type.ToString();
		}
	}

	/// <summary>The value at the given upgrade level: multiplied by modifier, or raised by it, once per level.</summary>
	public EngNotation GetModified(EngNotation value, int level)
	{
		return this.modifierType == ModifierType.Multiply
			? value * Math.Pow(this.modifier, level)
			: value + new EngNotation(this.modifier * level);
	}

	public EngNotation GetModifiedCost(int level)
	{
		return this.baseCost * Math.Pow(this.costModifier, level);
	}

	public int GetModified(int value, int level)
	{
		return (int)(this.modifier * level + value);
	}

	public List<string> buildings;

	public UpgradeType type;

	public double modifier;

	public ModifierType modifierType;

	public EngNotation baseCost;

	public double costModifier;

	public int maxLevel;
}
