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
		textScore.text = score.ToString("0");
		textDist.text = dist.ToString("0.00");
		gm.RecordSet(gm.GameType,(int)score);
		textRecord.text = gm.RecordGet(gm.GameType).ToString();
		gm.Coin += (int)score;
	}
}
