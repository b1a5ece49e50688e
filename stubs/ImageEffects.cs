// Stand-in for the camera image effects of Unity's standard assets: the effects are renderer work
// and are not rebuilt; these are plain components whose `enabled` the settings switch.
namespace UnityStandardAssets.ImageEffects {
	public class VignetteAndChromaticAberration : UnityEngine.MonoBehaviour { }
	public class ColorCorrectionCurves : UnityEngine.MonoBehaviour { }
	public class MotionBlur : UnityEngine.MonoBehaviour { }
}
