/*
 * ShipFlyingObjectView is a FlyingObjectView for a ship. It overrides the base class's xxInit hook
 * and the three coroutines for the flight's phases: the start, which receives the position it
 * starts from; the arrival at the target; and the landing, which also receives its starting
 * position.
 */
using System.Collections;
using UnityEngine;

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
