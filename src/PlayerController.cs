/*
 * Player car that loads its own limits and chosen colour on Start. It awards a combo when it
 * leaves a traffic body's trigger at no less speed than that car, and reports collisions with
 * objects tagged Car as a crash.
 */
using UnityEngine;

public class PlayerController : CarController {
	public Controls Ctrls;
	public void Start () {
		Ctrls = GameObject.Find("Controls").GetComponent<Controls>();
		base.Start();		
		SetMaxValue();
		SetCarColor(MyApplication.instance.gameManager.SelectCarColor);
	}
	void OnTriggerExit(Collider other){
		if(other.tag=="EnemyCarBody"){
			AiCarController _otherCar = other.transform.parent.GetComponent<AiCarController>();
			if(SpeedGet()>=_otherCar.SpeedGet()){
				Ctrls.Combo();
			}
		}
	}
	void OnCollisionEnter(Collision collision){
		if(collision.gameObject.tag=="Car"){			
			Ctrls.Hit();
		}		
   	 }
}
