/*
 * A flying-object view for the office ship that holds a list of sprites. It overrides the base
 * view's init hook and its start, target and landing animation coroutines; xInit and the
 * constructor have empty bodies here.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OfficeShipFlyingView: FlyingObjectView {
	
	
	
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0xB8")]
	public List<Sprite> sprites;
	[Il2CppDummyDll.AddressAttribute(RVA = "0x717CB0", Offset = "0x717CB0", VA = "0x717CB0", Slot = "4")]
	protected override void xInit() {
	}
	/// <summary>
	/// Each of the three animation overrides returns null instead of an iterator, whatever position
	/// it is given.
	/// </summary>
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
