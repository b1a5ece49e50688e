using UnityEngine;

/// <summary>
/// One sound effect, played on the object's AudioSource at the volume shared by every sound.
/// </summary>
public class MySound : MonoBehaviour {
	public static float volume = 1;
	public float pitch{
		set{GetComponent<AudioSource>().pitch = value;}
	}
	public void play(float delay){
		AudioSource source = GetComponent<AudioSource>();
		source.volume = volume;
		source.PlayDelayed(delay);
	}
	public void stop(){
		GetComponent<AudioSource>().Stop();
	}
	public bool isPlaying(){
		return GetComponent<AudioSource>().isPlaying;
	}
}
