/*
 * Handles main menu actions: play goes to the garage, two buttons open store pages in the browser,
 * and the back action quits the application.
 */
using UnityEngine;
 
public class Menu : MyScene
{
    private string strReviewApp = "https://play.google.com/store/apps/details?id=com.tordarix.carzonerussiadriving";
    private string strMoreGames = "https://play.google.com/store/search?q=pub%3ATordaRixMobile";

  void Start()
  {
  }

    public void PlayGame()
    {
        MyApplication.instance.LoadScene("Garage");
    }

    public void ReviewApp()
    {
        Application.OpenURL(strReviewApp);
    }

    public void MoreGames()
    {
        Application.OpenURL(strMoreGames);
    }

    /// <summary>
    /// Quit has no effect in the editor, so the log line shows there that the call happened.
    /// </summary>
    protected override void OnBackClick()
  {
      base.OnBackClick();
    Application.Quit();
    Debug.Log("Quit");
  }
}
