/*
 * Registers the WeaponTrail a with this object's AnimationController at Start.
 */
using UnityEngine;

public class Test : MonoBehaviour {
	public WeaponTrail a;
	protected AnimationController animationController;
	// Use this for initialization
	void Start () {
		animationController = base.GetComponent<AnimationController>();
		animationController.AddTrail(a);
	}
}
