/*
 * Sends astronaut views from this refiller building to a target and back, and keeps the animator's
 * "opened" bool true while any astronaut is leaving or landing. RequestRefill hands the target's
 * position to TryToStartAnimation, which spawns an astronaut through CreateAstronaut and drives
 * its LinearMoving out and back; DestroyAstronaut ends each trip. The leavingShips and
 * landingShips counters are the shared state, and each change to them goes through
 * UpdateShipLanding so the gates follow them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RefillerBuildingView: BuildingView {
	
	
	
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x68")]
	public FlyingObjectView astronautViewPrefab;
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x70")]
	public Animator animator;
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x78")]
	private Coroutine _animateRoutine;
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x0")]
	private static readonly int _openedHash;
	/// <summary>
	/// Astronauts still in flight; the list is created on first use, so it is null before any
	/// refill.
	/// </summary>
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x80")]
	private List<FlyingObjectView> _astronauts;
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x88")]
	private int leavingShips;
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x8C")]
	private int landingShips;
	/// <summary>
	/// Destroys the astronauts still flying before the base pass runs; a null list is iterated as
	/// an empty one.
	/// </summary>
	[Il2CppDummyDll.AddressAttribute(RVA = "0xE9F55C", Offset = "0xE9F55C", VA = "0xE9F55C", Slot = "10")]
	public override void DeinitSecondPass() {
		foreach (FlyingObjectView astronaut in _astronauts ?? new List<FlyingObjectView>())
			Destroy(astronaut.gameObject);
		_astronauts?.Clear();
		base.DeinitSecondPass();
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xE9F714", Offset = "0xE9F714", VA = "0xE9F714")]
	public bool RequestRefill(Transform target) {
		// A null target gives false without spawning anything.
		return target != null && TryToStartAnimation(target.position);
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xE9F7C0", Offset = "0xE9F7C0", VA = "0xE9F7C0")]
	protected bool TryToStartAnimation(Vector3 targetPos) {
		// An astronaut flies from the refiller to the building it refills, and back.
		FlyingObjectView astronaut = CreateAstronaut();
		bool result = astronaut != null;
		// Without a prefab nothing spawns and the counters stay untouched, so the gates do not
		// open.
		if (!result)
			return result;
		// The target as a world-space offset from the refiller; because the astronaut is parented
		// to the refiller, it serves as the astronaut's local end point, with Vector3.zero as the
		// refiller itself.
		Vector3 there = targetPos - transform.position;
		// Pre-increment passes the new count, so the first astronaut turns leaving 0 into 1 and
		// opens the gates.
		UpdateShipLanding(++leavingShips, landingShips);
		astronaut.linearMoving.Init(Vector3.zero, there, 3.5f, LinearEaseTypes.EaseInOutSine, () => {
			// On arrival the astronaut moves from leaving to landing in one call, so the gates
			// stay open through the turn: one trip runs leaving 0 to 1, then leaving 1 to 0 with
			// landing 0 to 1, then landing 1 to 0 in DestroyAstronaut.
			UpdateShipLanding(--leavingShips, ++landingShips);
			astronaut.linearMoving.Init(there, Vector3.zero, 3.5f, LinearEaseTypes.EaseInOutSine, () => DestroyAstronaut(astronaut));
		});
		return result;
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xE9F91C", Offset = "0xE9F91C", VA = "0xE9F91C")]
	private FlyingObjectView CreateAstronaut() {
		if (astronautViewPrefab == null)
			return null;
		// Parenting to the refiller makes the astronaut's local zero the refiller's position; Init
		// gets this building's data and visual upgrade level.
		FlyingObjectView astronaut = Instantiate(astronautViewPrefab, transform);
		astronaut.Init(_data, VisualUpgradeLevel);
		_astronauts ??= new List<FlyingObjectView>();
		_astronauts.Add(astronaut);
		return astronaut;
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xE9FAAC", Offset = "0xE9FAAC", VA = "0xE9FAAC")]
	private void DestroyAstronaut(FlyingObjectView obj) {
		// The gates shut only when both counters reach 0, so overlapping trips keep them open
		// until the last astronaut returns.
		UpdateShipLanding(leavingShips, --landingShips);
		_astronauts.Remove(obj);
		Destroy(obj.gameObject);
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xE9FC18", Offset = "0xE9FC18", VA = "0xE9FC18")]
	private void UpdateShipLanding(int leaving, int landing) {
		// With no animator the counters still change but nothing is shown.
		if (animator != null)
			animator.SetBool(_openedHash, IsGatesOpened(leaving, landing));
	}
	[Il2CppDummyDll.AddressAttribute(RVA = "0xE9FCEC", Offset = "0xE9FCEC", VA = "0xE9FCEC")]
	private bool IsGatesOpened(int leaving, int landing) {
		return leaving > 0 || landing > 0;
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
		// The "opened" parameter's hash, computed once and shared by every instance.
		_openedHash = Animator.StringToHash("opened");
	}
}
