/*
 * Turns the object half a degree about the vertical axis every physics step.
 */
using UnityEngine;

public class GarageRotation : MonoBehaviour {
	void FixedUpdate () {
		MotoRotation();
	}
	private void MotoRotation(){
		Vector3 v = transform.rotation.eulerAngles;
		v.y+=0.5f;
		transform.rotation = Quaternion.Euler(v);
	}
}
