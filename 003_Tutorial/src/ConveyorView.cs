/*
 * Shows one conveyor tile. Init turns the tile to one of four quarter turns and shifts its sprite
 * by OFFSET_10PX in the matching direction. The animator's starting flag runs or stops the belt.
 * AnimateDestroy stops the belt and destroys the object after StopTime seconds.
 */
using UnityEngine;

public class ConveyorView : MonoBehaviour
{
	public SpriteRenderer sprite;

	public Animator animator;

	private const float OFFSET_10PX = 0.010416667f;
		
	public const float StartTime = 2.3f;
	public const float StopTime = 3.3f;
	
	public static readonly Vector3[] offsets = {
		new Vector3(-OFFSET_10PX, 0, 0), new Vector3(0, -OFFSET_10PX, 0),
		new Vector3(OFFSET_10PX, 0, 0), new Vector3(0, OFFSET_10PX, 0),
	};
	
	public static readonly float[] rotations = {
		0, 90, 180, 270
	};

	[System.NonSerialized]
	public GameEntity entity;

	/// <summary>
	/// rotation must be 0 to 3, since it indexes both tables: 1 shifts the sprite down and turns
	/// the tile 90 degrees.
	/// </summary>
	public void Init(GameEntity entity, int rotation)
	{
		this.entity = entity;
		sprite.transform.localPosition = offsets[rotation];
		transform.localRotation = Quaternion.Euler(0, 0, rotations[rotation]);
	}

	public void Deinit()
	{
		this.entity = null;
	}

	public void StartAnim()
	{
		animator.enabled = true;
		animator.SetBool("starting", true);
	}
	
	public void StopAnim()
	{
		animator.enabled = true;
		animator.SetBool("starting", false);
	}
	
	public void AnimateDestroy()
	{
		StopAnim();
		// The delay gives the stop animation StopTime seconds to play before the object goes.
		Destroy(gameObject, StopTime);
	}
}
