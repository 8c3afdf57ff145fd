/*
 * Concrete flying view with an asteroidWaitingTime setting. It overrides the xInit hook that
 * FOView.Init calls last, and it adds its own virtual xxInit hook. It also offers a public virtual
 * TryToStartAnim coroutine taking start and end points, which subclasses can override.
 */
using System.Collections;
using UnityEngine;

public class FlyingObjectView: FOView {
	
	
	
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0xB4")]
	public int asteroidWaitingTime;
	/// <summary>
	/// Runs as the last step of FOView.Init, after _data and _visualUpgradeLevel are set.
	/// </summary>
	[Il2CppDummyDll.AddressAttribute(RVA = "0xEFC8C4", Offset = "0xEFC8C4", VA = "0xEFC8C4", Slot = "4")]
	protected override void xInit() {
	}
	/// <summary>
	/// A further virtual hook that classes deriving from this one can override.
	/// </summary>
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
	/// <summary>
	/// As a MonoBehaviour, instances come from AddComponent or instantiation rather than from
	/// calling new.
	/// </summary>
	[Il2CppDummyDll.AddressAttribute(RVA = "0xEFCB3C", Offset = "0xEFCB3C", VA = "0xEFCB3C")]
	public FlyingObjectView() {
	}
	
}
