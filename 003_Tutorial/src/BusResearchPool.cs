/*
 * Supplies BusResearchItem objects for Pool by cloning prefab with Object.Instantiate when no free
 * item is stored.
 */
using UnityEngine;
using UnityEngine.UI;

public class BusResearchPool : Pool<BusResearchItem>
{
    BusResearchItem prefab;
    protected override BusResearchItem CreateNewItem()
    {
        return Object.Instantiate(prefab);
    }
}
