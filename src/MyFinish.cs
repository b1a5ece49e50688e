using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Finish panel: shows the run's score and distance, keeps the mode's best score as its record and
/// pays the score in whole coins.
/// </summary>
public class MyFinish : MonoBehaviour {
	public Text textScore,textDist,textRecord;
	public void SetStat(float score,float dist){
		GameManager gm = MyApplication.instance.gameManager;
		// Rounded as the HUD shows it.
		int points = (int)(score+0.5f);
		textScore.text = points.ToString();
		textDist.text = dist.ToString("0.00");
		gm.RecordSet(gm.GameType,points);
		textRecord.text = gm.RecordGet(gm.GameType).ToString();
		gm.Coin += points;
	}
}
