/*
 * Keeps a pool of traffic cars. Start creates difficulty times ten inactive AI cars from random
 * prefabs, and SetCar hands the first inactive one to InitCar. When every car is active, SetCar
 * does nothing, so spawns are dropped until a car deactivates itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyCarController : MonoBehaviour {
	public List<AiCarController> EnemyCar;
	int difficulty;
	public Transform transformTarget;
	// Use this for initialization
	void Start () {
		difficulty = MyApplication.instance.gameManager.Difficulty;
		int allCount = difficulty*10;
		int _count = MyApplication.instance.gameManager.CarCharacter.Length;
		for(int i=0;i<allCount;i++){
			int _rand = Random.Range(0,_count);
			string _carName = MyApplication.instance.gameManager.CarCharacter[_rand][0];
			GameObject _go = (GameObject)GameObject.Instantiate(Resources.Load("Prefab/"+_carName));
			GameObject _goB = _go.transform.FindChild("Body").gameObject;
			AiCarController _Car = _go.AddComponent<AiCarController>();
			_go.SetActive(false);
			// The root box collider is turned off and the Body child is tagged, so the AI forward
			// rays and the player's trigger recognise these cars by their body tag.
			_go.GetComponent<BoxCollider>().enabled = false;
			_go.name = _carName;
			_go.transform.parent = transform;
			_goB.tag = "EnemyCarBody";
			EnemyCar.Add(_Car);		
		}
	}
	public void SetCar(int line,Vector3 Pos,bool rev){		
		AiCarController _car = GetCar();
		// Nothing is spawned until transformTarget is assigned.
		if(_car!=null && transformTarget){
		_car.InitCar(line,Pos,rev,transformTarget);	}
	}	
	public AiCarController GetCar(){
		foreach(AiCarController _car in EnemyCar){
		if(!_car.gameObject.activeSelf)
			return _car;
		}
		return null;
	}
}
