using UnityEngine;

/// <summary>
/// Background music: loops on the object's AudioSource at the shared volume and stays across
/// scenes.
/// </summary>
public class MyMusic : MonoBehaviour {
	static MyMusic music;
	static float _volume = 1;
	public static float volume{
		get{return _volume;}
		set{
			_volume = value;
			if(music){music.GetComponent<AudioSource>().volume = value;}
		}
	}
	void Awake(){
		// A scene that opens again brings its own copy; the one already playing stays.
		if(music){Destroy(gameObject);return;}
		music = this;
		DontDestroyOnLoad(gameObject);
	}
	void Start(){
		AudioSource source = GetComponent<AudioSource>();
		source.loop = true;
		source.volume = _volume;
		source.Play();
	}
}
