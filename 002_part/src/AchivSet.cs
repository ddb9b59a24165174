using UnityEngine;

//実績情報をカードにつなげるためのスクリプト
public class AchivSet : MonoBehaviour {

	/// <summary>
	/// -1 means no achievement index has been set yet.
	/// </summary>
	public int AchievIndex=-1;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void SetIndex(int i) {
		AchievIndex=i;	
	}

	public int GetIndex() {
		return AchievIndex;	
	}
}
