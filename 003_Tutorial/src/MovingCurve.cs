/*
 * A curve held as a list of 3D checkpoints and a stored length, with members for its length, a 2D
 * point at a position along it, and gizmo drawing in a given colour.
 */
using System.Collections.Generic;
using UnityEngine;

public class MovingCurve {
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x10")]
	private List<Vector3> _checkpoints;
	[Il2CppDummyDll.FieldOffsetAttribute(Offset = "0x18")]
	private float _length;
	/// <summary>
	/// As written, Length returns 0, and Interpolate and GetDir return the zero vector for any
	/// input.
	/// </summary>
	public float Length {
		[Il2CppDummyDll.AddressAttribute(RVA = "0x7145E8", Offset = "0x7145E8", VA = "0x7145E8")]
		get {
			return 0f;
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
