/*
 * Shared car physics. Each physics step, CarMove turns the current acceleration settings into a
 * rigidbody velocity, and CarRotation tilts the body child to match. Other classes steer through
 * DragAccSet and DragSideAccSet, whose inputs are scaled by per-car limits from SetMaxValue or
 * SetMaxValueAi. For reversed cars, velocity is negated before and after the update so the math
 * works in the car's forward frame.
 */
using UnityEngine;

public class CarController : MonoBehaviour {
	public Transform transformBody;
	Rigidbody RG;
	public GameObject lightLeft,lightRight;
	GameObject lightStop;	
	float DragSpeedMax=120,DragAccMax=1,DragSideAccMax=16;	
	float DragSpeed,DragAcc,DragSideAcc;
	Vector3 velocityPause;
	public bool isRevers,isDie;int RotationFix;
	public void Start () {
		velocityPause = Vector3.zero;
		// Start expects the first child to be the body holding the mesh and the Light_left,
		// Light_right and Light_stop children. Subclasses call it from their own Start.
		transformBody = transform.GetChild(0);
		RG = GetComponent<Rigidbody>();
		RG.centerOfMass = new Vector3(0,-1.0f,0);
		lightLeft = transformBody.FindChild("Light_left").gameObject;
		lightRight = transformBody.FindChild("Light_right").gameObject;
		lightStop = transformBody.FindChild("Light_stop").gameObject;
		lightLeft.SetActive(false);
		lightRight.SetActive(false);
		lightStop.SetActive(false);
		if(name=="Jeep"){RotationFix = 0;}else{RotationFix = 180;}
	}
	public void FixedUpdate () {
		CarMove();
		CarRotation();
	}
	void CarMove(){
		Vector3 velocityTemp = RG.velocity;
		if(isRevers){velocityTemp = -velocityTemp;}
		// Forward speed gains DragAcc each step and is clamped between 0 and DragSpeedMax. For
		// example, 119.5 plus 1 with a max of 120 becomes 120.
		velocityTemp.z = velocityTemp.z+DragAcc>=DragSpeedMax?DragSpeedMax:velocityTemp.z+DragAcc;
		velocityTemp.z = velocityTemp.z<0?0:velocityTemp.z;
		DragSpeed = velocityTemp.z;
		// Sideways speed scales with forward speed, so a stopped car cannot slide. A DragSideAcc
		// of 16 at half the top speed gives 8.
		velocityTemp.x = DragSideAcc*(DragSpeed/DragSpeedMax);
		if(isRevers){velocityTemp = -velocityTemp;}
		RG.velocity =  velocityTemp;
	}	
	void CarRotation(){
		Vector3 rotationTemp = new Vector3();
		rotationTemp.x = DragAcc*5;
		rotationTemp.z = DragSideAcc*-0.5f*(DragSpeed/DragSpeedMax);
		// RotationFix adds a 180 degree yaw for every body except one named Jeep.
		rotationTemp.y = -rotationTemp.z+RotationFix;
		transformBody.localRotation = Quaternion.Slerp(transformBody.localRotation,Quaternion.Euler(rotationTemp),0.1f);
		
	}
	public void SetCarColor(int t){
		MeshRenderer Carmr = transformBody.GetComponent<MeshRenderer>();
		// The material is cloned so the colour change affects this car only.
		Material _carmat = Material.Instantiate(Carmr.material); 
		Carmr.material = _carmat; 
		_carmat.SetColor("_CarColor",MyApplication.instance.gameManager.CarColor[t]);
	}
	public void SetPause(bool flag){
		if(RG){
		// Pausing only stores the velocity, and unpausing writes it back. The kinematic switch is
		// done by the caller, as in StartText.
		if(flag){velocityPause = RG.velocity;}
		else{RG.velocity = velocityPause;}
		}
	}
	public bool GetPause(){
		return RG.isKinematic;
	}
	public void DragAccSet(int t){
		DragAcc  = t*DragAccMax;
		if(t<0){
			if(lightStop){lightStop.SetActive(true);}
			// Braking doubles the magnitude and lights the stop lamp.
			DragAcc*=2;
		}else if(lightStop){lightStop.SetActive(false);}
	}
	public void DragSideAccSet(float t){
		DragSideAcc  = t*DragSideAccMax;		
	}
	public int SpeedGet(){		
		return (int)DragSpeed;		
	}
	public float SpeedNormalGet(){
		return DragSpeed/DragSpeedMax;		
	}
	public void SetMaxValue(){
		for(int i=0;i<MyApplication.instance.gameManager.CarCharacter.Length;i++){
			// Uses the row whose first column equals this object's name. Columns 1 to 3 fill the
			// speed, acceleration and side limits, and a later matching row overwrites an earlier
			// one.
			if(MyApplication.instance.gameManager.CarCharacter[i][0]==name){
				DragSpeedMax = float.Parse(MyApplication.instance.gameManager.CarCharacter[i][1]);	
				DragAccMax = float.Parse(MyApplication.instance.gameManager.CarCharacter[i][2]);
				DragSideAccMax = float.Parse(MyApplication.instance.gameManager.CarCharacter[i][3]);
			}
		}
	}
	public void SetMaxValueAi(){
		// AI cars copy the player's selected row, then divide the top speed and side limits by
		// 1.5, so 120 becomes 80.
		int _count = MyApplication.instance.gameManager.SelectCarNum;	
		DragSpeedMax = float.Parse(MyApplication.instance.gameManager.CarCharacter[_count][1]);	
		DragAccMax = float.Parse(MyApplication.instance.gameManager.CarCharacter[_count][2]);
		DragSideAccMax = float.Parse(MyApplication.instance.gameManager.CarCharacter[_count][3]);
		DragSpeedMax/=1.5f;
		DragAccMax/=1.0f;
		DragSideAccMax/=1.5f;
	}
	public void ResetVelocity(){
		if(RG){RG.velocity = Vector3.zero;}
	}
	public void Die(){
		RG.velocity = Vector3.zero ;
		DragAcc = 0;
		DragSideAcc = 0;
	}
}
