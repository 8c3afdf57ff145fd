/*
 * Base view for objects that fly over the map and land. Init stores the building data and visual
 * upgrade level, clears any earlier Deinit, then calls the xInit hook that subclasses override.
 * Deinit stamps the current time into _destroyTime. Motion goes through LinearMoving components on
 * the same game object, created on first use. PointUpTo aims the transform along a direction in
 * the map plane. Subclasses must supply PlayTargetAnim, and the public Action fields are hooks
 * that other code assigns.
 */
using System;
using System.Collections;
using UnityEngine;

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
	/// <summary>
	/// The view's own transform, so rotating or moving object2D moves the whole game object.
	/// </summary>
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
		// Atan2(x, y) gives the angle from +Y toward +X, negated because Unity's z rotation turns
		// counterclockwise. For direction (1, 0), Atan2 is 90°, so z is -90 and the up side turns
		// to face +X.
		object2D.rotation = Quaternion.Euler(0f, 0f, -Mathf.Atan2(direction.x, direction.y) * Mathf.Rad2Deg);
	}
	/// <summary>
	/// Abstract, so every concrete view must provide this coroutine.
	/// </summary>
	protected abstract IEnumerator PlayTargetAnim();
	[Il2CppDummyDll.AddressAttribute(RVA = "0xEF92A4", Offset = "0xEF92A4", VA = "0xEF92A4", Slot = "4")]
	protected virtual void xInit() {
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xEF92A8", Offset = "0xEF92A8", VA = "0xEF92A8", Slot = "5")]
	public virtual void Init(BuildingData data, int visualUpgradeLevel) {
		// Data is stored before xInit is called, so overrides of xInit see the new building data
		// and level.
		_data = data;
		_visualUpgradeLevel = visualUpgradeLevel;
		// Resetting to float.MaxValue undoes an earlier Deinit, which matters when a view is
		// initialised again after being deinitialised.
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
		// Only records the time. _destroyTime keeps this value until the next Init restores
		// float.MaxValue.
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
