using UnityEngine;

/// <summary>
/// No behaviour of its own.
/// </summary>
public class ShootGui : MonoBehaviour 
{

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
