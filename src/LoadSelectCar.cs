/*
 * Spawns the selected player car from its prefab and adds a PlayerController. It wires the car
 * into the joystick, the camera and the traffic pool as their target, tags its body MyCar for road
 * and AI checks, then starts the countdown. MoveCam and Joystick must sit on this same object.
 */
using UnityEngine;

public class LoadSelectCar : MonoBehaviour {
	public GameObject StartText;
	public EnemyCarController CarCtrl;
	MoveCam Cam;
	Joystick Joy;
	void Start () {
		Cam = GetComponent<MoveCam>();
		Joy = Cam.GetComponent<Joystick>();
		GameObject _go = (GameObject)GameObject.Instantiate(Resources.Load("Prefab/"+MyApplication.instance.gameManager.SelectCarStr));
		PlayerController _Car = _go.AddComponent<PlayerController>();
		_go.name = MyApplication.instance.gameManager.SelectCarStr;
		Joy.Car = _Car;
		Cam.Init(_Car);
		CarCtrl.transformTarget = _go.transform;
		_go.transform.FindChild("Body").tag ="MyCar";
		StartText.SetActive(true);		
	}
}
