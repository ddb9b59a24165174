/*
 * Marks this object's position in the Scene view with a 0.1-radius wire sphere.
 */
using UnityEngine;

public class DrawIconSphere : MonoBehaviour {
	
	//显示Icon位置的
	void OnDrawGizmos() {
		Gizmos.DrawWireSphere(transform.position,0.1f);
	}
}
