/*
 * Randomises roadside trees and stones on start and whenever the player's car enters this
 * segment's trigger, then asks the parent RoadGenerator to recycle a segment. Each object keeps
 * its side of the road, taken from the sign of its current x.
 */
using UnityEngine;

public class RoadPart : MonoBehaviour {
	public Transform Trees,Stones;
	int treeCount,stoneCount;
	void Start () {
		stoneCount = Stones.childCount;
		treeCount = Trees.childCount;		
		TransformRoad();
	}
	void OnTriggerEnter(Collider other){		
		RoadGenerator _roadG = transform.parent.GetComponent<RoadGenerator>();
		if(other.tag == "MyCar"){			
			TransformRoad();
			_roadG.RoadMove();	
		}
	}
	void TransformRoad(){
		for(int i=0;i<treeCount;i++){
			Transform _T = Trees.GetChild(i);
			Transform _Tm = _T.GetChild(0);
			_Tm.localScale = Vector3.one * Random.Range(0.5f,1);
			Vector3 _pos = _T.localPosition;
			// Trees land near -13 or 23.5, give or take 2, and keep their z.
			if(_pos.x<0){_pos.x = -13+Random.Range(-2f,2f);}else{_pos.x = 23.5f+Random.Range(-2f,2f);}
			_T.localPosition = _pos;
		}
		for(int i=0;i<stoneCount;i++){
			Transform _S = Stones.GetChild(i);
			Transform _Sm = _S.GetChild(0);
			_Sm.localScale = Vector3.one * Random.Range(0.5f,1);
			Vector3 _pos = _S.localPosition;
			if(_pos.x<0){_pos.x = Random.Range(-14f,-22f);}else{_pos.x = Random.Range(14f,22f);}
			// Stones also get a new local z between -85 and 3.
			_pos.z = Random.Range(-85f,3f);
			_S.localPosition = _pos;
		}
	}
}
