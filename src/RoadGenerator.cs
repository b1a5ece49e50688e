/*
 * Treats the Roads list as a ring. Each RoadMove moves the oldest segment to one spacing beyond
 * the newest and spawns difficulty traffic cars near it. The spacing comes from the first two
 * segments, so the list needs at least two, in order.
 */
using UnityEngine;
using System.Collections.Generic;

public class RoadGenerator : MonoBehaviour {
	public EnemyCarController CarCtrl;
	public GameObject goRoad;
	public int itemCount,itemFirst,itemLast;
	public float deltaZ;
	public float RoadLenght = 100;//длина зоны
	public List <Transform>Roads;
	public int difficulty = 1;
	int line;
	void Start () {		
		difficulty = MyApplication.instance.gameManager.Difficulty;
		itemCount = Roads.Count;
		itemFirst = 0;
		itemLast = itemCount - 1;
		deltaZ = Roads[1].position.z-Roads[0].position.z;
	}
	public void RoadMove(){
		Vector3 pos = Roads[itemLast].position;
		pos.z+=deltaZ;
		Roads[itemFirst].position = pos;
		// With four segments, first 0 and last 3 become 1 and 0 after a move.
		itemFirst = (itemFirst+1)%itemCount;
		itemLast = (itemLast+1)%itemCount;
		for(int i=0;i<difficulty;i++){
			SetCar(pos);
		}
	}
	void SetCar (Vector3 newPos) {
		Vector3 _pos = newPos;_pos.y=0;
		_pos.z+=Random.Range(-deltaZ/2,deltaZ/2);
		// Lanes cycle 0, 1, 2, 3 across calls, and in game type 2 lanes 0 and 1 get reversed cars.
		line = (line+1)%4;		
		switch(line){ 
		case 0:						
			_pos.x = -7;
			break;
		case 1:
			_pos.x = -2.35f;
			break;
		case 2:
			_pos.x = 2.35f;
			break;
		case 3:
			_pos.x = 7.1f;
			break;
		}
		if(MyApplication.instance.gameManager.GameType == 2 && line<2){CarCtrl.SetCar(line,_pos,true);}
		else{CarCtrl.SetCar(line,_pos,false);}
	}
}
