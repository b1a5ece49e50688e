/*
 * Settings panel for the game scene. It toggles the three camera effects, the quality level, an
 * acceleration option and an auto-gas option. Each toggle flips the live value, saves it in the
 * game manager under a string key, and swaps the button between its on and off sprites.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
 
public class PanelSettings : MonoBehaviour
{
    public Game mainGameScript;
    public Button BtnVACA;
    public Button BtnCCC;
    public Button BtnMB;
    public Button BtnQuality;
    public Button BtnACC;
    public Button BtnAutoGaz;
    public Sprite off_sprite;
    public Sprite on_sprite;


    /// <summary>
    /// Runs each time the panel is shown, so the buttons match the current state, including changes
    /// made since the panel was last open. The acceleration button is hidden on desktop.
    /// </summary>
    void OnEnable()
    {
        SetImg(BtnVACA, mainGameScript.VACA.enabled);
        SetImg(BtnCCC, mainGameScript.CCC.enabled);
        SetImg(BtnMB, mainGameScript.MB.enabled);
        // Any quality level other than 0 counts as on.
        SetImg(BtnQuality, QualitySettings.GetQualityLevel() != 0);
        SetImg(BtnACC, MyApplication.instance.gameManager.EffectValueGet("MyAcceleration"));
        SetImg(BtnAutoGaz, MyApplication.instance.gameManager.EffectValueGet("MyAutoGaz"));
        if (MyApplication.instance.isDesktop)
        {
            BtnACC.gameObject.SetActive(false);
        }
        else
        {
            BtnACC.gameObject.SetActive(true);
        }
    }


    public void VACAClick()
    {
        mainGameScript.VACA.enabled = !mainGameScript.VACA.enabled;
        MyApplication.instance.gameManager.EffectValueSet("VignetteAndChromaticAberration", mainGameScript.VACA.enabled);
        SetImg(BtnVACA, mainGameScript.VACA.enabled);
    }

    public void CCCClick()
    {
        mainGameScript.CCC.enabled = !mainGameScript.CCC.enabled;
        MyApplication.instance.gameManager.EffectValueSet("ColorCorrectionCurves", mainGameScript.CCC.enabled);
        SetImg(BtnCCC, mainGameScript.CCC.enabled);
    }

    public void MBClick()
    {
        mainGameScript.MB.enabled = !mainGameScript.MB.enabled;
        MyApplication.instance.gameManager.EffectValueSet("MotionBlur", mainGameScript.MB.enabled);
        SetImg(BtnMB, mainGameScript.MB.enabled);
    }

    /// <summary>
    /// Switches only between quality levels 0 and 2, and from level 1 or higher it drops to 0. A
    /// saved flag of true stands for level 2.
    /// </summary>
    public void QClick()
    {
        if (QualitySettings.GetQualityLevel() == 0)
        {
            QualitySettings.SetQualityLevel(2);
            MyApplication.instance.gameManager.EffectValueSet("QualityLevel", true);
            SetImg(BtnQuality, true);
        }
        else
        {
            QualitySettings.SetQualityLevel(0);
            MyApplication.instance.gameManager.EffectValueSet("QualityLevel", false);
            SetImg(BtnQuality, false);
        }
    }


    /// <summary>
    /// These two options have no live component here, so the saved flag itself is the state that
    /// gets flipped.
    /// </summary>
    public void MyAccelerationClick()
    {
        bool b = !MyApplication.instance.gameManager.EffectValueGet("MyAcceleration");
        MyApplication.instance.gameManager.EffectValueSet("MyAcceleration", b);
        SetImg(BtnACC, b);
    }


    public void BtnAutoGazClick()
    {
        bool b = !MyApplication.instance.gameManager.EffectValueGet("MyAutoGaz");
        MyApplication.instance.gameManager.EffectValueSet("MyAutoGaz", b);
        SetImg(BtnAutoGaz, b);
    }


    void SetImg(Button btn, bool val)
    {
        if (val)
        {
            btn.image.sprite = on_sprite;
        }
        else
        {
            btn.image.sprite = off_sprite;
        }
    }
}
