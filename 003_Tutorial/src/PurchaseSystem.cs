using System.Collections.Generic;
using Entitas;
using UnityEngine;
using UnityEngine.Purchasing;

public sealed class PurchaseSystem : PlayerInputSystem
{
    private EconomicService _economicService;
    private LevelData _levelData;

    public PurchaseSystem(Contexts contexts, Services services) : base(contexts)
    {
        _economicService = services.economic;
        _levelData = services.level;
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return context.CreateCollector(InputMatcher.Purchase.Added());
    }

    protected override bool Filter(InputEntity entity)
    {
        return entity.hasPurchase;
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
