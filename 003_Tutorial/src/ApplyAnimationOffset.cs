/*
 * On Start, begins this object's Animator playback at a random normalized time between 0 and 1.
 */
using UnityEngine;

public class ApplyAnimationOffset : MonoBehaviour {
    private void Start() {
        var percentage = Random.Range(0f, 1f);
        var anim = GetComponent<Animator>();
        anim.Play(0, -1,  percentage);
    }

    private void Update() {

    }
}
