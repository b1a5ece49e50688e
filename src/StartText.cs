/*
 * Countdown shown on enable. It freezes every car tagged Car and shows 3, 2, 1 a second apart
 * while Update shrinks the text. It then unfreezes the cars, shows the start text and hides itself
 * a second later. The IsInvoking check stops a re-enable during a running countdown from
 * restarting it.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartText : MonoBehaviour {
	Text Thistext;int Count=3;
	void OnEnable () {
		if(!IsInvoking()){
			StartRace(false);Thistext = GetComponent<Text>();
			Count = 3;transform.localScale = Vector3.one;Thistext.text = Count.ToString();
			Invoke("Anim",1);
		}
	}
	void Anim () {
		Count--;
		transform.localScale = Vector3.one;
		Thistext.text = Count.ToString();
		if(Count==0){
			transform.localScale = Vector3.one;
			Thistext.text = "start!";
			Invoke("Die",1);StartRace(true);}
		else{Invoke("Anim",1);}
	}
	// Update is called once per frame
	void Update () {
		transform.localScale = Vector3.MoveTowards(transform.localScale,Vector3.zero,Time.deltaTime);
	}	
	void StartRace(bool flag){
		GameObject [] Cars = GameObject.FindGameObjectsWithTag("Car");
		foreach(GameObject go in Cars){
			go.GetComponent<CarController>().SetPause(!flag);
			go.GetComponent<Rigidbody>().isKinematic = !flag;
		}
	}
	void Die () {
		gameObject.SetActive(false);
	}
}
