/*
 * Drags this object after the pointer on the x/z plane while CreateGame.GameState is 0, clamped to
 * a rectangle, and on touching "Sphere" or "Sphere2" triggers CreateGame effects and pushes the
 * ball away. Once GameState leaves 0 it jumps to a fixed position, and bresetpos stops that jump
 * from repeating until play resumes.
 */
using UnityEngine;

public class movePlayerMy : MonoBehaviour
{

	float dist;
	CreateGame gamedata;
	GameObject cmobj;
	GameObject Sphere1;
	GameObject Sphere2;
	/// <summary>
	/// Only x and z are ever written, so the tracked position keeps y at 0.
	/// </summary>
	Vector3 resetpos = Vector3.zero;
	ManData MD;
	bool bresetpos;
	bool bDown;

	void Start()
	{
		GameObject go = GameObject.FindGameObjectWithTag("data");
		MD = (ManData)go.GetComponent(typeof(ManData));
		
		cmobj = GameObject.Find ("Main Camera");
		gamedata = (CreateGame)cmobj.GetComponent (typeof(CreateGame));

		Sphere1 = GameObject.Find ("Sphere");
		Sphere2 = GameObject.Find ("Sphere2");
		bresetpos = false;
		bDown = false;
	}
	

	void Update ()
	{ 
		float x, z;
	
		if( gamedata.GameState == 0 && Input.touchCount > 0 ) 
		{			
			bresetpos = false;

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
			 
		}else if( gamedata.GameState != 0 && bresetpos == false ) 		
		{
			transform.position = new Vector3( 1.20173f, -0.6114149f, 0.06867553f );				
			bresetpos = true;
		}
		
	}

	void  OnCollisionEnter ( Collision collision  ) {		 
	
		if( gamedata.GameState == 0 && ( collision.gameObject.name == "Sphere" ||  collision.gameObject.name == "Sphere2") ) 
		{
			ContactPoint contact = collision.contacts[0];
			
			gamedata.CreatePar( contact.point );
			gamedata.PlayerGlow();
	
			float inputX = 10 * Input.GetAxis("Mouse X");
			float inputY = 10 * Input.GetAxis("Mouse Y");
			
			// Mouse deltas of 1.2 and 0.9 become 12 and 9, giving a force of 15, which is the cap.
			float force = Mathf.Sqrt( inputX*inputX + inputY*inputY );
			if( force > 15.0f ) force = 15.0f; 
			
			// The impulse points against the contact normal, sized as the ball's speed plus 14
			// plus force.
			collision.gameObject.rigidbody.AddForce(  -contact.normal * (collision.gameObject.rigidbody.velocity.magnitude + 14.0f + force ), ForceMode.Impulse  );
		}
	}
	

}
