/*
 * Plays the menu, the loading screen and the garage as a player would, through PlayTest's Start
 * and Run. These return everything the commands printed, so most checks search that screen text,
 * and the rest read state through gm, GameObject.Find or object tags. Each test starts from the
 * menu with the default 500 coins, against which the prices of 1000 and the upgrade costs below
 * are measured.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuGarageTests : PlayTest {
	[Fact]
	public void MenuOpensStorePagesPlaysAndQuitsOnBack() {
		Assert.Contains("== Menu", Start());
		Assert.Contains("open URL https://play.google.com/store/apps/details", Run("click Review"));
		Assert.Contains("open URL https://play.google.com/store/search", Run("click More games"));
		Assert.Contains("Coins: 500", Run("click Play"));
		// Three Escape presses: no output is checked for the first, the second is expected to show
		// the menu, and the third to quit and set Application.quit.
		Run("down Escape");
		Assert.Contains("== Menu", Run("down Escape"));
		Assert.Contains("Quit", Run("down Escape"));
		Assert.True(Application.quit);
	}

	[Fact]
	public void LoadShowsProgressWhileItLoadsTheNamedScene() {
		Start();
		MyApplication.instance.LoadScene("GameType");
		// One frame switches to the Load scene, two more bring the slider to 45 and its label to
		// "45%", and one further frame ends in GameType.
		Engine.Frame();
		Assert.Equal("Load", Engine.sceneName);
		Engine.Frame();
		Engine.Frame();
		Assert.Equal(45, GameObject.Find("Progress").GetComponent<Slider>().value);
		Assert.Equal("45%", GameObject.Find("ProgressText").GetComponent<Text>().text);
		Engine.Frame();
		Assert.Equal("GameType", Engine.sceneName);
	}

	[Fact]
	public void GarageTurnsTheCarAndKeepsItsColour() {
		Start();
		Run("click Play");
		Transform shown = GameObject.FindGameObjectsWithTag("Control_UI")[0].transform;
		float angle = shown.rotation.eulerAngles.y;
		// The garage car turns 25 degrees per second, so after one second the yaw has grown by 25,
		// compared to one decimal place.
		Run("wait 1");
		Assert.Equal(angle + 25, shown.rotation.eulerAngles.y, 1);
		// Colour3 stores index 2, and that colour is kept when the next car is shown: its Body
		// material's _CarColor equals CarColor[2].
		Run("click Colour3", "click Next car");
		Assert.Equal(2, gm.SelectCarColor);
		GameObject next = GameObject.FindGameObjectsWithTag("Control_UI")[0];
		Assert.Equal("Sedan", next.name);
		Assert.Equal(gm.CarColor[2], next.transform.FindChild("Body").GetComponent<MeshRenderer>().material.GetColor("_CarColor"));
	}

	[Fact]
	public void SelectionWrapsAroundBothWays() {
		Start();
		Run("click Play");
		// Previous from the first car wraps to the last (top speed 150), and Next from there
		// returns to the first (120).
		Assert.Contains("Top speed: 150", Run("click Previous car"));
		Assert.Contains("Top speed: 120", Run("click Next car"));
	}

	[Fact]
	public void BuyingOwnsTheCarAndTakesTheCoins() {
		Start();
		// With 1500 coins, buying car 1 at 1000 leaves 500. Slot 0 becomes 0, which marks the car
		// as owned, and Play replaces Buy.
		gm.Coin = 1500;
		Run("click Play");
		Assert.Contains("Price: 1000", Run("click Next car"));
		string screen = Run("click Buy");
		Assert.Contains("Coins: 500", screen);
		Assert.Contains("[Play]", screen);
		Assert.Equal(0, gm.CarCharacterUpgradeGet(1, 0));
		Assert.Contains("== GameType", Run("click Play"));
		Assert.Equal("Sedan", gm.SelectCarStr);
	}

	[Fact]
	public void TooFewCoinsOpensTheAdOfferWhoseAdGivesCoins() {
		Start();
		Run("click Play", "click Next car");
		// The default 500 coins are below the price of 1000. The offer shows Watch and hides the
		// coin line, and one ad adds 100, giving 600.
		string offer = Run("click Buy");
		Assert.Contains("[Watch]", offer);
		Assert.DoesNotContain("Coins:", offer);
		Assert.Contains("Coins: 600", Run("click Watch"));
		Run("click Buy");
		Assert.DoesNotContain("[Watch]", Run("click Close"));
		Run("click Buy");
		// With the offer open, the first Escape closes it back to the garage, and only the second
		// reaches the menu.
		Assert.Contains("== Garage", Run("down Escape"));
		Assert.Contains("== Menu", Run("down Escape"));
	}

	[Fact]
	public void UpgradeTakesTheCoinsAndRaisesTheStat() {
		Start();
		Run("click Play");
		// The first level of upgrade 1 costs all 500 coins and raises top speed from 120 to 125.
		// The next level then costs 1000.
		string screen = Run("click Upgrade1");
		Assert.Contains("Top speed: 125", screen);
		Assert.Contains("TextBtnCost: 1000", screen);
		Assert.Contains("Coins: 0", screen);
		Assert.Equal(1, gm.CarCharacterUpgradeGet(0, 1));
	}

	[Fact]
	public void UpgradePriceGrowsAndTheButtonHidesAtLevelThreeOrAtTheMaximum() {
		Start();
		// The cost is 500 more at each level: level 2 costs 1500, so 5000 drops to 3500. At level
		// 3 the button hides. Car 3, reached by wrapping back, pays 1000 at level 1 and loses the
		// button because its stat reaches the maximum.
		gm.Coin = 5000;
		gm.CarCharacterUpgradeSet(0, 2, 2);
		gm.CarCharacterUpgradeSet(3, 1, 1);
		Run("click Play");
		// "wait 0" only prints the screen, and \r is removed so the newline check also holds where
		// lines end in \r\n.
		Assert.Contains("[Upgrade2]\nTextBtnCost: 1500", Run("wait 0").Replace("\r", ""));
		Assert.DoesNotContain("[Upgrade2]", Run("click Upgrade2"));
		Assert.Equal(3500, gm.Coin);
		Run("click Previous car");
		Assert.DoesNotContain("[Upgrade1]", Run("click Upgrade1"));
		Assert.Equal(2500, gm.Coin);
	}

	[Fact]
	public void ModeSelectShowsRecordsAndSetsTheDifficulty() {
		Start();
		gm.RecordSet(1, 300);
		string screen = Run("click Play", "click Play");
		Assert.Contains("Record1: 300", screen);
		Assert.Contains("Record2: 0", screen);
		Assert.Contains("== Garage", Run("click Back"));
		// Mode 1 sets difficulty 5 and game type 1.
		Assert.Contains("== Game", Run("click Play", "click Mode 1"));
		Assert.Equal(5, gm.Difficulty);
		Assert.Equal(1, gm.GameType);
	}

	[Fact]
	public void ModeThreeTakesTheDifficultyFromTheSlider() {
		Start();
		Run("click Play", "click Play");
		// In mode 3 the Difficulty slider value becomes the difficulty. At 2 the pool holds 20
		// cars, against 50 for mode 1 in TrafficTests.
		GameObject.Find("Difficulty").GetComponent<Slider>().value = 2;
		Run("click Mode 3");
		Assert.Equal(2, gm.Difficulty);
		Assert.Equal(20, traffic.EnemyCar.Count);
	}

	[Fact]
	public void SoundControllerPlaysClickAndARandomChildOfEachGroup() {
		Start();
		Run("click Play");
		SoundController sounds = GameObject.Find("SoundController").GetComponent<SoundController>();
		Assert.False(sounds.SND_Click.isPlaying());
		Run("click Next car");
		// A car change starts the click sound. Each sound group then has exactly one child playing
		// after its Play call.
		Assert.True(sounds.SND_Click.isPlaying());
		sounds.PlaySNDCrash();
		sounds.PlaySNDHit();
		sounds.PlaySNDCoins();
		foreach (Transform group in new[] { sounds.SNDs_Crash, sounds.SNDs_Hit, sounds.SND_Coins }) {
			Assert.Equal(1, Enumerable.Range(0, group.childCount).Count(i => group.GetChild(i).GetComponent<MySound>().isPlaying()));
		}
	}
}
