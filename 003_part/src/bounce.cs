/*
 * When an object named Sphere hits this one, each contact pushes it back along the contact normal
 * with an impulse equal to its current speed.
 */
using UnityEngine;

public class bounce : MonoBehaviour
{
	public GameObject other;
	
	void Start ()
	{
     other=GameObject.Find("Sphere");
	}
	
	
	void Update ()
	{
	
	}
	
	void OnCollisionEnter(Collision collision)
	{
		if(collision.collider.gameObject.name == "Sphere")  
		{
		foreach (ContactPoint contact in collision.contacts)
		{
			contact.otherCollider.rigidbody.AddForce(-1*contact.normal*(contact.otherCollider.rigidbody.velocity.magnitude),ForceMode.Impulse);
		}
		}
	}
}
