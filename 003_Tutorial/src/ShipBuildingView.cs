/*
 * Draws a ship building with three parts: a fuel bar, a ship model that flies up and back while
 * the building is active, and a conveyor toward each ore converter the map logic finds around it.
 * The conveyors are kept by a CachedAggregatedList that calls back into this class to create,
 * match and delete them. The entity's timer-stopped and ship events rerun the conveyor search and
 * the animation check. Update moves the fuel bar and starts each flight leg. DeinitFirstPass tears
 * down listeners, conveyors and the ship once, and Update does nothing after that.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShipBuildingView : BuildingView, ICachedList<ConveyorView, GameEntity>, IGameTimerStoppedListener, IShipListener {
	
	
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x68")]
	public ShipBar fuelBar;
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x70")]
	public FlyingObjectView shipViewPrefab;
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x78")]
	public Animator animator;
	/// <summary>
	/// This is the third argument of each flight leg's linearMoving.Init. Values below 1 are raised
	/// to 1.
	/// </summary>
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x80")]
	public int waitingTime;
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x88")]
	private Coroutine _animateRoutine;
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x0")]
	private static readonly int _startHash;
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x4")]
	private static readonly int _endHash;
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x90")]
	private CachedAggregatedList<ConveyorView, GameEntity> conveyers;
	/// <summary>
	/// A buffer refilled by FindConvertersAround on every conveyor update.
	/// </summary>
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x98")]
	private List<GameEntity> _oreConverters;
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0xA0")]
	private FlyingObjectView shipView;
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0xA8")]
	private bool _hasRefiller;
	/// <summary>
	/// Set by DeinitFirstPass so it runs only once and Update stops. Init clears it, so an
	/// initialised view starts live again.
	/// </summary>
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0xA9")]
	private bool _deinited;
	[Il2CppDummyDll.AddressAttribute(RVA = "0xEA7270", Offset = "0xEA7270", VA = "0xEA7270", Slot = "4")]
	public override void Init(IMapLogicInfo logic, MapView mapView, Contexts contexts, BuildingData data, GameEntity entity) {
		_deinited = false;
		// These are created before base.Init and before the UpdateConveyers call at the end of
		// Init, which reads both.
		_oreConverters = new List<GameEntity>();
		conveyers = new CachedAggregatedList<ConveyorView, GameEntity>(this);
		base.Init(logic, mapView, contexts, data, entity);
		// This view registers as the entity's timer-stopped and ship listener. DeinitFirstPass
		// removes both.
		entity.AddGameTimerStoppedListener(this);
		entity.AddShipListener(this);
		// The ship model is optional. Without it, Update only moves the fuel bar.
		if (shipViewPrefab != null) {
			shipView = Instantiate(shipViewPrefab, transform);
			shipView.Init(data, VisualUpgradeLevel);
		}
		UpdateConveyers();
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xEA75CC", Offset = "0xEA75CC", VA = "0xEA75CC", Slot = "8")]
	public override void AnimateDestroy(Action callback) {
		base.AnimateDestroy(callback);
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xEA76E8", Offset = "0xEA76E8", VA = "0xEA76E8", Slot = "9")]
	public override void DeinitFirstPass() {
		if (_deinited)
			return;
		_deinited = true;
		// Removal is skipped when the entity is already destroyed or the listener is gone, because
		// Entitas throws on changing a destroyed entity or removing a component it lacks.
		if (_entity.isEnabled && _entity.hasGameTimerStoppedListener)
			_entity.RemoveGameTimerStoppedListener(this);
		if (_entity.isEnabled && _entity.hasShipListener)
			_entity.RemoveShipListener(this);
		conveyers.Deinit();
		if (shipView != null)
			Destroy(shipView.gameObject);
		base.DeinitFirstPass();
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xEA7750", Offset = "0xEA7750", VA = "0xEA7750", Slot = "10")]
	public override void DeinitSecondPass() {
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xEA7894", Offset = "0xEA7894", VA = "0xEA7894", Slot = "5")]
	public override void ModelChanged() {
		TryToStartAnimation();
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xEA78A0", Offset = "0xEA78A0", VA = "0xEA78A0", Slot = "6")]
	public override void UpdateRefiller(bool hasRefiller) {
		_hasRefiller = hasRefiller;
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xEA7918", Offset = "0xEA7918", VA = "0xEA7918")]
	public void Update() {
		// The fuel left is the share of the ship's lifetime still to run; its ship flies out and back while it lasts.
		if (_deinited || _entity == null || _logic == null)
			return;
		BuildingProtoComponent proto = _logic.GetBuildingProto(_entity.building.id);
		if (fuelBar != null)
			fuelBar.UpdateValue(HasFuel() && proto != null && proto.lifetimeSeconds > 0 ? _logic.GetLifetime(_entity) / proto.lifetimeSeconds : 0f);
		// A new leg starts only after the previous one has finished moving.
		if (shipView == null || shipView.linearMoving.IsMoving)
			return;
		// The ship counts as landed when it sits exactly at the building's local origin. An
		// airborne ship always flies back, even with no fuel. A landed ship takes off only while
		// there is fuel.
		bool landed = shipView.transform.localPosition == Vector3.zero;
		if (landed && !HasFuel())
			return;
		// The turning point is three cell heights straight above the building.
		Vector3 away = Vector3.up * Settings.CELL_HEIGHT_UNITS * 3f;
		// The ship is activated before every leg, so a hidden ship shows again when it flies.
		shipView.gameObject.SetActive(true);
		shipView.linearMoving.Init(landed ? Vector3.zero : away, landed ? away : Vector3.zero, Mathf.Max(waitingTime, 1), LinearEaseTypes.EaseInOutSine);
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xEA7A20", Offset = "0xEA7A20", VA = "0xEA7A20", Slot = "7")]
	protected override bool TryToStartAnimation() {
		// Conveyors run while the building has fuel and stop otherwise. The result tells the
		// caller which of the two happened.
		bool result = HasFuel();
		foreach (ConveyorView conveyor in conveyers.Items) {
			if (result) conveyor.StartAnim(); else conveyor.StopAnim();
		}
		return result;
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xEA7CC0", Offset = "0xEA7CC0", VA = "0xEA7CC0")]
	private bool HasFuel() {
		// A missing active component counts as no fuel.
		return _entity != null && _entity.hasActive && _entity.active.value;
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xEA7C2C", Offset = "0xEA7C2C", VA = "0xEA7C2C")]
	[Il2CppDummyDll.AttributeAttribute(Name = "IteratorStateMachineAttribute", RVA = "0x617870", Offset = "0x617870")]
	private IEnumerator AnimateCoroutine(Vector3 to) {
		return null;
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xEA7D18", Offset = "0xEA7D18", VA = "0xEA7D18")]
	private void OnLandingReady() {
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xEA7DB8", Offset = "0xEA7DB8", VA = "0xEA7DB8", Slot = "16")]
	public void OnTimerStopped(GameEntity entity, TimerType type) {
		ModelChanged();
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xEA7DBC", Offset = "0xEA7DBC", VA = "0xEA7DBC", Slot = "17")]
	public void OnShip(GameEntity entity, EngNotation production, int convertersCount) {
		UpdateConveyers();
		ModelChanged();
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xEA749C", Offset = "0xEA749C", VA = "0xEA749C")]
	private void UpdateConveyers() {
		// A conveyor runs to each working ore converter beside the ship.
		_logic.FindConvertersAround(_entity.position.value, _oreConverters);
		// The list gets a copy, so refilling _oreConverters later does not change the data it was
		// handed.
		conveyers.UpdateData(new List<GameEntity>(_oreConverters));
		TryToStartAnimation();
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xEA7E48", Offset = "0xEA7E48", VA = "0xEA7E48", Slot = "12")]
	public void DeleteItem(ConveyorView item) {
		item.Deinit();
		item.AnimateDestroy();
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xEA7E88", Offset = "0xEA7E88", VA = "0xEA7E88", Slot = "13")]
	public void UpdateItem(ConveyorView item, GameEntity info) {
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xEA7E8C", Offset = "0xEA7E8C", VA = "0xEA7E8C", Slot = "14")]
	public ConveyorView CreateItem(GameEntity info) {
		// The offset runs from the ship to the converter. A converter at (5, 3) beside a ship at
		// (4, 3) gives (1, 0).
		Point dir = info.position.value - _entity.position.value;
		// Global's conveyor prefab is used when set. Otherwise ConveyorView is loaded from
		// Resources.
		ConveyorView prefab = Global.instance.conveyorPrefab != null ? Global.instance.conveyorPrefab : Resources.Load<ConveyorView>("ConveyorView");
		ConveyorView conveyor = Instantiate(prefab, transform);
		// Half the offset puts the conveyor on the border between the two cells.
		conveyor.transform.localPosition = Settings.PointToPos(dir) / 2f;
		// The direction code is 0 for left, 2 for right, 1 for down and 3 for up. x is tested
		// first, so (1, 0) gives 2 and (0, -1) gives 1.
		conveyor.Init(info, dir.x < 0 ? 0 : dir.x > 0 ? 2 : dir.y < 0 ? 1 : 3);
		return conveyor;
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xEA8014", Offset = "0xEA8014", VA = "0xEA8014", Slot = "15")]
	public bool IsCreatedFrom(ConveyorView item, GameEntity info) {
		// A conveyor is matched to its converter by entity reference. A converter that is found
		// again keeps its existing conveyor.
		return item.entity == info;
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xEA8034", Offset = "0xEA8034", VA = "0xEA8034", Slot = "11")]
	protected override void xpostResume() {
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xEA8038", Offset = "0xEA8038", VA = "0xEA8038")]
	public ShipBuildingView() {
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xEA80D0", Offset = "0xEA80D0", VA = "0xEA80D0")]
	static ShipBuildingView() {
	}
}
