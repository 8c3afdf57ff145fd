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

	public EngNotation GetModified(EngNotation value, int level)
	{
		return new EngNotation
		{
			Exponent = (int)this.modifier * level + value.Exponent,
			Pow10Exp = (int)(0.5 * this.modifier * (double)level + 0.5 + (double)value.Pow10Exp)
		};
	}

	public EngNotation GetModifiedCost(int level)
	{
		double num = Math.Pow(this.costModifier, (double)level);
		return new EngNotation
		{
			Exponent = (int)num * this.baseCost.Exponent,
			Pow10Exp = (int)(0.5 * num + 0.5 + (double)this.baseCost.Pow10Exp)
		};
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
