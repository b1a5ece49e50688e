using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Marks a GUI object that Gui_hide and Gui_show switch off and on together.
/// </summary>
public class HideGui : MonoBehaviour {
	static List<HideGui> guis = new List<HideGui>();
	void Awake(){
		guis.Add(this);
	}
	void OnDestroy(){
		guis.Remove(this);
	}
	public static void Gui_hide(){
		foreach(HideGui gui in guis){gui.gameObject.SetActive(false);}
	}
	public static void Gui_show(){
		foreach(HideGui gui in guis){gui.gameObject.SetActive(true);}
	}
}
