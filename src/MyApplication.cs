using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The one application object: holds the game data and opens scenes through the Load scene. It is
/// made on first use when no scene holds one, and kept across scene loads.
/// </summary>
public class MyApplication : MonoBehaviour {
	static MyApplication _instance;
	public GameManager gameManager;
	public bool pause;
	public string newSceneName;
	public static MyApplication instance{
		get{
			if(!_instance){new GameObject("MyApplication").AddComponent<MyApplication>();}
			return _instance;
		}
	}
	public bool isDesktop{
		get{return !Application.isMobilePlatform;}
	}
	void Awake(){
		_instance = this;
		DontDestroyOnLoad(gameObject);
		gameManager = new GameManager();
		// The quality choice saved by PanelSettings is applied again at start.
		QualitySettings.SetQualityLevel(gameManager.EffectValueGet("QualityLevel")?2:0);
	}
	/// <summary>
	/// Keeps the name and opens Load, which then loads the named scene.
	/// </summary>
	public void LoadScene(string name){
		newSceneName = name;
		SceneManager.LoadScene("Load");
	}
}
