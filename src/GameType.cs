/*
 * Lets the player choose a game mode and a difficulty before a race. It shows two stored records,
 * saves the chosen mode and difficulty into the shared game manager, and then loads the game
 * scene.
 */
using UnityEngine.UI;

public class GameType : MyScene
{
    public Slider sliderDifficulty;
    public Text textRecord1;
    public Text textRecord2;

	void Start ()
    {
        sliderDifficulty.value = MyApplication.instance.gameManager.Difficulty;
        textRecord1.text = MyApplication.instance.gameManager.RecordGet(1).ToString();
        textRecord2.text = MyApplication.instance.gameManager.RecordGet(2).ToString();
	}

    /// <summary>
    /// Only mode 3 takes its difficulty from the slider, cast to int. Any other mode gets a fixed
    /// difficulty of 5, so the slider has no effect there.
    /// </summary>
    public void BtnNext(int t)
    {
        if (t == 3)
        {
            MyApplication.instance.gameManager.Difficulty = (int)sliderDifficulty.value;
        }
        else
        {
            MyApplication.instance.gameManager.Difficulty = 5;
        }

        MyApplication.instance.gameManager.GameType = t;
        MyApplication.instance.LoadScene("Game");
    }


    public void BtnBack()
    {
        MyApplication.instance.LoadScene("Garage");
    }

    protected override void OnBackClick()
    {
        base.OnBackClick();

        BtnBack();
    }

    
}
