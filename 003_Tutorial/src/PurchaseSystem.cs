/*
 * Turns store purchases that reach the input context into goods: processProduct maps the product
 * id onto a grant on the economic or game context, adds any tools the id carries and syncs the
 * stats, and Execute saves the game after each grant. An id that grants nothing is logged as an
 * error and not saved.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;
using UnityEngine;
using UnityEngine.Purchasing;

public sealed class PurchaseSystem : PlayerInputSystem
{
    private EconomicService _economicService;
    private LevelData _levelData;

    private EntityService _entityService;
    private PlayerSave _save;

    public PurchaseSystem(Contexts contexts, Services services) : base(contexts)
    {
        _economicService = services.economic;
        _levelData = services.level;
        _entityService = services.entity;
        _save = services.save;
    }

    protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context)
    {
        return context.CreateCollector(InputMatcher.Purchase.Added());
    }

    protected override bool Filter(InputEntity entity)
    {
        return entity.hasPurchase;
    }

    /// <summary>
    /// Grants what the product is: a skin; the premium account's next level; tools; the in-app buildings boost; the
    /// removal of every obstacle; a station (the first not bought), or all of them with their bonus tools; the money
    /// or science that the buildings make in the offer's time. False for a product that is none of the game's goods.
    /// </summary>
    private bool processProduct(Product product)
    {
        var id = product.definition.id;
        var economic = _contexts.economic;
        var game = _contexts.game;
        // Tools that IAPGoods gives for the id; a product matching no branch below is still
        // granted when this is above zero.
        int tools = IAPGoods.getTools(id);
        string[] moneyOffers = { IAPGoods.offer_money_1, IAPGoods.offer_money_2, IAPGoods.offer_money_3 };
        string[] scienceOffers = { IAPGoods.offer_science_1, IAPGoods.offer_science_2, IAPGoods.offer_science_3 };
        // Offers share times by position: money offer 2 grants the money the buildings make in
        // offerSecondsRew2 seconds, science offer 3 the science of offerSecondsRew3.
        float[] offerSeconds = { Settings.offerSecondsRew1, Settings.offerSecondsRew2, Settings.offerSecondsRew3 };
        // Unbought stations, lowest id first, so a single station purchase opens the one with the
        // smallest id.
        var stations = game.GetEntities(GameMatcher.Station).Where(s => !s.station.isPaid).OrderBy(s => s.station.id).ToList();

        // Only the first matching branch acts; each of them, and an unmatched id with tools, goes
        // on to the tools grant and stats sync below.
        if (id == IAPGoods.skin2 || id == IAPGoods.skin2_discount1)
            BuySkin(SkinType.Skin2);
        else if (id == IAPGoods.skin3 || id == IAPGoods.skin3_discount1 || id == IAPGoods.skin3_discount2)
            BuySkin(SkinType.Skin3);
        else if (id == IAPGoods.premium)
            economic.ReplacePremiumAccount(economic.premiumAccount.level + 1);
        else if (id == IAPGoods.buildings_boost)
            _economicService.AddInputBuildingsBoost(1f + Settings.BULDINGS_BOOST_INAPP_PERCENT / 100f, Settings.BULDINGS_BOOST_INAPP_DURATION_SECONDS, false);
        else if (id == IAPGoods.remove_all_junk || id == IAPGoods.remove_all_junk_old)
        {
            // Every obstacle entity, active or not, is taken down at once, then the inventory's
            // allObstaclesRemoved flag is set.
            foreach (var obstacle in game.GetEntities(GameMatcher.Obstacle)) _entityService.DamageObstacle(obstacle, true);
            var inventory = economic.playerInventory;
            economic.ReplacePlayerInventory(inventory.forestTools, inventory.boughtSkins, true);
        }
        else if (id == IAPGoods.stations_all || id == IAPGoods.stations_all_alt)
        {
            // Opens every unbought station, and the bonus tools join the tools granted below.
            stations.ForEach(_entityService.OpenStation);
            tools += Settings.ALL_STATIONS_BONUS_TOOLS;
        }
        else if (IAPGoods.Stations.Contains(id))
            stations.Take(1).ToList().ForEach(_entityService.OpenStation);
        else if (moneyOffers.Contains(id))
            _economicService.AddIncome(_economicService.Income(false, offerSeconds[System.Array.IndexOf(moneyOffers, id)]), EngNotation.zero);
        else if (scienceOffers.Contains(id))
            _economicService.AddIncome(EngNotation.zero, _economicService.Income(true, offerSeconds[System.Array.IndexOf(scienceOffers, id)]));
        else if (tools == 0)
            return false;

        // The inventory is read again because a branch above may have replaced it.
        var items = economic.playerInventory;
        economic.ReplacePlayerInventory(items.forestTools + tools, items.boughtSkins, items.allObstaclesRemoved);
        _economicService.SyncStats();
        return true;
    }

    /// <summary>Each purchase confirmed by the store grants its goods, and the game is saved.</summary>
    protected override void Execute(List<InputEntity> entities)
    {
        foreach (var e in entities)
        {
            var id = e.purchase.product.definition.id;
            if (!processProduct(e.purchase.product))
            {
                Debug.LogError("Purchased a product that is none of the game's goods: " + id);
                continue;
            }
            Debug.Log("Purchase granted: " + id);
            // The save follows each granted purchase, not once per tick.
            SaveGameService.Save(_contexts, _save);
        }
    }

    /// <summary>The skin is the player's and becomes the current one.</summary>
    private void BuySkin(SkinType skinType)
    {
        var inventory = _contexts.economic.playerInventory;
        // A skin already bought is not added twice, but still becomes current.
        if (!inventory.boughtSkins.Contains(skinType))
            _contexts.economic.ReplacePlayerInventory(inventory.forestTools, new List<SkinType>(inventory.boughtSkins) { skinType }, inventory.allObstaclesRemoved);
        _contexts.economic.ReplaceCurrentSkin(skinType);
    }
}
