/*
 * TextFx is an AnimationCallback that holds an array of TextMeshPro text components. Its Init
 * receives the callback's argument array.
 */
using TMPro;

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
