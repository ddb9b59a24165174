/*
 * Drags this object after the pointer on the x/z plane, clamped to a rectangle, while sc.GameState
 * is 0, and pushes "SphereShoot" away on contact with an impulse of the ball's speed plus 10 plus
 * a mouse-speed term capped at 8.
 */
using UnityEngine;

public class movePlayerShoot : MonoBehaviour {
	
	GameObject cmobj;
	Vector3 resetpos = Vector3.zero;
	
	/// <summary>
	/// Start does not look this up, so it must be set before Update runs.
	/// </summary>
	public ShootCreate 	sc;
	
	void Start (){
		cmobj = GameObject.Find ("Main Camera");
	}
		
	void Update () {
		float  z, x;
		if( sc.GameState == 0 && Input.touchCount > 0 ) 
		{
			Screen.showCursor = true;
			Vector3 pos = cmobj.camera.ScreenToWorldPoint(Input.mousePosition );
			
			x = pos.x;
			z = pos.z + 0.28f;
			
			if( x > 2.38799f )
				x = 2.38799f;
			else if( x < 0.04811954f )
				x = 0.04811954f;
			
			if( z > 2.116754f	 )
				z = 2.116754f;
			else if( z < 0.1557412f )
				z = 0.1557412f;
			
			resetpos.x = x;
			resetpos.z = z;
			
			transform.position =  resetpos;				
		}		
	}

	void  OnCollisionEnter ( Collision collision  ) {		 
		if(  collision.gameObject.name == "SphereShoot") 
		{
	
			float inputX = 10 * Input.GetAxis("Mouse X");
			float inputY = 10 * Input.GetAxis("Mouse Y");
			
			float force = Mathf.Sqrt( inputX*inputX + inputY*inputY );
			if( force > 8.0f ) force = 8.0f; 
			
			ContactPoint contact = collision.contacts[0];
			// For example, a ball speed of 2 with the capped force of 8 gives an impulse of 20.
			collision.gameObject.rigidbody.AddForce(  -contact.normal * (collision.gameObject.rigidbody.velocity.magnitude + 10.0f + force ), ForceMode.Impulse  );
			
		}
	}
	
	
}
