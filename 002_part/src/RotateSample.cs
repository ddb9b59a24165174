/*
 * Rotates this object to 30 degrees on X and back, repeating after a 0.4-second delay.
 */
using UnityEngine;

public class RotateSample : MonoBehaviour {
	
	void Start () {
	
		iTween.RotateTo(gameObject,iTween.Hash("rotation",new Vector3(30,0,0),"easeType","easeInOutBack","loopType","pingPong","delay",.4));
	}
}
