/*
 * Checks GameManager without the play driver: after Engine.Reset, values set on one GameManager
 * are read back by a second, new one, and the record keeps only the higher score per mode.
 */
using UnityEngine;
using Xunit;

public class GameManagerTests {
	[Fact]
	public void PriceStaysInSlotZeroUntilBoughtAndStateGoesThroughPlayerPrefs() {
		Engine.Reset();
		GameManager gm = new GameManager();
		// Slot 0 of each car holds its price: car 0 reads 0, car 1 reads 1000 and car 2 reads
		// 2000, until writing 0 there marks the car as bought.
		Assert.Equal(0, gm.CarCharacterUpgradeGet(0, 0));
		Assert.Equal(1000, gm.CarCharacterUpgradeGet(1, 0));
		Assert.Equal(0, gm.CarCharacterUpgradeGet(1, 2));
		gm.CarCharacterUpgradeSet(1, 0, 0);
		gm.CarCharacterUpgradeSet(1, 2, 3);
		gm.Coin = 42;
		gm.EffectValueSet("MotionBlur", true);
		GameManager again = new GameManager();
		Assert.Equal(0, again.CarCharacterUpgradeGet(1, 0));
		Assert.Equal(3, again.CarCharacterUpgradeGet(1, 2));
		Assert.Equal(2000, again.CarCharacterUpgradeGet(2, 0));
		Assert.Equal(42, again.Coin);
		Assert.True(again.EffectValueGet("MotionBlur"));
		Assert.False(again.EffectValueGet("MyAutoGaz"));
	}

	[Fact]
	public void RecordKeepsOnlyTheBestScorePerMode() {
		Engine.Reset();
		GameManager gm = new GameManager();
		// The lower score of 200 for mode 1 does not replace 300, while mode 2 takes its first
		// score as is.
		gm.RecordSet(1, 300);
		gm.RecordSet(1, 200);
		gm.RecordSet(2, 50);
		Assert.Equal(300, gm.RecordGet(1));
		Assert.Equal(50, gm.RecordGet(2));
	}
}
