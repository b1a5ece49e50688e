/*
 * Starts loading the pending scene named by the application in the background. Each frame it shows
 * the progress as a percentage on an optional slider and an optional label.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
 
public class Load : MyScene
{
  public Slider sliderLoadingProgress;
  public Text textProgressLoad;
  
protected override void InitGui()
{
    base.InitGui();
}

    void Start()
    {
        StartCoroutine(AsyncLoad());
    }

    IEnumerator AsyncLoad()
    {
            AsyncOperation async = SceneManager.LoadSceneAsync(MyApplication.instance.newSceneName);

while(!async.isDone)
{
int progress = (int)(async.progress * 100);

if(sliderLoadingProgress)
sliderLoadingProgress.value = progress;

if(textProgressLoad)
textProgressLoad.text = progress.ToString()+"%";

yield return null;
}

// After the load finishes, both are set to 100, because the last frame inside the loop may show
// less.
if(sliderLoadingProgress)
sliderLoadingProgress.value = 100;

if(textProgressLoad)
textProgressLoad.text = "100%";
}
}
