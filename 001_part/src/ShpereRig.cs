/*
 * Handles the sphere's collisions and goal triggers and reports outcomes to ShootCreate. The
 * GOALplayer trigger calls PlayerWin; the GOALai trigger calls PlayerFail.
 */
using UnityEngine;

public class ShpereRig : MonoBehaviour 
{
	public  ShootCreate sc;
	public GameObject PlayerObj;
	bool bCollider;
	
	ManData MD;
	// Use this for initialization
	void Start () 
	{
		bCollider = false;
		
		GameObject go = GameObject.FindGameObjectWithTag("data");   
		MD = (ManData)go.GetComponent(typeof(ManData));
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(bCollider)
		{
			// Once armed, a stop counts as a fail unless a ray along the velocity hits GOALplayer
			// while speed is under 0.2.
			bool bgoal = true;
			
			RaycastHit hit;
			if(Physics.Raycast(transform.position, rigidbody.velocity, out hit)&& null != hit.transform)
			{
				if(hit.transform.gameObject.name == "GOALplayer")
				{
					bgoal = false;
				}
			}
			
			if(bgoal)
			{
				if(rigidbody.velocity.magnitude < 0.2f)
				{
					sc.PlayerFail();
				}
			}
		}
	}
	
	public void SetCollider(bool bData)
	{
		bCollider = bData;
	}
	
	void Checkvelocity()
	{
		bCollider = true;
		sc.DispearPlayer();
	}
	void OnCollisionEnter(Collision collision) 
	{
		if(collision.collider.gameObject.name == "PlayerShoot")
		{
			// Arms the stop check 0.3 s after the player's hit, so the sphere has time to gain
			// speed.
			Invoke("Checkvelocity",0.3f);
			sc.SphereGlow(gameObject);
			ContactPoint contact = collision.contacts[0];
			sc.CreatePar(contact.point);
			MD.PlaySource("hit_ball",false,1);
		}
		else if(collision.collider.gameObject.name == "Cube")
		{
			ContactPoint contact = collision.contacts[0];
			sc.BorderGlow(contact.point);
			sc.SphereGlow(gameObject);
			sc.CreatePar(contact.point);
			//play hit border music
			if(GameObject.FindGameObjectsWithTag("hitcount").Length < 5)
			{
				MD.PlaySource("hitsd",false,1);
			}
		}
		
	}
	
	void OnTriggerEnter(Collider other) 
	{
		if((other.gameObject.name == "GOALai"))
		{
			sc.PlayInHole();
			sc.PlayerFail();
		}
		else if((other.gameObject.name == "GOALplayer"))
		{
			sc.PlayInHole();
			sc.PlayerWin();
		}
	}
}
