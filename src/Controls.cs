/*
 * Runs the race HUD and scoring for the player's car, reached through Joy.Car. Each physics step
 * it adds distance and speed-based score and sets the engine pitch. Combo adds overtaking bonuses
 * within a 5 second window counted down in Update, and Hit ends the run once. Game type 3 hides
 * the score and combo, and after a crash it restarts through the countdown text instead of the
 * finish panel.
 */
using UnityEngine;
using UnityEngine.UI;
 
public class Controls : MonoBehaviour {
	[Header("Scripts:")]
	public GameObject StartText;
	public MyFinish PanelFinish;
	public Joystick Joy;
	[Header("Statistic:")]
	public Text textSpeed,textScore,textDist,textComboCount;
	public Slider sliderCombo;
	[Header("Sounds")]
	public MySound SNDCrash,SNDEngine;
	public MySound[] SNDPassed;
	[Header("Control panel:")]
	public GameObject[] Contrl;
	float score,dist,startPos=-20000,comboTime,comboCount;	
	void Start () {
		if(MyApplication.instance.gameManager.GameType == 3){
			textScore.transform.parent.gameObject.SetActive(false);
		}
		sliderCombo.gameObject.SetActive(false);
		ResetControll();
		SNDEngine.play(0);
	}
	void Update () {
		// The combo timer is frozen while the car is paused (kinematic).
		if(MyApplication.instance.gameManager.GameType != 3 && Joy.Car && !Joy.Car.GetPause() && comboTime>0){
			comboTime-=Time.deltaTime;
			if(comboTime<0){
				comboCount = 0;
				sliderCombo.gameObject.SetActive(false);
			}else{
				sliderCombo.value = comboTime;
			}
		}
	}
	bool isfinish;
	void FixedUpdate () {
		if(Joy.Car && !Joy.Car.isDie){
			CheckStat();
				textSpeed.text = Joy.Car.SpeedGet().ToString();
				SNDEngine.pitch = 0.8f+0.4f*Joy.Car.SpeedNormalGet();
		}else{
				textSpeed.text = "0";
		}
		textDist.text = dist.ToString("0.00");
		textScore.text = score.ToString("0");
	}
	void CheckStat(){
		// startPos begins below -10000 as a not-yet-set marker, so the first step records the
		// start z and distance counts from the next step.
		if(startPos<-10000){startPos = Joy.Car.transform.position.z;}
		else{dist = Joy.Car.transform.position.z - startPos;}
		// With SpeedGet at 100 and a 0.02 second fixed step, this adds 0.5 per step.
		score+=(Joy.Car.SpeedGet()/Time.fixedDeltaTime)/10000;
	}
	public void Combo(){
		if(MyApplication.instance.gameManager.GameType != 3){
			if(!sliderCombo.gameObject.activeSelf){sliderCombo.gameObject.SetActive(true);}
			comboCount++;
			comboTime = 5;
			sliderCombo.value = comboTime;
			textComboCount.text = "Combo x" + comboCount.ToString();
			// The bonus grows with the chain, so the third pass in a row adds 300.
			score+=100*comboCount;
			PlayPassed();
		}
	}
	void PlayPassed(){
		bool isplay = true;
		foreach(MySound _snd in SNDPassed){
			// A new passing sound starts only if none is already playing.
			if(_snd.isPlaying()){isplay = false;break;}
		}
		if(isplay){
			SNDPassed[Random.Range(0,SNDPassed.Length)].play(0);
		}
	}
	public void Hit(){
		// isfinish makes repeated collisions count once, until ResetCar clears it.
		if(!isfinish){
			SNDCrash.play(0);
			isfinish = true;
			Joy.Car.isDie =true;
			Joy.Car.Die();
			SNDEngine.stop();
			if(MyApplication.instance.gameManager.GameType == 3){Invoke("ResetCar",1);}
			else{Invoke("ShowFinish",1);}
		}
	}
	void ShowFinish () {		
		PanelFinish.SetStat(score,dist);
		PanelFinish.gameObject.SetActive(true);
	}
	void ResetCar () {
		isfinish = false;
		Joy.Car.isDie  = false;
		StartText.SetActive(true);	
		SNDEngine.play(0);
	}
	public void ResetControll () {
		Joy.ResetControll();
		bool acc = MyApplication.instance.gameManager.EffectValueGet("MyAcceleration");
		bool gaz = MyApplication.instance.gameManager.EffectValueGet("MyAutoGaz");
		// Pad index 0 means neither option, 1 auto-gas only, 2 tilt only and 3 both.
		if(!acc && !gaz){EnablePad(0);}
		else if(gaz && acc){EnablePad(3);}
		else if(acc){EnablePad(2);}
		else{EnablePad(1);}
	}
	void EnablePad(int i){
		foreach(GameObject go in Contrl){go.SetActive(false);}
		Contrl[i].SetActive(true);
	}
}
