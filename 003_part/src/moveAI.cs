/*
 * Drives the AI paddle while CreateGame's GameState is 0. Each frame it tracks whichever of Sphere
 * and Sphere2 is nearer and eases toward a target with Lerp, at a rate set from the difficulty the
 * menu saved. It hits the ball through a short raycast. Outside state 0 it is parked at a fixed
 * position.
 */
using UnityEngine;

public class moveAI : MonoBehaviour
{
	
	public GameObject other;
	public float dist;
	public float speed;
	public CreateGame gamedata;
	public GameObject other2;
	public GameObject other1;

	void Start ()
	{
	GameObject MainCam = GameObject.Find("Main Camera");
    gamedata = (CreateGame)MainCam.GetComponent(typeof(CreateGame));
    other = GameObject.Find("Sphere");
	other2 = GameObject.Find("Sphere2");
	other1 = other;
	// A higher difficulty gives a larger Lerp factor; at 60 fps, hard covers 4/60, about 6.7%, of
	// the remaining distance per frame.
	if(PlayerPrefs.GetString("difficult") == "easy")
	speed = 1.75f;
	if(PlayerPrefs.GetString("difficult") == "medium")
	speed = 3;
	if(PlayerPrefs.GetString("difficult") == "hard")
	speed = 4;
	
	}
	
	
	void Update ()
	{
		if(gamedata.GameState ==0)
		{
			
			float dist1 =Vector3.Distance(other1.transform.position, transform.position);
			float dist2 =Vector3.Distance(other2.transform.position, transform.position);
			
			if(dist1<dist2)
				other = other1;
			else
				other = other2;
			
			
			// If the ball is far, the paddle stays on z=4.753047 and follows the ball's x scaled
			// by 0.7819729/1.87. If the ball is nearer, up to z=4.687748, it chases the ball
			// directly. Beyond that it returns to a fixed point.
			if(other.transform.position.z < 2.501352f)
			{
				Vector3 target = new Vector3(0.7197867f+other.transform.position.x*0.7819729f/1.87f, transform.position.y, 4.753047f);

				transform.position = Vector3.Lerp(transform.position,target , speed *Time.deltaTime);
			}
			else
			{
				if(other.transform.position.z<=4.687748f)
				{
				Vector3 target = new Vector3(other.transform.position.x, transform.position.y, other.transform.position.z);

				transform.position = Vector3.Lerp(transform.position,target , speed *Time.deltaTime);
				}
				else
				{
				Vector3 target = new Vector3(1.20173f, transform.position.y, 4.687748f);

				transform.position = Vector3.Lerp(transform.position,target , speed *Time.deltaTime);
				}
				
			}
		
			// Reach grows with ball speed; e.g. a ball moving 6 units/s on the near side gives
			// 0.175+0.1=0.275.
			if(other.transform.position.z <= 2.622087f)
			dist = 0.175f+other.rigidbody.velocity.magnitude/60;
			else
			dist = 0.35f+other.rigidbody.velocity.magnitude/60;
			
	
			// The direction from the paddle to the ball is flattened in y and left unnormalized,
			// so the impulse below grows with the distance.
			Vector3 fwd = new Vector3((transform.position.x-other.transform.position.x)*(-1),0,(transform.position.z-other.transform.position.z)*(-1));
			RaycastHit hit = new RaycastHit();
		
			if (Physics.Raycast(transform.position, fwd, out hit, dist))
			{
		
				if(hit.collider.gameObject.name =="Sphere" || hit.collider.gameObject.name =="Sphere2")
				{
					gamedata.CreatePar(hit.point);
					gamedata.AiGlow();
				other.rigidbody.AddForce(fwd*(other.rigidbody.velocity.magnitude+(speed+10)),ForceMode.Impulse);
				rigidbody.velocity = Vector3.zero;
				}
			}
	
		}
		else
		{
			transform.position = new Vector3(1.20173f ,-0.6114149f, 4.753047f);
		}
		
	}

}
