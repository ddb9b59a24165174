/*
 * Builds a vertically draggable achievement list from ManData.AchivArray. Start sets up the first
 * item, creates 14 more from ItemPre for indices 1 to 14, and places each 74 units below the one
 * before. An entry equal to 1 hides the item's claim button; any other value hides its "ItemGet"
 * marker. Update starts a drag when a press hits CollObj on layer 9, then each frame moves the
 * list by the pointer's world y change, keeping its local y between its starting y and ManEndPosy.
 */
using UnityEngine;

public class ManageAchItem : MonoBehaviour {

	public GameObject Itemfirst;//第一个物体
	public GameObject ItemPre;//预制体
	
	ManData MD;
	
	float ManStartPosy;
	float ManEndPosy;
	int MoveState;//运动状态，0停止，1向上运动，2向下运动
	/// <summary>
	/// Adds up the total y dragged since the press.
	/// </summary>
	float MoveAdd;
	
	
	bool bClick;//是否点下
	
	Vector3 StartPos;
	
	Vector3 LastPos;
	
	public GameObject CollObj;
	RaycastHit hitt=new RaycastHit();
	// Use this for initialization
	void Start () {
		
		// The starting local y serves as the lower scroll limit.
		ManStartPosy=this.transform.localPosition.y;
		
		GameObject go=GameObject.FindGameObjectWithTag("data");
		MD=go.GetComponent(typeof(ManData)) as ManData;
		
		//控制第一个
		int clam=MD.AchivArray[0];
		if(clam==1)
		{
			GameObject clambut=Itemfirst.transform.FindChild("ItemClamBut").gameObject;
			clambut.SetActive(false);
		}else{
			GameObject unval=Itemfirst.transform.FindChild("ItemGet").gameObject;
			unval.SetActive(false);
		}
		
		//生成后面的
		float postempy=Itemfirst.transform.localPosition.y;
		for(int i=1;i<15;++i)
		{
			GameObject go1=Instantiate(ItemPre) as GameObject;
			AchivSet ach=(AchivSet)go1.GetComponent(typeof(AchivSet));
			ach.SetIndex(i);
			//设置图片
			string natempname=MD.GetAchNameByIndex(i);
			exSprite spr =go1.GetComponent<exSprite>();
			var newid = spr.atlas.GetIndexByName(natempname);
			if (newid != spr.index)
			{
				spr.SetSprite(spr.atlas, newid);
			}
			// Item i sits 74·i below the first, so item 14 is 1036 units lower.
			postempy-=74;
			if(MD.AchivArray[i]==1)
			{
				GameObject clambut=go1.transform.FindChild("ItemClamBut").gameObject;
				clambut.SetActive(false);
			}else
			{
				GameObject unval=go1.transform.FindChild("ItemGet").gameObject;
				unval.SetActive(false);
			}
			// The parent is set before localPosition so the position is relative to this list.
			go1.transform.parent=this.transform;
			go1.transform.localPosition=new Vector3(Itemfirst.transform.localPosition.x,postempy,Itemfirst.transform.localPosition.z);
			go1.transform.localScale=new Vector3(1.0f,1.0f,1.0f);
		}
		
		// Upper scroll limit in local units.
		ManEndPosy=844.9311f;
		
		
		PlayMy p=GameObject.FindGameObjectWithTag("data").GetComponent(typeof(PlayMy)) as PlayMy;
		p.PlayAd(2);
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetMouseButtonDown(0))
		{
			Camera cm = GameObject.Find("Main Camera").GetComponent(typeof(Camera)) as Camera;
			if (cm != null) {
				Ray ray = cm.ScreenPointToRay(Input.mousePosition);
				Physics.Raycast(ray,out hitt,Mathf.Infinity,1<<9);
				if(null!=hitt.transform&&hitt.transform.gameObject==CollObj)
				{
					MoveState=0;
					MoveAdd=0;
					bClick=true;
					Debug.Log("Click="+bClick);
					// Records the pointer's world position at the press; later frames measure
					// movement from it.
					Vector3 temp=cm.ScreenToWorldPoint(Input.mousePosition);
					StartPos=new Vector3(temp.x,temp.y,temp.z);
					Debug.Log("Start Move");
					
				}
			}
		}else if(Input.GetMouseButtonUp(0))
		{
			if(bClick)
			{
				bClick=false;
				Debug.Log("Click="+bClick);
			}
		}
		
		if(bClick)
		{
			Camera cm = GameObject.Find("Main Camera").GetComponent(typeof(Camera)) as Camera;
			Vector3 worldpos=cm.ScreenToWorldPoint(Input.mousePosition);
			MoveAdd+=(worldpos.y-StartPos.y);
			
			Vector3 posm=new Vector3(0,worldpos.y-StartPos.y,0.0f);
			// StartPos advances every frame, so each frame applies only new movement: a pointer
			// moving from y 1.0 to 1.3 moves the list up 0.3.
			StartPos.Set(worldpos.x,worldpos.y,worldpos.z);
			
			if(posm.y<0.0f)//向下移动
			{
				Vector3 tp=this.transform.localPosition;
				// A move that would reach or pass a limit snaps to it and returns, skipping
				// Translate for that frame.
				if(tp.y+posm.y<=ManStartPosy)
				{
					Debug.Log("Can't Move,Lastpos="+transform.position+" Startposy="+LastPos.y);
					this.transform.localPosition=new Vector3(transform.localPosition.x,
					                                         ManStartPosy,
					                                         transform.localPosition.z);
					
					return ;
				}
			}else
			{
				Vector3 tp=this.transform.localPosition;
				if(tp.y+posm.y>=ManEndPosy)
				{
					Debug.Log("Can't Move,Lastpos="+transform.position+" Startposy="+LastPos.y);
					this.transform.localPosition=new Vector3(transform.localPosition.x,
					                                         ManEndPosy,
					                                         transform.localPosition.z);
					return;
				}
			}
			this.transform.Translate(posm);
		}
	}
}
