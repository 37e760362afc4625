/*
 * These tests drive the result screen the way a player would. Each `Result` call wipes the save
 * file, resets the game's statics, sets the finished level and the kill count, and then loads the
 * Gameover scene. The assertions then read on-screen text, button alpha, saved PlayerPrefs and the
 * scene `Host` now holds. Store purchases succeed only when `OpenIAB.DeliverForTest` hands over a
 * product, and `Round` then starts play with the bought bonus.
 */
using System.Linq;
using OnePF;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class GameoverTests
{
	/// <summary>
	/// These are the result screen's buttons. The purchase box hides every one of them, and Back
	/// shows them all again.
	/// </summary>
	static readonly string[] buttons = { "PlayAgain", "Next", "Quit", "Menu", "Purchase" };

	[Fact]
	public void ResultScreenJudgesTheRoundAndMovesOn()
	{
		// A win on level 1 with 5 kills saves Level 2 and leaves Next fully opaque.
		Result(1, 5);
		Assert.Equal("Mission Success", Text("Mission"));
		Assert.Equal(2, PlayerPrefs.GetInt("Level"));
		Assert.Equal(1f, Get<Text>("Next").color.a);
		Assert.Equal(0.4f, Get<AudioSource>("Canvas").volume);
		Run("press Purchase");
		Assert.True(Shown("PurchaseBox"));
		Assert.DoesNotContain(buttons, Shown);
		Run("press Back");
		Assert.All(buttons, b => Assert.True(Shown(b)));
		Assert.False(Shown("PurchaseBox"));
		Run("press Next");
		Assert.Equal("Menu", Host.scene);
		Assert.True(Shown("LevelPanel"));
		Assert.Equal(1f, Get<Image>("Level2").color.a);
		// With Level 3 already saved, a win on level 1 keeps the saved level at 3 rather than
		// lowering it to 2.
		Result(1, 5, ("Level", 3));
		Assert.Equal(3, PlayerPrefs.GetInt("Level"));

		// Two kills on level 1 is a failure, so Next drops to alpha 0.2 and pressing it stays on
		// Gameover.
		Result(1, 2);
		Assert.Equal("Mission fail", Text("Mission"));
		Assert.Equal(0.2f, Get<Text>("Next").color.a);
		Run("press Next");
		Assert.Equal("Gameover", Host.scene);
		Run("press PlayAgain");
		Assert.Equal("GamePlay", Host.scene);
		Assert.Equal(1, EnemyPosition.gameLevel);

		// PlayAgain carries the finished level into `EnemyPosition.gameLevel` and the level label
		// of the new round.
		Result(2, 12);
		Run("press PlayAgain");
		Assert.Equal(2, EnemyPosition.gameLevel);
		Assert.Equal("2", Text("LevelText"));

		Result(1, 0);
		Run("press Menu");
		Assert.Equal("Menu", Host.scene);
		// The flag is set after `Result` and reloaded with `Host.Load`, because `Start` would
		// reset it to false.
		Setting.isSoundOff = true;
		Host.Load("Gameover");
		Assert.Equal(0f, Get<AudioSource>("Canvas").volume);
		Run("press Quit");
		Assert.True(Host.quit);
	}

	[Fact]
	public void NextIsUsableAfterAWinBelowLevelFourOrWhenALaterLevelIsSaved()
	{
		Result(3, 20);
		Assert.Equal(1f, Get<Text>("Next").color.a);
		Result(4, 25);
		Assert.Equal("Mission Success", Text("Mission"));
		Assert.Equal(5, PlayerPrefs.GetInt("Level"));
		Assert.Equal(0.2f, Get<Text>("Next").color.a);
		// After a failure on level 2, Next is still usable because a later level, 3, is saved.
		Result(2, 3, ("Level", 3));
		Assert.Equal(1f, Get<Text>("Next").color.a);
		// On level 4, even a saved Level 5 leaves Next dimmed.
		Result(4, 3, ("Level", 5));
		Assert.Equal(0.2f, Get<Text>("Next").color.a);
	}

	[Fact]
	public void PurchasesAreRefusedUnlessTheStoreDelivers()
	{
		// The store messages are printed while the scene loads, so the load itself is captured.
		string log = Output(() => Result(1, 0));
		Assert.Contains("Billing is supported", log);
		Assert.Contains("Query inventory succeeded", log);
		log = Run("press Purchase", "press BuyTime", "press BuyCoinAndTime");
		// Both buy buttons fail before any delivery, the box stays open, and neither bonus key is
		// saved.
		Assert.Equal(2, log.Split('\n').Count(l => l.StartsWith("Purchase failed")));
		Assert.True(Shown("PurchaseBox"));
		Assert.Equal(0, PlayerPrefs.GetInt("purchaseTime") + PlayerPrefs.GetInt("purchaseTimewithcoin"));

		// The god-mode product credits `purchaseTime`, closes the box and brings the buttons back.
		OpenIAB.DeliverForTest(OpenDemo.SKU_GOD_MODE);
		Assert.False(Shown("PurchaseBox"));
		Assert.All(buttons, b => Assert.True(Shown(b)));
		Assert.Equal(1, PlayerPrefs.GetInt("purchaseTime"));
		// A round with `purchaseTime` saved shows 119 on the timer after one second.
		Round(4, 1, ("purchaseTime", 1));
		Run("wait 1");
		Assert.Equal("119", Text("Timer"));

		Result(1, 0);
		Run("press Purchase");
		OpenIAB.DeliverForTest(OpenDemo.SKU_REPAIR_KIT);
		Assert.False(Shown("PurchaseBox"));
		Assert.Equal(1, PlayerPrefs.GetInt("purchaseTimewithcoin"));
		// The repair-kit bonus, `purchaseTimewithcoin`, shows 20 rounds and 134 on the timer after
		// one second.
		Round(3, 1, ("purchaseTimewithcoin", 1));
		Assert.Equal("20", Text("Rounds"));
		Run("wait 1");
		Assert.Equal("134", Text("Timer"));
	}

	[Fact]
	public void OneAdShowsAfterTheResultScreenOpens()
	{
		// The ad appears between 2 and 2.2 seconds after the screen opens, and not again in the
		// next two seconds.
		Result(1, 0);
		Assert.DoesNotContain("Ad shown", Run("wait 2"));
		Assert.Contains("Ad shown", Run("wait 0.2"));
		Assert.DoesNotContain("Ad shown", Run("wait 2"));
	}
}
