/*
 * Moves this object back and forth along iTween path Path1, five seconds each way, facing along
 * the path.
 */
using UnityEngine;

public class MoveSample : MonoBehaviour {
	
	void Start () {
		Vector3[] path = iTweenPath.GetPath("Path1");
		iTween.MoveTo(gameObject, iTween.Hash("path",path,"easetype","easeInOutExpo","looptype","pingPong","time",5,"orienttopath",true,"lookahead",0.1));
	}
}
