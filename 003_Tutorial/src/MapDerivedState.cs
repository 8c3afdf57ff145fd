/*
 * A game state over a StateUI type T whose entry and exit run only the GameState base steps;
 * SetTutorialArrow's body is empty.
 */
using UnityEngine;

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
