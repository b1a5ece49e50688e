/*
 * Plays races through PlayTest: Race runs Menu, Garage, mode select and "wait 3.1" to get past the
 * three-second countdown. Checks read the printed HUD lines (Speed, StartText) and the player's
 * car found through the Camera's Joystick. Driving uses keys on desktop and pad buttons and tilt
 * when Start is given mobile.
 */
using UnityEngine;
using Xunit;

public class RaceTests : PlayTest {
	[Fact]
	public void RaceStartsWithTheChosenCarHeldStillUntilStart() {
		Start();
		// 1000 coins buy the Sedan exactly, and Colour5 is index 4 of CarColor.
		gm.Coin = 1000;
		string screen = Run("click Play", "click Next car", "click Buy", "click Colour5", "click Play", "click Mode 1");
		Assert.Contains("StartText: 3", screen);
		Assert.Equal("Sedan", car.name);
		Assert.Equal(gm.CarColor[4], car.transform.GetChild(0).GetComponent<MeshRenderer>().material.GetColor("_CarColor"));
		Transform cam = GameObject.Find("Camera").transform;
		// Two seconds into the countdown it shows 1, and the car has not moved even with W held.
		Assert.Contains("StartText: 1", Run("down W", "wait 2"));
		Assert.Equal(0, car.transform.position.z);
		Assert.Contains("StartText: start!", Run("wait 1"));
		// Three seconds after "start!" the car is at 130 and past z 200, and the camera has
		// followed past 150.
		Assert.Contains("Speed: 130", Run("wait 3"));
		Assert.True(car.transform.position.z > 200);
		Assert.True(cam.position.z > 150);
	}

	[Fact]
	public void KeysAccelerateBrakeTwiceAsHardAndSteerWithSpeed() {
		Race(1);
		// One second on W gives 49. Half a second off W is expected to leave the speed one higher,
		// and 0.2 s of S then takes off 20, about twice the rate of gas.
		Assert.Contains("Speed: 49", Run("down W", "wait 1"));
		int speed = car.SpeedGet();
		Run("up W", "wait 0.5");
		Assert.Equal(speed + 1, car.SpeedGet());
		Run("down S", "wait 0.2");
		Assert.Equal(speed - 19, car.SpeedGet());
		Run("up S", "down A");
		float x = car.transform.position.x;
		Run("wait 0.5");
		// Steering moves x by 16 units per second at speed 120, scaled by the current speed, so
		// the check is 0.5 × 16 × speed / 120 to two places.
		Assert.Equal(x - 0.5f * 16 * car.SpeedGet() / 120, car.transform.position.x, 2);
		Assert.Contains("Speed: 120", Run("up A", "down W", "wait 3"));
		Run("down S", "wait 0.2");
		// At 120, a 0.2 s brake gives 100.
		Assert.Equal(100, car.SpeedGet());
	}

	[Fact]
	public void PadFollowsTheTiltAndAutoGasTogglesAndTiltSteersPastTheDeadZone() {
		// On mobile the pause panel has a Tilt button. A tilt of 0.05 stays in the dead zone, so
		// the car keeps lane x 2.35, while 0.5 carries it past x 3.
		Race(1, true);
		Assert.True(controls.Contrl[0].activeSelf);
		Assert.Contains("[Tilt on]", Run("click Pause", "click Tilt"));
		Run("click Resume", "tilt 0.05", "press Gas", "wait 1");
		Assert.True(controls.Contrl[2].activeSelf);
		Assert.Equal(2.35f, car.transform.position.x, 3);
		Run("tilt 0.5", "wait 0.5");
		Assert.True(car.transform.position.x > 3);
		Run("click Pause", "click Auto gas", "click Resume");
		// Each setting shows its own control set: Contrl[0] at first, [2] with tilt, [3] with tilt
		// and auto gas, [1] with auto gas only.
		Assert.True(controls.Contrl[3].activeSelf);
		Run("click Pause", "click Tilt", "click Resume");
		Assert.True(controls.Contrl[1].activeSelf);
	}

	[Fact]
	public void AutoGasKeepsAcceleratingAfterTheBrakeIsReleased() {
		Start();
		// MyAutoGaz is set before the race starts, so speed climbs again after the brake is
		// released without any gas input.
		gm.EffectValueSet("MyAutoGaz", true);
		Run("click Play", "click Play", "click Mode 1", "wait 3.1", "wait 1");
		Assert.True(car.SpeedGet() > 40);
		Run("press Brake", "wait 0.2");
		int braked = car.SpeedGet();
		Run("release Brake", "wait 0.2");
		Assert.True(car.SpeedGet() > braked);
	}

	[Fact]
	public void PausePanelTogglesEffectsAndQualityAndRemembersThem() {
		Race(1);
		string screen = Run("click Pause");
		Assert.Contains("[Vignette off]", screen);
		Assert.DoesNotContain("[Tilt", screen);
		Assert.Contains("[Vignette on]", Run("click Vignette"));
		Assert.Contains("[Quality on]", Run("click Quality"));
		// Quality on selects quality level 2.
		Assert.Equal(2, QualitySettings.GetQualityLevel());
		Assert.DoesNotContain("[Resume]", Run("click Resume"));
		Assert.Contains("[Resume]", Run("down Escape"));
		// The toggles carry into the next race, a mode 2 race: VACA (vignette) is on, MB is off,
		// and QualityLevel is saved.
		Run("click Menu", "click Play", "click Play", "click Mode 2");
		Assert.True(GameObject.Find("Game").GetComponent<Game>().VACA.enabled);
		Assert.False(GameObject.Find("Game").GetComponent<Game>().MB.enabled);
		Assert.True(gm.EffectValueGet("QualityLevel"));
	}

	[Fact]
	public void MusicMuteAlsoMutesSoundsAndUnmuteRestoresTheLastVolumes() {
		Race(1);
		gm.musicVolume = 0.4f;
		Assert.Contains("[Music on]", Run("click Pause"));
		Assert.Contains("[Music off]", Run("click Music"));
		// Muting music also zeroes the sound volume and the background music source. Unmuting
		// restores the last music volume, 0.4, and sound volume 1.
		Assert.Equal(0, MySound.volume);
		Assert.Equal(0, GameObject.Find("Background music").GetComponent<AudioSource>().volume);
		Run("click Music");
		Assert.Equal(0.4f, MyMusic.volume);
		Assert.Equal(1, MySound.volume);
		Assert.Contains("[Sound off]", Run("click Sound"));
		Assert.Equal(0.4f, MyMusic.volume);
		Assert.Contains("== Menu", Run("click Menu"));
	}
}
