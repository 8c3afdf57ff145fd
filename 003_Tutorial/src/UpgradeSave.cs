/*
 * A serializable save record that pairs an upgrade id with its level, the same fields
 * UpgradeComponent holds.
 */
using System;

[Serializable]
public class UpgradeSave
{
    public string id;
    public int level;
}
