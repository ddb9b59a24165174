/*
 * Moves the player paddle with the mouse while CreateGame's GameState is 0. It projects the cursor
 * through the Main Camera onto x and z and clamps both to fixed bounds; in any other state the
 * paddle is parked at a fixed spot. Each frame ColliderSphere runs for both spheres and hits any
 * sphere that is within reach.
 */
using UnityEngine;

public class movePlayer : MonoBehaviour {

		public float dist;
	public CreateGame gamedata;
	public GameObject cmobj;
	public GameObject Sphere1;
	public GameObject Sphere2;
    void Start ()
        {
	cmobj = GameObject.Find("Main Camera");
    gamedata = (CreateGame)cmobj.GetComponent(typeof(CreateGame));
    Sphere1 = GameObject.Find("Sphere");
	Sphere2 = GameObject.Find("Sphere2");
        }
	/// <summary>
	/// Casts a ray from the paddle toward the given sphere. A hit on either sphere spawns
	/// particles, triggers the player glow and adds an impulse along the unnormalized direction, so
	/// a farther sphere within reach gets a larger push.
	/// </summary>
	public void ColliderSphere(GameObject other)
	{
		Vector3 fwd = new Vector3((transform.position.x-other.transform.position.x)*(-1),0,(transform.position.z-other.transform.position.z)*(-1));
		
		// Moving the mouse upward lengthens the reach; e.g. Mouse Y of 0.8 with a still ball gives
		// 0.35+0.1=0.45.
		if(Input.GetAxis("Mouse Y")<=0)
		dist = 0.175f+other.rigidbody.velocity.magnitude/80;
		else
		dist = 0.35f+Input.GetAxis("Mouse Y")/8+other.rigidbody.velocity.magnitude/80;
		
		RaycastHit hit = new RaycastHit();
		Debug.DrawRay(transform.position, fwd, Color.green);
		if (Physics.Raycast(transform.position, fwd, out hit, dist))
		{
		
			if(hit.collider.gameObject.name =="Sphere" || hit.collider.gameObject.name =="Sphere2")
			{
				gamedata.CreatePar(hit.point);
				gamedata.PlayerGlow();
				other.rigidbody.AddForce(fwd*(other.rigidbody.velocity.magnitude+14),ForceMode.Impulse);
			}
		}
	
	}
    void Update ()
    {
	  if(gamedata.GameState ==0)
		{
			ColliderSphere(Sphere1);
			ColliderSphere(Sphere2);
			Screen.showCursor = true;
     
			Vector3 TransformPosition = cmobj.camera.ScreenToWorldPoint(Input.mousePosition);
			Vector3 pos = transform.position;
			pos.x = TransformPosition.x;
			transform.position = pos;
			pos = transform.position;
			pos.z = TransformPosition.z+0.28f;
			transform.position = pos;
			if(transform.position.x > 2.38799f)
	        {
			   pos = transform.position;
			   pos.x = 2.38799f;
			   transform.position = pos;
	        }else
			{
				if(transform.position.x < 0.04811954f)
				{
					pos = transform.position;
					pos.x = 0.04811954f;
					transform.position = pos;
				}
				
			}
			
			if(transform.position.z > 2.016754f)
	        {
			   pos = transform.position;
			   pos.z = 2.016754f;
			   transform.position = pos;
	        }else
			{
				if(transform.position.z < 0.1557412f)
				{
					pos = transform.position;
					pos.z = 0.1557412f;
					transform.position = pos;
				}
				
			}
		}
		else
		{
			transform.position = new Vector3(1.20173f ,-0.6114149f, 0.06867553f);
		}
		
	}

}
