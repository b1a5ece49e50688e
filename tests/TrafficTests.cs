/*
 * Checks road pieces, the traffic pool, passing combos and crashes. Traffic places pool cars in
 * one of four lanes at x −7, −2.35, 2.35 or 7.1, relative to the player's z. Several checks step
 * 0.02 s, one frame, at a time until a state appears, and then read the HUD from the printed text.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class TrafficTests : PlayTest {
	static AiCarController[] active { get { return traffic.EnemyCar.Where(c => c.gameObject.activeSelf).ToArray(); } }
	/// <summary>
	/// One Run may print many frames, so the last "Score:" at the start of a line is the current
	/// one.
	/// </summary>
	static int Score(string screen) { return int.Parse(Regex.Matches(screen, @"\nScore: (\d+)").Last().Groups[1].Value); }

	[Fact]
	public void EnteringAPieceMovesTheRearmostAheadReshufflesAndPlacesTraffic() {
		Start();
		Run("click Play", "click Play", "click Mode 1");
		RoadGenerator road = GameObject.Find("Road").GetComponent<RoadGenerator>();
		// At the start piece 0 is at z 200. Five cars are active, two of them in lane −2.35, all
		// between z 150 and 250.
		Assert.Equal(200, road.Roads[0].position.z);
		Assert.Equal(new[] { -2.35f, -2.35f, 2.35f, 7.1f, -7 }.OrderBy(x => x), active.Select(c => c.transform.position.x).OrderBy(x => x));
		Assert.All(active, c => Assert.InRange(c.transform.position.z, 150, 250));
		Transform tree = road.Roads[2].GetComponent<RoadPart>().Trees.GetChild(0);
		float x = tree.localPosition.x;
		Run("wait 3", "down W", "wait 2");
		// Driving two seconds enters a piece, which moves piece 1 to z 300 and places piece 2's
		// first tree again, between x −15 and −11.
		Assert.Equal(300, road.Roads[1].position.z);
		Assert.NotEqual(x, tree.localPosition.x);
		Assert.InRange(tree.localPosition.x, -15, -11);
	}

	[Fact]
	public void ModeTwoPlacesOncomingCarsInTheLeftLanes() {
		Start();
		Run("click Play", "click Play", "click Mode 2");
		// In mode 2, lanes 0 and 1 hold oncoming cars, turned 180 degrees.
		Assert.All(active, c => Assert.Equal(c.startline < 2, c.isRevers));
		Assert.All(active, c => Assert.Equal(c.isRevers ? 180 : 0, c.transform.rotation.eulerAngles.y, 1));
	}

	[Fact]
	public void TrafficPoolBrakesBehindACarAndReturnsBeyondRange() {
		Race(1);
		Assert.Equal(50, traffic.EnemyCar.Count);
		// All 50 pool cars have their colliders disabled, and the player crossing none of them is
		// why FinishPanel never appears below.
		Assert.All(traffic.EnemyCar, c => Assert.False(c.GetComponent<BoxCollider>().enabled));
		AiCarController behind = Traffic(2, -15), ahead = Traffic(1, 20), oncoming = Traffic(2, 30, true);
		Run("wait 5");
		// After five seconds the car 15 behind in the player's lane and the oncoming car 30 ahead
		// are both at 0, the first with its brake light on. The car 20 ahead keeps 80 and is
		// deactivated once out of range.
		Assert.Equal(0, behind.SpeedGet());
		Assert.Equal(0, oncoming.SpeedGet());
		Assert.True(behind.transformBody.FindChild("Light_stop").gameObject.activeSelf);
		Assert.Equal(80, ahead.SpeedGet());
		Assert.False(ahead.gameObject.activeSelf);
		Assert.False(GameObject.Find("FinishPanel"));
	}

	[Fact]
	public void ACarChangesToAClearLaneAndWaitsWhileTheSideIsTaken() {
		Race(3);
		// A car 20 ahead in lane 0 moves over to lane 1 (x −2.35). The car level with the player
		// in lane 3 is expected to hold x 7.1 and dragLine 3 for all fifteen seconds.
		AiCarController clear = Traffic(0, 20), blocked = Traffic(3, 0);
		Run("down W", "wait 1.58", "up W");
		for (int i = 0; i < 15; i++) {
			Run("wait 1");
			Assert.Equal(7.1f, blocked.transform.position.x);
			Assert.Equal(3, blocked.dragLine);
		}
		Assert.Equal(-2.35f, clear.transform.position.x, 0);
		Assert.Equal(1, clear.dragLine);
	}

	[Fact]
	public void CloseFasterPassesChainCombos() {
		Race(1);
		Traffic(1, 10);
		Run("down W");
		string screen = "";
		// Up to 300 frames are stepped until the player overtakes the car 10 ahead. The pass adds
		// 100 to 102 points, plays a pass sound, and a second pass within two seconds chains to
		// x2.
		for (int i = 0; i < 300 && !screen.Contains("Combo x1"); i++) { screen = Run("wait 0.02"); }
		Assert.InRange(Score(Run("wait 0.02")) - Score(screen), 100, 102);
		Assert.True(controls.SNDPassed.Any(s => s.isPlaying()));
		Assert.DoesNotContain("Distance: 0.00", screen);
		Traffic(3, 10);
		Assert.Contains("ComboCount: Combo x2", Run("wait 2"));
	}

	[Fact]
	public void NoComboWhenTheCarPassedIsFaster() {
		Race(1);
		// A car 10 behind in the next lane is faster and passes the player, which starts no combo.
		Traffic(1, -10);
		Run("wait 2");
		Assert.False(controls.sliderCombo.gameObject.activeSelf);
	}

	[Fact]
	public void CrashStopsTheCarThenTheFinishPanelSavesRecordAndCoins() {
		Race(1);
		// A car 30 ahead in the player's lane causes the crash. Speed drops to 0, the crash sound
		// plays and the engine sound stops.
		Traffic(2, 30);
		Run("down W");
		while (!car.isDie) { Run("wait 0.02"); }
		Assert.Contains("Speed: 0", Run("wait 0.02"));
		Assert.Equal(0, car.SpeedGet());
		Assert.True(controls.SNDCrash.isPlaying());
		Assert.False(controls.SNDEngine.isPlaying());
		// One second later the finish panel shows the final score. It becomes the mode 1 record,
		// and the coins grow from 500 by the score.
		string screen = Run("wait 1");
		int score = int.Parse(Regex.Match(screen, @"Final score: (\d+)").Groups[1].Value);
		Assert.Contains("Record: " + score, screen);
		Assert.Equal(500 + score, gm.Coin);
		Assert.Contains("Record1: " + score, Run("click Menu", "click Play", "click Play"));
	}

	[Fact]
	public void ModeThreeRestartsTheCountdownAfterACrash() {
		Race(3);
		Traffic(2, 30);
		Run("down W");
		while (!car.isDie) { Run("wait 0.02"); }
		// In mode 3 a crash restarts the countdown at 3 instead of showing the finish panel.
		string screen = Run("wait 1");
		Assert.Contains("StartText: 3", screen);
		Assert.DoesNotContain("Final score", screen);
		Assert.False(car.isDie);
	}

	[Fact]
	public void ASecondHitDuringTheDelayDoesNothing() {
		Race(1);
		Run("down W", "wait 1");
		controls.Hit();
		Run("wait 0.5");
		// A second Hit 0.5 s after the first is ignored: the coins grow by the score only once,
		// and no Invoke is still pending.
		controls.Hit();
		string screen = Run("wait 1.5");
		Assert.Equal(500 + int.Parse(Regex.Match(screen, @"Final score: (\d+)").Groups[1].Value), gm.Coin);
		Assert.False(controls.IsInvoking());
	}
}
