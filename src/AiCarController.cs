/*
 * Drives one pooled traffic car. InitCar places and resets it. Each physics step, the car brakes
 * or accelerates depending on what a forward ray sees, and it deactivates itself when it is far
 * from its target. Lane changes run on Invoke timers: AiCheckLineMove picks a side and the new
 * lane's x, and LightBlinker toggles the indicator and sets isMove after eleven toggles.
 * AiCheckMove then pushes the car sideways until it is within 0.2 of that x, and AiCheckMoveEnd
 * stops the blinker and schedules the next attempt.
 */
using UnityEngine;

public class AiCarController : CarController {
	bool isinit;
	GameObject goForward;
	float goForwardDist;
	Transform transformTarget;
	public int dragLine;	
	void Start(){
		base.Start();
		SetCarColor(Random.Range(0,MyApplication.instance.gameManager.CarColor.Length));
	}
	/// <summary>
	/// Called for each spawn of a reused car. The car turns 180 degrees only when the direction
	/// flag changes, and the speed limits and target are read only on the first call. The lane
	/// switch maps lanes 0 to 3 to their x centres, so any other lane leaves DirectionX unchanged.
	/// </summary>
	public void InitCar(int line, Vector3 Pos,bool rev,Transform Trans){
		if(isRevers!=rev){
			isRevers = rev;
			if(isRevers){transform.rotation = Quaternion.Euler(0, 180, 0);}
			else{transform.rotation = Quaternion.Euler(0, 0, 0);}
		}
		if(!isinit){isinit = true;
			SetMaxValueAi();
			transformTarget = Trans;}
		DragAccSet(1);
		DragSideAccSet(0);
		ResetVelocity();
		startline = line;
		startlineX = Pos.x;
		isMove = false;
		LightBlinkerCount = 0;
		if(lightLeft){lightLeft.SetActive(false);lightRight.SetActive(false);}
		dragLine = line;
		transform.position = Pos;
		gameObject.SetActive(true);
		switch(dragLine){ 
			case 0:						
				DirectionX = -7;
				break;
			case 1:
				DirectionX = -2.35f;
				break;
			case 2:
				DirectionX = 2.35f;
				break;
			case 3:
				DirectionX = 7.1f;
				break;
		}
		CancelInvoke("AiCheckLineMove");
		CancelInvoke("LightBlinker");
		// Cancelling first keeps a reused car from having two pending lane-change timers or a
		// blinker left running.
		Invoke("AiCheckLineMove",Random.Range(4f,10f));
	}
	void FixedUpdate(){
		base.FixedUpdate();
		AIChechSpeed();
		AiCheckDistanse();
		AiCheckMove();
	}
	void AiCheckDistanse(){
		if(transformTarget){
			// 62500 is 250 squared, so the car returns to the pool once it is more than 250 units
			// from the target in any direction.
			if((transformTarget.position - transform.position).sqrMagnitude>62500){
				gameObject.SetActive(false);}
		}
	}
	void AIChechSpeed(){
		bool ischeck = false;		
		// The car looks 25 units ahead, and only the first car-tagged hit counts. A first sighting
		// remembers that car and brakes. Later steps accelerate again only while the gap to the
		// same car is larger than at first sight. A different car clears the memory, so the next
		// step picks the new one up.
		RaycastHit[] Hits = Physics.RaycastAll(transformBody.transform.position, transform.forward,25);		
		foreach (RaycastHit Hit in Hits){ 
			if(Hit.collider.tag == "EnemyCarBody" || Hit.collider.tag == "MyCar"){
				ischeck = true;
				if(!goForward){
					goForward = Hit.collider.gameObject;
					// This gap is stored once at first sight and is not refreshed afterwards.
					goForwardDist = Mathf.Abs(goForward.transform.position.z - transform.position.z);
					DragAccSet(-1);}
				else if(Hit.collider.gameObject.Equals(goForward)){
					float distNow = Mathf.Abs(goForward.transform.position.z - transform.position.z);
					if(distNow > goForwardDist)
						DragAccSet(1);
					else DragAccSet(-1);
				}else{goForward = null;}
				break;
			}
		}
		if(!ischeck){goForward = null;DragAccSet(1);}
		
	}
	float AbsDelta;int LightBlinkerCount;
	void LightBlinker(){		
		if(Direction.x<0){
			lightRight.SetActive(false);
			lightLeft.SetActive(!lightLeft.activeSelf);}
		else
		{lightLeft.SetActive(false);
			lightRight.SetActive(!lightRight.activeSelf);
		}
		LightBlinkerCount++;
		// Sideways motion starts only on the eleventh toggle, about three seconds after the first
		// at 0.3 seconds apart.
		if(!isMove && LightBlinkerCount>10){isMove = true;}
		Invoke("LightBlinker",0.3f);
	}
	Vector3 Direction;
	float DirectionX;
	bool isMove;
	public int startline;
	public float startlineX;
	void AiCheckLineMove(){				
		// Outside game type 2, edge lanes always move inward and middle lanes pick a side at
		// random. In game type 2 the side depends on the lane and isRevers, so each car only swaps
		// within its own pair of lanes.
		if(MyApplication.instance.gameManager.GameType != 2){
			if(dragLine==0){Direction = transform.right;}
			else if(dragLine==3){Direction = -transform.right;}
			else{
				if(Random.Range(0,2)==1){Direction = transform.right;}
				else{Direction = -transform.right;}
			}
		}else{
			if(!isRevers){
				if(dragLine==2){Direction = transform.right;}
				else{Direction = -transform.right;}
			}else{
				if(dragLine==0){Direction = transform.right;}
				else{Direction = -transform.right;}
			}
		}
		DirectionX = transform.position.x + Direction.x * 4.65f;	
		// The lane index changes only if a 6-unit side ray is clear. Otherwise the attempt is
		// dropped and retried 5 to 10 seconds later.
		if (!Physics.Raycast(transformBody.transform.position, Direction,6)) {
			LightBlinker();
			// A reversed car faces backwards, so its world directions are mirrored and a leftward
			// Direction raises the lane index.
			if(!isRevers){		
				if(Direction.x < 0){dragLine--;}
				else{dragLine++;}
			}else{
				if(Direction.x < 0){dragLine++;}
				else{dragLine--;}
			}
			switch(dragLine){ 
			case 0:						
				DirectionX = -7;
				break;
			case 1:
				DirectionX = -2.35f;
				break;
			case 2:
				DirectionX = 2.35f;
				break;
			case 3:
				DirectionX = 7.1f;
				break;
			}
		}else{
			AiCheckMoveEnd();
		}
	}
	void AiCheckMove(){
		if (isMove) {
			// While something is within 3.8 units on that side, the push is zeroed but isMove
			// stays set, so the move resumes once the side is clear. For example, a car going from
			// lane 1 to lane 2 pushes until its x is within 0.2 of 2.35.
			if (!Physics.Raycast(transformBody.transform.position, Direction,3.8f)) {
				AbsDelta = Mathf.Abs (transform.position.x - DirectionX);
				if (AbsDelta > 0.2f) {
					DragSideAccSet (Direction.x);
				} else {AiCheckMoveEnd ();}
			} else {
				DragSideAccSet (0);
			}
		}
	}
	void AiCheckMoveEnd(){
		CancelInvoke("LightBlinker");
		lightLeft.SetActive(false);
		lightRight.SetActive(false);
		LightBlinkerCount = 0;
		isMove = false;
		DragSideAccSet(0);
		Invoke("AiCheckLineMove",Random.Range(5f,10f));
	}
}
