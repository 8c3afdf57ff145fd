/*
 * Switches its own GameObject off when OnAnimationEnded is called.
 */
using UnityEngine;

public class FxMoneyScript : MonoBehaviour
{
    [SerializeField] private Animator animator;
	
	public void StartAnimation() {
	}
    public void OnAnimationEnded()
	{
		this.gameObject.SetActive(false);
	}
}
