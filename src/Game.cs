/*
 * Runs the in-game scene. On start it prefetches a video ad and turns the three camera image
 * effects on or off from saved settings. The back action opens the pause panel.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;
 
public class Game : MyScene
{
    public GameObject panelPause;
    public VignetteAndChromaticAberration VACA;
    public ColorCorrectionCurves CCC;
    public MotionBlur MB;

    void Start()
    {
        Heyzap.HZVideoAd.Fetch();

        LoadQualitySettings();
    }

    protected override void OnApplicationFocus(bool focusStatus)
    {
        base.OnApplicationFocus(focusStatus);
    }

    public void ShowPanelPause()
    {
        panelPause.SetActive(true);
    }

    protected override void OnBackClick()
    {
        base.OnBackClick();
        if (!MyApplication.instance.pause)
        {
            panelPause.SetActive(true);
        }
    }


    /// <summary>
    /// Each key must match the key the settings panel writes for that effect, so that toggles made
    /// there are applied when this scene starts again.
    /// </summary>
    public void LoadQualitySettings()
    {
        VACA.enabled = MyApplication.instance.gameManager.EffectValueGet("VignetteAndChromaticAberration");
        CCC.enabled = MyApplication.instance.gameManager.EffectValueGet("ColorCorrectionCurves");
        MB.enabled = MyApplication.instance.gameManager.EffectValueGet("MotionBlur");
    }
    }
