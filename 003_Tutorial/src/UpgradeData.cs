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
			? value * Math.Pow(this.modifier, (double)level)
			: value + new EngNotation(this.modifier * (double)level);
	}

	public EngNotation GetModifiedCost(int level)
	{
		double num = Math.Pow(this.costModifier, (double)level);
		return this.baseCost * num;
	}

	public int GetModified(int value, int level)
	{
		return (int)(this.modifier * (double)level + (double)value);
	}

	public List<string> buildings;

	public UpgradeType type;

	public double modifier;

	public ModifierType modifierType;

	public EngNotation baseCost;

	public double costModifier;

	public int maxLevel;
}
