/*
 * Caps this rigidbody's speed and clamps its x and z position to fixed bounds, but only while the
 * GameState read from the Main Camera's CreateGame is 0. Every collision spawns particles and glow
 * effects through CreateGame, and a hit on Sphere or Sphere2 gives that sphere an extra push.
 * Entering a goal trigger sets AiP or PlayerP and reports the hole to CreateGame.
 */
using UnityEngine;

public class maxRigidBodyVelocity : MonoBehaviour
{
	
	/// <summary>
	/// Set when this object enters GOALai; singlePlayerMenager reads it on the Sphere, adds a point
	/// and clears it.
	/// </summary>
	public bool AiP;
	public bool PlayerP;

		public CreateGame gamedata;
	public object Particl;
	public int type;
	
    void Start ()
    {
		rigidbody.velocity=new Vector3(0,0,0);
	GameObject MainCam = GameObject.Find("Main Camera");
    gamedata = (CreateGame)MainCam.GetComponent(typeof(CreateGame));
    }
	
    void Update ()
    {
	if(gamedata.GameState == 0)
	{
		float MaxVelocity = 9.5f;
        if(rigidbody.velocity.magnitude > MaxVelocity) 
        {
            // Keeps the direction and scales the length to exactly 9.5; e.g. a velocity of
            // (12,0,5), magnitude 13, becomes about (8.77,0,3.65).
            rigidbody.velocity = rigidbody.velocity.normalized * MaxVelocity;
        }
		if(transform.position.z < -0.4789305f)
		{
		transform.position = new Vector3(transform.position.x,transform.position.y,-0.4789305f);
		 
		}
		
		if(transform.position.z > 5.379177f)
		{
		transform.position = new Vector3(transform.position.x,transform.position.y,5.379177f);

		}
		if(transform.position.x < -0.4959006f)
		{
		transform.position = new Vector3(-0.4959006f,transform.position.y,transform.position.z);

		}
		
		if(transform.position.x > 2.936017f)
		{
		transform.position = new Vector3(2.936017f,transform.position.y,transform.position.z);

		}
	}
    }
	void OnCollisionEnter(Collision collision)
	{
		 Vector3 point = collision.contacts[0].point;
		gamedata.CreatePar(point);
		gamedata.BorderGlow(point);
		gamedata.SphereGlow(gameObject,collision.gameObject.name);
		 if(collision.gameObject.name =="Sphere" ||collision.gameObject.name =="Sphere2")
		{
			ContactPoint contact = collision.contacts[0];
			collision.gameObject.rigidbody.AddForce(-contact.normal*(collision.gameObject.rigidbody.velocity.magnitude+5),ForceMode.Impulse);
		}
	}
	void OnTriggerEnter(Collider other)
	{
		if(gamedata.GameState ==0)
		{
		if( other.collider.gameObject.name =="GOALai")
		{ AiP = true; gamedata.IntoHole(type,false); }
		if(other.collider.gameObject.name =="GOALplayer")
		{ PlayerP = true; gamedata.IntoHole(type,true); }
		}
	}
}
