/*
 * Camera follow that keeps the offset captured in Init, rotated with the car, while zeroing
 * sideways movement. After the car dies, the last Delta is still added each step.
 */
using UnityEngine;

public class MoveCam : MonoBehaviour {
	public GameObject moveObj;
	public PlayerController targetObj;	
	Vector3 curPos,DeltaPos,Delta;
	private float rotationDamping = 3.0f;
	private float moveDamping = 7.0f;
	public void Init(PlayerController Obj){
		targetObj = Obj;
		DeltaPos =  targetObj.transform.position-moveObj.transform.position;		
	}
	void FixedUpdate ()
	{
		if(targetObj && moveObj){
			if(!targetObj.isDie ){
			curPos = targetObj.transform.position - targetObj.transform.rotation * (DeltaPos);
			Delta =  curPos-moveObj.transform.position;
			Delta.x = 0;
			}
			moveObj.transform.position+=Delta;
			curPos.Normalize();
			float angle = Mathf.Atan2(curPos.x, curPos.y) * 180.0F/Mathf.PI;
			moveObj.transform.rotation = Quaternion.Euler(35.0f, angle/15, 0);
		}
	}
}
