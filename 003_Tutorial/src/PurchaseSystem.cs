using System.Collections.Generic;
using Entitas;
using UnityEngine;
using UnityEngine.Purchasing;

public sealed class PurchaseSystem : PlayerInputSystem
{
    private EconomicService _economicService;
    private LevelData _levelData;

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return null;
    }

    protected override bool Filter(InputEntity entity)
    {
        return false;
    }

    private bool processProduct(Product product)
    {
        return false;
    }

    protected override void Execute(List<InputEntity> entities)
    {
    }

    private void BuySkin(SkinType skinType)
    {
    }
}
