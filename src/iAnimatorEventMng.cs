/*
 * Caches the Animator on the same object in Awake for others.
 */
using UnityEngine;

public class iAnimatorEventMng : MonoBehaviour {

    public Animator anim;

    void Awake() {
        anim = GetComponent<Animator>();
    }
}
