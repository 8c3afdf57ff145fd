using System;
using RenvoLin.DeepSpace;
using RenvoLin.IAP;
using RenvoLin.IAP.Guards;
using RenvoLin.IAP.Offers;
using RenvoLin.IAP.Views;
using System.Collections.Generic;
using RenvoLin.DeepSpace.Extensions;
using RenvoLin.DeepSpace.Member;
using UnityEngine;
using RenvoLin.Strategic;
using UnityEngine.Assertions;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.Purchasing;
using System.Linq;
using Decorators;
using UnityEngine.AddressableAssets;

public class MapState :
  GameState<MapUI>,
  IAnyFastCalculateListener,
  IAdsRewardedListener,
  ITutorialState,
  IAscensionListener,
  IAnySuperShipActiveListener
{
  public IStateLoader loader;
  private int level;
  private LevelData _map;
  private float _lastTickTime;
  private EconomicEntity _economicListener;
  private string placementId;
  private AnalyticsListener _analyticsListener;
  private DateTime _pausedTime;
  private Contexts _contexts;
  private GameEntity _gameListener;
  private float _nextSuperShipSpawnTime;
  private float _nextMoneyOfferTime;
  private float _nextScienceOfferTime;

  protected override void OnEntered()
  {

  }

  private void CheckSuperShip()
  {
    if (ui.content == null)
      return;

    MapView mapView = ui.content.GetComponent<MapView>();

    if (!mapView.isActiveAndEnabled || ui.topUI.superShipState != SuperShipState.Inactive)
      return;

    Contexts instance = Contexts.sharedInstance;
    if (instance.economic.superShipService.value > 0 || instance.economic.superShipCounter.value <= 0)
      return;

    instance.economic.ReplaceSuperShipCounter(0);
    mapView.ActivateSuperShip();
    App.ui.ShowSuperShip();
  }

  public void sellEnergy()
  {
    EngNotation engNotation1 = _contexts.economic.energy.Value - (EngNotation) _contexts.economic.maxEnergy.value * 0.9f;
    EngNotation engNotation2 = engNotation1 / (EngNotation) 20000;
    _contexts.economic.ReplaceEnergy(_contexts.economic.energy.Value - engNotation1);
    _contexts.economic.ReplaceEnergyIncome(_contexts.economic.energyIncome.value + engNotation2);
    _contexts.ui.hUD.DoOmicronSpent();
    _contexts.economic.ReplaceDiscountCounter(_contexts.economic.discountCounter.value - 20000);
  }

  public void ResumeGame(TimeSpan spentTime)
  {
    double seconds = spentTime.TotalSeconds;
    EngNotation engNotation1 = (EngNotation) (_contexts.economic.moneyIncome.value * 120.0);
    EngNotation engNotation2 = _contexts.economic.moneyIncome.value * seconds;
    EngNotation money = engNotation1 < engNotation2 ? engNotation1 : engNotation2;
    EngNotation engNotation3 = (EngNotation) (_contexts.economic.scienceIncome.value * 120.0);
    EngNotation engNotation4 = _contexts.economic.scienceIncome.value * seconds;
    EngNotation science = engNotation3 < engNotation4 ? engNotation3 : engNotation4;
    _economicListener.AddEntityListener(new PeriodicTimerHandler(_ => OnApplicationPaused(false), 1.0), Entitas.Timer.componentName);
      
    if (ui.content != null)
      ui.content.GetComponent<MapView>().postResume();
    showResumeGameState(spentTime, money, science);
  }

  private void showResumeGameState(TimeSpan spentTime, EngNotation money, EngNotation science)
  {
    List<ResearchData> researches = getResearches(science);
    if(researches.Count > 0)
    {
      SignalListener<AnyWindowGui> signalListener = null;
      signalListener = window =>
      {
        _contexts.ui.signals.methodQueue.RemoveListener(signalListener, false);
        _contexts.economic.ReplaceAutoAccountMoney(money.Value);
        Contexts.sharedInstance.oxygen.ReplaceCount(Contexts.sharedInstance.oxygen.count + researches.Count);
      };
      _contexts.ui.signals.methodQueue.AddListener(signalListener, false);
      WindowGui windowGui = App.ui.GetWindowGui<WindowCitiesGui>(false);
      windowGui.Init(false, (WindowEntity) null);
      (windowGui as WindowCitiesGui).FillResearchOffer(spentTime, money, researches);
      _contexts.ui.ReplaceWindow(windowGui);
    }
    else
    {
      Contexts instance = Contexts.sharedInstance;
      instance.economic.ReplaceAutoAccountMoney(money.Value);
    }
  }

  private List<ResearchData> getResearches(EngNotation science)
  {
    List<ResearchData> researchDataList = new List<ResearchData>();
    List<ResearchData> data = Contexts.sharedInstance.economic.GetResearchDB().Data;
    List<string> stringList = new List<string>();
    while(Contexts.sharedInstance.economic.accountScience.value > science)
    {
      ResearchEntity researchEntity = null;
      EngNotation minValue = default(EngNotation);
      foreach (ResearchData researchData in data)
      {
        double num = Mathf.Pow(1f + researchData.force, stringList.CountById(researchData.id));
        EngNotation engNotation1 = researchData.rate * num;
        EngNotation engNotation2 = Contexts.sharedInstance.economic.accountScience.value - engNotation1;
        if (engNotation2 >= (EngNotation) 0.0 && (researchEntity == null || engNotation2 < minValue))
        {
          researchEntity = Contexts.sharedInstance.economic.CreateResearch(researchData.id, true);
          minValue = engNotation2;
        }
      }
      if (researchEntity != null)
      {
        var id = researchEntity.Id;
        stringList.Add(id);
        researchDataList.Add(researchEntity.ResearchData);
        Contexts.sharedInstance.economic.ReplaceAccountScience(Contexts.sharedInstance.economic.accountScience.value - researchEntity.ResearchRate.value * Mathf.Pow(1f + researchEntity.ResearchData.force, stringList.CountById(id)));
        Contexts.sharedInstance.economic.DestroyResearch(researchEntity);
      }
      else
        break;
    }
    return researchDataList;
  }

  private void OnApplicationPaused(bool paused)
  {
    var tick = _lastTickTime;
    var time = UnityEngine.Time.time;
    if (tick < 0.5f)
    {
      _lastTickTime = time;
      return;
    }

    if (paused)
    {
      _pausedTime = DateTime.Now;

      if (placementId != null)
        AdsProvider.loadAndShowAdsBanner();
    }
    else if (_pausedTime != DateTime.MinValue)
    {
      var spentTime = DateTime.Now - _pausedTime;
      
      if (spentTime.TotalSeconds >= 60.0)
      {
        ResumeGame(spentTime);
        return;
      }
      
      App.ui.postResume();

      _economicListener.ReplaceLastCalculateTime(_pausedTime);
    }
    _pausedTime = new DateTime();
  }

  public void OnAnyFastCalculate(
    EconomicEntity entity,
    TimeSpan outTime,
    EngNotation moneyIncome,
    EngNotation scienceIncome)
  {
    _contexts.economic.ReplaceAutoAccountMoney(moneyIncome.Value);
    ResumeGame(outTime);
  }

  public void MoneyOfferClosed()
  {
    EngNotation engNotation = _contexts.economic.moneyIncome.value * 14400.0;
    EngNotation money = engNotation >= (EngNotation) 1000000.0 ? _contexts.economic.moneyIncome.value * 3600.0 : (EngNotation) 1000000.0;
    _nextMoneyOfferTime = UnityEngine.Time.time + 600f;
    _gameListener.ReplaceMoneyOffer(money);
  }

  public void ScienceOfferClosed()
  {
    Contexts instance = Contexts.sharedInstance;
    EngNotation engNotation = instance.economic.scienceIncome.value * 14400.0;
    EngNotation science = engNotation >= (EngNotation) 1000000.0 ? instance.economic.scienceIncome.value * 3600.0 : (EngNotation) 1000000.0;
    _nextScienceOfferTime = UnityEngine.Time.time + 600f;
    _gameListener.ReplaceScienceOffer(science);
  }

  public override void Exit()
  {
    _economicListener.RemoveEntityListener(Entitas.Timer.componentName, this);
    _contexts.ui.signals.onAnySuperShipActive.RemoveListener(this);
    var mapView = ui.content.GetComponent<MapView>();
    mapView.Deinit();
    _contexts.game.gameMetaData.MetaData.GetComponent<MapViewComponent>().maps[level] = mapView;
    _gameListener.RemoveAscensionListener(this);
    ui.topUI.UnSubscribe();
    ui.rightUI.UnSubscribe();
    _contexts.ui.signals.onSubsidyProvided.RemoveListener(new UnityAction(this.OnSubsidyClick));
    AdsProvider.SetListener(null);
    _contexts.tutorial.estrategis.SetResearchHandler(null);
    _contexts.tutorial.estrategis.SetUpgradeHandler(null);
    _contexts.tutorial.estrategis.SetBuildHandler(null);
    _contexts.tutorial.estrategis.SetWindowHandler(null);
    _contexts.tutorial.estrategis.SetClickSendEngineerHandler(null);
    _contexts.tutorial.estrategis.SetClickDestroyObstacleHandler(null);
    _contexts.tutorial.estrategis.SetClickRefillShipHandler(null);
    _contexts.tutorial.estrategis.SetClickSellEnergyHandler(null);
    _contexts.tutorial.estrategis.SetClickBuyStationHandler(null);
    _contexts.tutorial.estrategis.RemoveMapState(this);
    Contexts.sharedInstance.iAP.iAPService.value.GetPurchaseGuard().SetProvider(null);
  }

  public override void Pause()
  {
    MapView component = ui.content.GetComponent<MapView>();
    component.DeactivateSuperShip();
    _contexts.audio.music.Volume = 0.0f;
  }

  public override void Resume()
  {
    ui.content.GetComponent<MapView>().postResume();
    _contexts.audio.music.Volume = 0.5f;
  }

  public override void Tick()
  {
    ui.rightUI.UpdateWalkCost();
    ui.content.GetComponent<StrategicCameraControl>().UpdateScale();
    if (_lastTickTime == 0.0)
    {
      _lastTickTime = UnityEngine.Time.time;
      OnAscension(_gameListener, _gameListener.ascension.AscensionCount);
    }
    else
      _lastTickTime = UnityEngine.Time.time;
    ui.topUI.UpdateTimeCounter();
    CheckSuperShip();
  }

  public void Click(Point pos)
  {
    foreach(GameEntity entity in _contexts.game.GetEntities(GameMatcher.MapPoint))
    {
      if ((Point) entity.mapPoint.Value == pos)
      {
        if (entity.isSendableEngineer)
        {
          if (entity.isDestroyableObstacle1 || entity.isTutoralDestroyableObstacle1)
          {
            _contexts.game.CreateEngineerMovement(_contexts.game.globalStationEntity);
          }

          using (List<BuildingViewProxy>.Enumerator enumerator = this.ui.content.GetComponent<MapView>().GetBuildingsByType(BuildingType.Engineer).GetEnumerator())
          {
            if (enumerator.MoveNext())
            {
              SkinType skinType = enumerator.Current.skin.type;
              if (skinType != SkinType.Female_1)
              {
                if (skinType != SkinType.Male_1)
                  return;
                UiFactory.show3DScreenEngineerMen(this._contexts.ui.hUD.MainScreensLayer.transform, 6f);
                break;
              }
              UiFactory.show3DScreenEngineerWomen(this._contexts.ui.hUD.MainScreensLayer.transform, 6f);
              break;
            }
            break;
          }          
        }
        if (entity.isDestroyableObstacle1 || entity.isTutoralDestroyableObstacle1)
        {
          if (this._contexts.economic.money.Value + this._contexts.economic.account.Value < (EngNotation) entity.destroyableObstacle.price)
          {
            string itemName = I2.Loc.ScriptLocalization.Get("RESOURCE_MONEY");
            float itemCount = (entity.destroyableObstacle.price - (this._contexts.economic.money.Value + this._contexts.economic.account.Value)).Float;
            this._contexts.audio.sfx.PlayError(SFXSourceList.UI).SetPriority(SoundPriority.High);
            App.ui.GetWindowGui<DecRocketAddResourceMessage>(false).ShowView(itemName, itemCount);
            return;
          }
          if (entity.isTutoralDestroyableObstacle1) _contexts.game.CreateEngineerMovement(_contexts.game.globalStationEntity);
        }
        _contexts.game.CreateEngineerMovement(entity);
      }
    }
  }

  public void OnRewardedAdsDidReward(string id)
  {
    if (!this.ui.content.GetComponent<MapView>().GetBuildingsByType(BuildingType.Engineer).GetRandomItem(out BuildingViewProxy _))
      return;
    this._contexts.economic.ReplaceClipsCount(this._contexts.economic.clipsCount.Value + 3);
    this._contexts.HUDview().BoosterAmmo.PlayAnimation();
  }

  public void OnRewardedAdsDidFinish(string id, ShowAdsResult showResult)
  {
  }

  public void OnRewardedAdsReady(string id)
  {
  }

  public void SetTutorialResearch(AssetReference imageRef, string captionKey, string windowKey,
    string research, bool show)
  {
    this.ui.topUI.SetTutorialResearch(imageRef, captionKey, windowKey, research, show);
  }

  public void SetTutorialUpgrade(AssetReference imageRef, string captionKey, string windowKey,
    string upgrade, bool show)
  {
    this.ui.rightUI.SetTutorialUpgrade(imageRef, captionKey, windowKey, upgrade, show);
  }

  public void SetTutorialBuild(AssetReference imageRef, string captionKey, string windowKey,
    string building, bool show)
  {
    this.ui.rightUI.SetTutorialBuild(imageRef, captionKey, windowKey, building, show);
  }

  public void SetTutorialWindow(AssetReference imageRef, string captionKey, string windowKey,
    string buttonKey, bool show)
  {
    foreach (WindowEntity window in this._contexts.ui.GetEntities(UiMatcher.Window))
      window.windowGui.Value.SetTutorialWindowButton(buttonKey, show);
  }

  public void SetTutorialSendEngineer(AssetReference imageRef, string captionKey,
    string windowKey, bool show)
  {
    if (show)
      this._contexts.game.globalStationEntity.isTutoralDestroyableObstacle1 = true;
    else
      this._contexts.game.globalStationEntity.isTutoralDestroyableObstacle1 = false;
    if (!this.ui.content.GetComponent<MapView>().GetBuildingsByType(BuildingType.Engineer).GetRandomItem(out BuildingViewProxy _))
      return;
    this._contexts.HUDview().SendEngineer.Show(show);
  }

  public void SetTutorialDestroyObstacle(AssetReference imageRef, string captionKey,
    string windowKey, bool show)
  {
    if (show)
      this._contexts.game.globalStationEntity.isTutoralDestroyableObstacle1 = true;
    else
      this._contexts.game.globalStationEntity.isTutoralDestroyableObstacle1 = false;
    if (!this.ui.content.GetComponent<MapView>().GetBuildingsByType(BuildingType.Engineer).GetRandomItem(out BuildingViewProxy _))
      return;
    this._contexts.HUDview().RemoveResistance.Show(show);
  }

  public void SetTutorialRefillShip(AssetReference imageRef, string captionKey, string windowKey,
    bool show)
  {
    if (!this.ui.content.GetComponent<MapView>().GetBuildingsByType(BuildingType.Specialist).GetRandomItem(out BuildingViewProxy _))
      return;
    this._contexts.HUDview().RefuelShip.Show(show);
    this._contexts.HUDview().BoosterAmmo.Show(show);
  }

  public void SetTutorialBuyStation(AssetReference imageRef, string captionKey, string windowKey,
    bool show)
  {
    if (show)
      this._contexts.game.globalStationEntity.isTutoralBuyStation = true;
    else
      this._contexts.game.globalStationEntity.isTutoralBuyStation = false;
  }

  public void SetTutorialSellEnergy(AssetReference imageRef, string captionKey, string windowKey,
    bool show)
  {
    if (show)
      this._contexts.economic.energy.Increase((EngNotation) this._contexts.economic.maxEnergy.value);
    this.ui.rightUI.ShowSellEnergy(!show);
  }

  public void OnSubsidyClick()
  {
  }

  public void OnAscension(GameEntity entity, int value)
  {
    foreach (GameEntity mapDecoration in _contexts.view.mapDecorationEntity.MapDecorations)
      mapDecoration.ReplaceAscension(value);
  }

  public void OnAnySuperShipActive(GameEntity entity)
  {
    if (!entity.superShipStatus.IsActive())
      return;
    ui.topUI.InitSuperShip();
  }

  public void OnShipArrived()
  {
    Contexts.sharedInstance.economic.ReplaceSuperShipService(0);
  }
}
