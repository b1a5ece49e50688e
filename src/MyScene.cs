using UnityEngine;

/// <summary>
/// Base of the scene scripts. The scenes define Start themselves, so it is not defined here.
/// </summary>
public class MyScene : MonoBehaviour {
	void Awake(){
		InitGui();
	}
	void Update(){
		// Escape is the phone's back key.
		if(Input.GetKeyDown(KeyCode.Escape)){OnBackClick();}
	}
	protected virtual void InitGui(){
	}
	protected virtual void OnBackClick(){
	}
	protected virtual void OnApplicationFocus(bool focusStatus){
		MyApplication.instance.pause = !focusStatus;
	}
}
