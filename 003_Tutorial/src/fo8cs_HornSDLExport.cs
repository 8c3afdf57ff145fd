using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;

public abstract class FOView: MonoBehaviour {
	
	
	
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x18")]
	public Action OnStartAnimEnded;
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x20")]
	public Action OnTargetStartAnimEnded;
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x28")]
	public Action OnLandingReady;
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x30")]
	public Action OnTargetLandingReady;
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x38")]
	public Action<FOView> OnLanded;
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x40")]
	public Animator animator;
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x48")]
	public SpriteRenderer sprite;
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x50")]
	public float flyingSpeed;
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x58")]
	public ShipLandingSettings landing;
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x60")]
	public ShipRotationSettings rotation;
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x68")]
	public AnimationDelaySettings animationDelay;
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x0")]
	protected static readonly int _startHash;
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x4")]
	protected static readonly int _endHash;
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x70")]
	protected int _landedLayerID;
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x78")]
	protected BuildingData _data;
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x80")]
	protected int _visualUpgradeLevel;
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x88")]
	protected MovingCurve forwardCurve;
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x90")]
	protected MovingCurve backwardCurve;
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x98")]
	protected Vector3? _customPosition;
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0xA8")]
	private AstronautLookupMode lookUp;
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0xAC")]
	protected int originalSortingID;
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0xB0")]
	private bool firstDelay;
	/// <summary>The point the object flies to, and the transform that flies (the object itself).</summary>
	protected Vector3 to;
	public Transform object2D => transform;
	/// <summary>Kept alive when the game resumes from a pause.</summary>
	protected bool keepWhenResume;
	protected bool _loop;
	protected bool _was_loop;
	protected bool _useFixedSpeed;
	protected bool _last_useFixedSpeed;
	/// <summary>When Deinit was called; flights in progress stop shortly after it.</summary>
	protected float _destroyTime = float.MaxValue;
	protected Action _callback;
	private LinearMoving _linearMovingComponent;
	private LinearMoving _linearMovingAltComponent;
	/// <summary>Moves the object along a straight line.</summary>
	protected LinearMoving _linearMoving => _linearMovingComponent != null ? _linearMovingComponent : (_linearMovingComponent = GetComponent<LinearMoving>() ?? gameObject.AddComponent<LinearMoving>());
	public LinearMoving linearMoving => _linearMoving;
	/// <summary>A second mover for the object's sway once it has landed.</summary>
	protected LinearMoving _linearMoving_alt => _linearMovingAltComponent != null ? _linearMovingAltComponent : (_linearMovingAltComponent = gameObject.AddComponent<LinearMoving>());
	/// <summary>Turns the object so that its up side points along the direction (in the map's plane).</summary>
	protected void PointUpTo(Vector3 direction) {
		object2D.rotation = Quaternion.Euler(0f, 0f, -Mathf.Atan2(direction.x, direction.y) * Mathf.Rad2Deg);
	}
	protected abstract IEnumerator PlayTargetAnim();
	[Il2CppDummyDll.AddressAttribute(RVA = "0xEF92A4", Offset = "0xEF92A4", VA = "0xEF92A4", Slot = "4")]
	protected virtual void xInit() {
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xEF92A8", Offset = "0xEF92A8", VA = "0xEF92A8", Slot = "5")]
	public virtual void Init(BuildingData data, int visualUpgradeLevel) {
		_data = data;
		_visualUpgradeLevel = visualUpgradeLevel;
		_destroyTime = float.MaxValue;
		xInit();
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xEF9358", Offset = "0xEF9358", VA = "0xEF9358")]
	[Il2CppDummyDll.AttributeAttribute(Name = "IteratorStateMachineAttribute", RVA = "0x617488", Offset = "0x617488")]
	protected IEnumerator waitSomeDelay() {
		return null;
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xEF4EE8", Offset = "0xEF4EE8", VA = "0xEF4EE8")]
	public void Deinit() {
		_destroyTime = Time.time;
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xEF93F4", Offset = "0xEF93F4", VA = "0xEF93F4")]
	protected void CalculateCurves(Vector3 start, Vector3 end) {
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xEF9644", Offset = "0xEF9644", VA = "0xEF9644", Slot = "6")]
	[Il2CppDummyDll.AttributeAttribute(Name = "IteratorStateMachineAttribute", RVA = "0x6174EC", Offset = "0x6174EC")]
	protected virtual IEnumerator PlayStartAnim(Vector3 from) {
		return null;
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xEF96E0", Offset = "0xEF96E0", VA = "0xEF96E0", Slot = "8")]
	[Il2CppDummyDll.AttributeAttribute(Name = "IteratorStateMachineAttribute", RVA = "0x617550", Offset = "0x617550")]
	protected virtual IEnumerator PlayLandingAnim(Vector3 from) {
		return null;
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xEF977C", Offset = "0xEF977C", VA = "0xEF977C")]
	[Il2CppDummyDll.AttributeAttribute(Name = "IteratorStateMachineAttribute", RVA = "0x6175B4", Offset = "0x6175B4")]
	protected IEnumerator MoveAlongPath(MovingCurve curve, float speed, [System.Runtime.InteropServices.Optional] Action beforeLanding, float informTime = 0f) {
		return null;
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xEF9844", Offset = "0xEF9844", VA = "0xEF9844")]
	private void LateUpdate() {
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xEF9924", Offset = "0xEF9924", VA = "0xEF9924")]
	static FOView() {
	}
	
}
public class FlyingObjectView: FOView {
	
	
	
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0xB4")]
	public int asteroidWaitingTime;
	[Il2CppDummyDll.AddressAttribute(RVA = "0xEFC8C4", Offset = "0xEFC8C4", VA = "0xEFC8C4", Slot = "4")]
	protected override void xInit() {
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xEFC9C4", Offset = "0xEFC9C4", VA = "0xEFC9C4", Slot = "9")]
	protected virtual void xxInit() {
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xEFC9C8", Offset = "0xEFC9C8", VA = "0xEFC9C8", Slot = "10")]
	[Il2CppDummyDll.AttributeAttribute(Name = "IteratorStateMachineAttribute", RVA = "0x617618", Offset = "0x617618")]
	public virtual IEnumerator TryToStartAnim(Vector3 from, Vector3 to) {
		return null;
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xEFCAA0", Offset = "0xEFCAA0", VA = "0xEFCAA0", Slot = "7")]
	[Il2CppDummyDll.AttributeAttribute(Name = "IteratorStateMachineAttribute", RVA = "0x61767C", Offset = "0x61767C")]
	protected override IEnumerator PlayTargetAnim() {
		return null;
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xEFCB3C", Offset = "0xEFCB3C", VA = "0xEFCB3C")]
	public FlyingObjectView() {
	}
	
}
public class MovingCurve {
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x10")]
	private List<Vector3> _checkpoints;
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x18")]
	private float _length;
	public float Length {
		[Il2CppDummyDll.AddressAttribute(RVA = "0x7145E8", Offset = "0x7145E8", VA = "0x7145E8")]
		get {
			float result;
			result = default(float);
			return result;
		}
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0x7144E4", Offset = "0x7144E4", VA = "0x7144E4")]
	private Vector2 GetDir(Vector2 dir, Vector2 startPos, Vector2 endPos) {
		return default(Vector2);
    }
	[Il2CppDummyDll.AddressAttribute(RVA = "0x7145F0", Offset = "0x7145F0", VA = "0x7145F0")]
	public Vector2 Interpolate(float pos) {
		return default(Vector2);
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0x714740", Offset = "0x714740", VA = "0x714740")]
	public void OnDrawGizmos(Color color) {
	}
}
public class OfficeShipFlyingView: FlyingObjectView {
	
	
	
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0xB8")]
	public List<Sprite> sprites;
	[Il2CppDummyDll.AddressAttribute(RVA = "0x717CB0", Offset = "0x717CB0", VA = "0x717CB0", Slot = "4")]
	protected override void xInit() {
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0x717D44", Offset = "0x717D44", VA = "0x717D44", Slot = "6")]
	[Il2CppDummyDll.AttributeAttribute(Name = "IteratorStateMachineAttribute", RVA = "0x6176E0", Offset = "0x6176E0")]
	protected override IEnumerator PlayStartAnim(Vector3 from) {
		return null;
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0x717DE0", Offset = "0x717DE0", VA = "0x717DE0", Slot = "7")]
	[Il2CppDummyDll.AttributeAttribute(Name = "IteratorStateMachineAttribute", RVA = "0x617744", Offset = "0x617744")]
	protected override IEnumerator PlayTargetAnim() {
		return null;
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0x717E7C", Offset = "0x717E7C", VA = "0x717E7C", Slot = "8")]
	[Il2CppDummyDll.AttributeAttribute(Name = "IteratorStateMachineAttribute", RVA = "0x6177A8", Offset = "0x6177A8")]
	protected override IEnumerator PlayLandingAnim(Vector3 from) {
		return null;
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0x717F18", Offset = "0x717F18", VA = "0x717F18")]
	public OfficeShipFlyingView() {
	}
}
public class RefillerBuildingView: BuildingView {
	
	
	
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x68")]
	public FlyingObjectView astronautViewPrefab;
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x70")]
	public Animator animator;
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x78")]
	private Coroutine _animateRoutine;
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x0")]
	private static readonly int _openedHash;
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x80")]
	private List<FlyingObjectView> _astronauts;
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x88")]
	private int leavingShips;
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x8C")]
	private int landingShips;
	[Il2CppDummyDll.AddressAttribute(RVA = "0xE9F55C", Offset = "0xE9F55C", VA = "0xE9F55C", Slot = "10")]
	public override void DeinitSecondPass() {
		foreach (FlyingObjectView astronaut in _astronauts ?? new List<FlyingObjectView>())
			Destroy(astronaut.gameObject);
		_astronauts?.Clear();
		base.DeinitSecondPass();
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xE9F714", Offset = "0xE9F714", VA = "0xE9F714")]
	public bool RequestRefill(Transform target) {
		bool result;
		result = default(bool);
		result = target != null && TryToStartAnimation(target.position);
		return result;
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xE9F7C0", Offset = "0xE9F7C0", VA = "0xE9F7C0")]
	protected bool TryToStartAnimation(Vector3 targetPos) {
		bool result;
		result = default(bool);
		// An astronaut flies from the refiller to the building it refills, and back.
		FlyingObjectView astronaut = CreateAstronaut();
		result = astronaut != null;
		if (!result)
			return result;
		Vector3 there = targetPos - transform.position;
		UpdateShipLanding(++leavingShips, landingShips);
		astronaut.linearMoving.Init(Vector3.zero, there, 3.5f, LinearEaseTypes.EaseInOutSine, () => {
			UpdateShipLanding(--leavingShips, ++landingShips);
			astronaut.linearMoving.Init(there, Vector3.zero, 3.5f, LinearEaseTypes.EaseInOutSine, () => DestroyAstronaut(astronaut));
		});
		return result;
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xE9F91C", Offset = "0xE9F91C", VA = "0xE9F91C")]
	private FlyingObjectView CreateAstronaut() {
		if (astronautViewPrefab == null)
			return null;
		FlyingObjectView astronaut = Instantiate(astronautViewPrefab, transform);
		astronaut.Init(_data, VisualUpgradeLevel);
		_astronauts ??= new List<FlyingObjectView>();
		_astronauts.Add(astronaut);
		return astronaut;
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xE9FAAC", Offset = "0xE9FAAC", VA = "0xE9FAAC")]
	private void DestroyAstronaut(FlyingObjectView obj) {
		UpdateShipLanding(leavingShips, --landingShips);
		_astronauts.Remove(obj);
		Destroy(obj.gameObject);
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xE9FC18", Offset = "0xE9FC18", VA = "0xE9FC18")]
	private void UpdateShipLanding(int leaving, int landing) {
		if (animator != null)
			animator.SetBool(_openedHash, IsGatesOpened(leaving, landing));
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xE9FCEC", Offset = "0xE9FCEC", VA = "0xE9FCEC")]
	private bool IsGatesOpened(int leaving, int landing) {
		bool result;
		result = default(bool);
		result = leaving > 0 || landing > 0;
		return result;
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xE9F888", Offset = "0xE9F888", VA = "0xE9F888")]
	[Il2CppDummyDll.AttributeAttribute(Name = "IteratorStateMachineAttribute", RVA = "0x61780C", Offset = "0x61780C")]
	private IEnumerator AnimateCoroutine(Vector3 to) {
		return null;
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xE9FD30", Offset = "0xE9FD30", VA = "0xE9FD30")]
	private void OnShipLandingReady() {
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xE9FD3C", Offset = "0xE9FD3C", VA = "0xE9FD3C")]
	private void OnShipStartEnded() {
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xE9FD48", Offset = "0xE9FD48", VA = "0xE9FD48")]
	public RefillerBuildingView() {

	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xE9FDD8", Offset = "0xE9FDD8", VA = "0xE9FDD8")]
	static RefillerBuildingView() {
		_openedHash = Animator.StringToHash("opened");
	}
}
public class ShipBuildingView : BuildingView, ICachedList<ConveyorView, GameEntity>, IGameTimerStoppedListener, IShipListener {
	
	
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x68")]
	public ShipBar fuelBar;
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x70")]
	public FlyingObjectView shipViewPrefab;
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x78")]
	public Animator animator;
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
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x98")]
	private List<GameEntity> _oreConverters;
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0xA0")]
	private FlyingObjectView shipView;
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0xA8")]
	private bool _hasRefiller;
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0xA9")]
	private bool _deinited;
	[Il2CppDummyDll.AddressAttribute(RVA = "0xEA7270", Offset = "0xEA7270", VA = "0xEA7270", Slot = "4")]
	public override void Init(IMapLogicInfo logic, MapView mapView, Contexts contexts, BuildingData data, GameEntity entity) {
		_deinited = false;
		_oreConverters = new List<GameEntity>();
		conveyers = new CachedAggregatedList<ConveyorView, GameEntity>(this);
		base.Init(logic, mapView, contexts, data, entity);
		entity.AddGameTimerStoppedListener(this);
		entity.AddShipListener(this);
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
		if (shipView == null || shipView.linearMoving.IsMoving)
			return;
		bool landed = shipView.transform.localPosition == Vector3.zero;
		if (landed && !HasFuel())
			return;
		Vector3 away = Vector3.up * Settings.CELL_HEIGHT_UNITS * 3f;
		shipView.gameObject.SetActive(true);
		shipView.linearMoving.Init(landed ? Vector3.zero : away, landed ? away : Vector3.zero, Mathf.Max(waitingTime, 1), LinearEaseTypes.EaseInOutSine);
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xEA7A20", Offset = "0xEA7A20", VA = "0xEA7A20", Slot = "7")]
	protected override bool TryToStartAnimation() {
		bool result;
		result = default(bool);
		result = HasFuel();
		foreach (ConveyorView conveyor in conveyers.Items) {
			if (result) conveyor.StartAnim(); else conveyor.StopAnim();
		}
		return result;
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xEA7CC0", Offset = "0xEA7CC0", VA = "0xEA7CC0")]
	private bool HasFuel() {
		bool result;
		result = default(bool);
		result = _entity != null && _entity.hasActive && _entity.active.value;
		return result;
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
		Point dir = info.position.value - _entity.position.value;
		ConveyorView prefab = Global.instance.conveyorPrefab != null ? Global.instance.conveyorPrefab : Resources.Load<ConveyorView>("ConveyorView");
		ConveyorView conveyor = Instantiate(prefab, transform);
		conveyor.transform.localPosition = Settings.PointToPos(dir) / 2f;
		conveyor.Init(info, dir.x < 0 ? 0 : dir.x > 0 ? 2 : dir.y < 0 ? 1 : 3);
		return conveyor;
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xEA8014", Offset = "0xEA8014", VA = "0xEA8014", Slot = "15")]
	public bool IsCreatedFrom(ConveyorView item, GameEntity info) {
		bool result;
		result = default(bool);
		result = item.entity == info;
		return result;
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
public class ShipFlyingObjectView: FlyingObjectView {
	
	
	[Il2CppDummyDll.AddressAttribute(RVA = "0xEA8B24", Offset = "0xEA8B24", VA = "0xEA8B24", Slot = "9")]
	protected override void xxInit() {
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xEA8B74", Offset = "0xEA8B74", VA = "0xEA8B74", Slot = "6")]
	[Il2CppDummyDll.AttributeAttribute(Name = "IteratorStateMachineAttribute", RVA = "0x6178D4", Offset = "0x6178D4")]
	protected override IEnumerator PlayStartAnim(Vector3 from) {
		return null;
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xEA8C10", Offset = "0xEA8C10", VA = "0xEA8C10", Slot = "7")]
	[Il2CppDummyDll.AttributeAttribute(Name = "IteratorStateMachineAttribute", RVA = "0x617938", Offset = "0x617938")]
	protected override IEnumerator PlayTargetAnim() {
		return null;
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xEA8CAC", Offset = "0xEA8CAC", VA = "0xEA8CAC", Slot = "8")]
	[Il2CppDummyDll.AttributeAttribute(Name = "IteratorStateMachineAttribute", RVA = "0x61799C", Offset = "0x61799C")]
	protected override IEnumerator PlayLandingAnim(Vector3 from) {
		return null;
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xEA8D48", Offset = "0xEA8D48", VA = "0xEA8D48")]
	public ShipFlyingObjectView() {
	}
}

public class TextFx : AnimationCallback {
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x28")]
	public TMP_Text[] text;

	[Il2CppDummyDll.AddressAttribute(RVA = "0xED1A78", Offset = "0xED1A78", VA = "0xED1A78", Slot = "4")]
	public override void Init(object[] args) {
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xED1B5C", Offset = "0xED1B5C", VA = "0xED1B5C")]
	public TextFx() {
	}
}

public class MapDerivedState<T>: GameState<T> where T : StateUI {
	
	
	[Il2CppDummyDll.AddressAttribute(RVA = "0xAD0F34", Offset = "0xAD0F34", VA = "0xAD0F34", Slot = "11")]
	protected override void OnEntered() {
		base.OnEntered();
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xAD0F58", Offset = "0xAD0F58", VA = "0xAD0F58", Slot = "5")]
	public override void Exit() {
		base.Exit();
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xAD0F7C", Offset = "0xAD0F7C", VA = "0xAD0F7C")]
	protected void SetTutorialArrow(GameObject arrow, Vector3 position, bool show) {
	}
}
