using UnityEngine;

/**
 * Class to represent a single trail section for simple tron trail mesh
 * creation.
 */
class TronTrailSection {
	public Vector3 point;
	public Vector3 upDir;
	/*The time when this point was last updated*/
	public float time;
	
	public TronTrailSection ()
	{			
	}
	
	public TronTrailSection (Vector3 p, float t)
	{
		point = p;
		time = t;
	}
};
