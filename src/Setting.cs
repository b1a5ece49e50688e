/*
 * Sound and music toggle buttons. On start the volumes are restored from the game manager, and
 * each click mutes a channel or restores its last volume, saving the new value. Any volume at or
 * below 0.001 counts as off.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
 
public class Setting : MonoBehaviour
{
  public Button btnSound;
  public Sprite sound_off_sprite;
  public Sprite sound_on_sprite;
  public Button btnMusic;
  public Sprite music_off_sprite;
  public Sprite music_on_sprite;
  
  void Start()
  {
    MyMusic.volume = MyApplication.instance.gameManager.musicVolume;
    MySound.volume = MyApplication.instance.gameManager.soundVolume;
    btnMusicSetImg();
    btnSoundSetImg();
  }

    /// <summary>
    /// The music toggle also drives sound: after music switches, sound is muted if music is now
    /// off, or restored to its last level if music is on. For example, music at 0.8 goes to 0, and
    /// sound goes to 0 as well. The sound button image is not updated here.
    /// </summary>
    public void btnMusicClick()
    {
        float tmp = MyMusic.volume <= 0.001f ? MyApplication.instance.gameManager.musicVolumeLast : 0.0f;
        MyApplication.instance.gameManager.musicVolume = tmp;
        MyMusic.volume = tmp;
    
        tmp = MyMusic.volume <= 0.001f ? 0.0f : MyApplication.instance.gameManager.soundVolumeLast;
        MyApplication.instance.gameManager.soundVolume = tmp;
        MySound.volume = tmp;
    
        btnMusicSetImg();
    }


    public void btnSoundClick()
    {
        float tmp = MySound.volume <= 0.001f ? MyApplication.instance.gameManager.soundVolumeLast : 0.0f;
        MyApplication.instance.gameManager.soundVolume = tmp;
        MySound.volume = tmp;
        btnSoundSetImg();
    }


    /// <summary>
    /// When no off sprite is set, the button instead dims to half alpha while muted.
    /// </summary>
    void btnMusicSetImg()
    {
        if (music_off_sprite != null)
        {
            if (MyMusic.volume <= 0.001f)
            {
                btnMusic.image.sprite = music_off_sprite;
            }
            else
            {
                btnMusic.image.sprite = music_on_sprite;
            }
        }
        else
        {
            Color tmpc = btnMusic.image.color;
            tmpc.a = MyMusic.volume <= 0.001f ? 0.5f : 1.0f;
            btnMusic.image.color = tmpc;
        }
    }


    void btnSoundSetImg()
    {
        if (sound_off_sprite != null)
        {
            if (MySound.volume <= 0.001f)
            {
                btnSound.image.sprite = sound_off_sprite;
            }
            else
            {
                btnSound.image.sprite = sound_on_sprite;
            }
        }
        else
        {
            Color tmpc = btnSound.image.color;
            tmpc.a = MySound.volume <= 0.001f ? 0.5f : 1.0f;
            btnSound.image.color = tmpc;
        }
    }


    public void BackToMainMenu()
    {
        MyApplication.instance.LoadScene("Menu");
    }
}
