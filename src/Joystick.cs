/*
 * Turns player input into CarController commands each frame. W and S set throttle and brake, and
 * A/D or the arrow keys set steering. With tilt enabled, the accelerometer reading, measured
 * against the reading at reset, then sets steering every frame.
 */
using UnityEngine;

public class Joystick : MonoBehaviour {
	public CarController Car;
	Vector3 accPosDelta;
	bool acc,gaz;
	void Start () {		
	}
	public void Init(CarController tCar){
		Car = tCar;
		ResetControll();
	}
	// Update is called once per frame
	void Update () {
		MyKayboard();
		if(acc){MyAcceleration();}
	}
	void MyAcceleration(){
		Vector3 accPos = Input.acceleration-accPosDelta;	
		// A dead zone of 0.1 keeps small tilts at zero. Past it, steering is twice the tilt, so
		// 0.3 gives 0.6.
		if(Mathf.Abs(accPos.x)>0.1F){
			Car.DragSideAccSet(accPos.x*2);	
		}else{
			Car.DragSideAccSet(0);
		}	
	}
	void MyKayboard () {
		if(Input.GetKeyDown(KeyCode.S)){
			Car.DragAccSet(-1);
		}
		if(Input.GetKeyDown(KeyCode.W)){
			Car.DragAccSet(1);
		}
		if(Input.GetKeyUp(KeyCode.W) || Input.GetKeyUp(KeyCode.S)){
			DragAccSet(0);
		}	
		if(Input.GetKeyDown(KeyCode.A) || Input.GetKeyDown(KeyCode.LeftArrow)){
			Car.DragSideAccSet(-1);
		}
		if(Input.GetKeyDown(KeyCode.D) || Input.GetKeyDown(KeyCode.RightArrow)){
			Car.DragSideAccSet(1);
		}
		if(Input.GetKeyUp(KeyCode.A) || Input.GetKeyUp(KeyCode.LeftArrow) ||Input.GetKeyUp(KeyCode.D)|| Input.GetKeyUp(KeyCode.RightArrow)){
			Car.DragSideAccSet(0);
		}	
	}
	public void DragAccSet(int t){
		// With auto-gas on, releasing the pedal keys keeps full throttle instead of coasting.
		if(gaz && t==0){Car.DragAccSet(1);}
		else{Car.DragAccSet(t);}
	}
	public void DragSideAccSet(int t){
		Car.DragSideAccSet(t);
	}
	public void ResetControll(){
		acc = MyApplication.instance.gameManager.EffectValueGet("MyAcceleration");
		gaz = MyApplication.instance.gameManager.EffectValueGet("MyAutoGaz");
		// Stores the current reading as the neutral tilt.
		if(acc){accPosDelta = Input.acceleration;}
		DragAccSet(0);
		DragSideAccSet(0);
	}
}
