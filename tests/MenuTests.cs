/*
 * These tests cover the menu scene: its panels, which levels the saved Level unlocks, the gun
 * carousel and the camera aspect. `Start` wipes the save file and the statics before loading,
 * while `Host.Load` reloads the scene and keeps the statics, which lets the tests set sound-off or
 * `isNextButton` beforehand.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class MenuTests
{
	[Fact]
	public void MainMenuOpensItsPanelsAndQuits()
	{
		Start("Menu");
		Assert.True(Shown("StagePanel"));
		Assert.False(Shown("LevelPanel"));
		Assert.Equal(0.7f, Get<AudioSource>("MainMenu").volume);
		Run("press MainMenu.playGame");
		Assert.True(Shown("LevelPanel"));
		Assert.False(Shown("StagePanel"));

		Start("Menu");
		Run("press About");
		Assert.True(Shown("AboutPanel"));
		Assert.False(Shown("StagePanel"));
		Run("press AboutBack", "press Levels");
		Assert.True(Shown("LevelPanel"));
		Assert.False(Shown("AboutPanel"));

		// With `isNextButton` set, the menu opens straight on the level panel and clears the flag,
		// so the next load shows the stage panel again.
		Setting.isSoundOff = true;
		GameOverScript.isNextButton = true;
		Host.Load("Menu");
		Assert.True(Shown("LevelPanel"));
		Assert.Equal(0f, Get<AudioSource>("MainMenu").volume);
		Assert.False(GameOverScript.isNextButton);
		Run("press LevelBack", "press Quit");
		Assert.True(Host.quit);
	}

	[Fact]
	public void LevelChoiceOpensTheSavedLevelsOnly()
	{
		Start("Menu");
		Run("press Play");
		// Pressing Play with nothing saved writes Level 1.
		Assert.Equal(1, PlayerPrefs.GetInt("Level"));
		Assert.Equal(1f, Get<Image>("Level1").color.a);
		// A level's Lock image is hidden once the level is unlocked and shown while it is locked.
		Assert.False(Find("Level1").transform.FindChild("Lock").GetComponent<Image>().enabled);
		Assert.True(Find("Level2").transform.FindChild("Lock").GetComponent<Image>().enabled);
		// Choosing a level beyond the saved one does not open the gun panel.
		Run("press LevelSelection.levelSelection 2");
		Assert.False(Shown("GunPanel"));
		Run("press LevelBack");
		Assert.True(Shown("StagePanel"));
		Assert.False(Shown("LevelPanel"));

		// Saved Level 3 unlocks level 3, while level 4 stays faded. Choosing level 3 sets
		// `gameLevel` to 3.
		Start("Menu", ("Level", 3));
		Run("press Play");
		Assert.Equal(1f, Get<Image>("Level3").color.a);
		Assert.True(Get<Image>("Level4").color.a < 1);
		Run("press Level3");
		Assert.True(Shown("GunPanel"));
		Assert.False(Shown("LevelPanel"));
		Assert.Equal(3, EnemyPosition.gameLevel);

		// A saved Level above 4 is brought down to 4 when Play is pressed.
		Start("Menu", ("Level", 9));
		Run("press Play");
		Assert.Equal(4, PlayerPrefs.GetInt("Level"));
	}

	[Fact]
	public void GunChoiceSlidesThroughTheGunsAndStartsTheRound()
	{
		Start("Menu", ("Level", 2));
		Run("press Play", "press Level1");
		Assert.Equal(1, ChangeGun.GunNumber);
		// The carousel slides during the one-second wait. Gun 2 is the pistol, at x = -1600.
		Run("press Next", "wait 1");
		Assert.Equal(2, ChangeGun.GunNumber);
		Assert.Equal("Pistol", Text("GunName"));
		Assert.Equal("100", Text("GunPower"));
		Assert.Equal("12", Text("GunCapacity"));
		Assert.Equal(-1600f, Find("Carousel").transform.localPosition.x, 1);
		Assert.True(Shown("Next") && Shown("Previous") && Shown("PlayWith"));
		Assert.False(Shown("LockGun"));

		// Gun 3 is locked, so LockGun replaces PlayWith. Previous is hidden right after the press,
		// before any wait.
		Run("press Next");
		Assert.Equal("Ak-47", Text("GunName"));
		Assert.False(Shown("PlayWith"));
		Assert.True(Shown("LockGun"));
		Assert.False(Shown("Previous"));
		// M4A1 is gun 4, the last one, so Next is hidden.
		Run("wait 1", "press Next", "wait 1");
		Assert.Equal("M4A1", Text("GunName"));
		Assert.False(Shown("Next"));
		Assert.True(Shown("Previous"));
		// Two Previous presses with no wait between them move only one gun, from 4 to 3.
		Run("press Previous", "press Previous", "wait 1");
		Assert.Equal(3, ChangeGun.GunNumber);
		Run("press Previous", "wait 1");
		Assert.True(Shown("Next") && Shown("Previous") && Shown("PlayWith"));

		Run("press GunBack");
		Assert.True(Shown("LevelPanel"));
		Assert.False(Shown("GunPanel"));
		// PlayWith shows the loading panel, and within two seconds GamePlay loads with the pistol
		// under the main camera.
		Run("press Level1", "press PlayWith");
		Assert.True(Shown("LoadingPanel"));
		Run("wait 2");
		Assert.Equal("GamePlay", Host.scene);
		Assert.NotNull(Find("Main Camera").transform.FindChild("Pistol"));
	}

	[Fact]
	public void CamerasGetAFourByThreeView()
	{
		// Both the menu camera and the gameplay cameras get a 4:3 aspect.
		Start("Menu");
		Assert.Equal(4f / 3, Get<Camera>("Main Camera").aspect);
		Start("GamePlay");
		Assert.Equal(4f / 3, Get<Camera>("Main Camera").aspect);
		Assert.Equal(4f / 3, Get<Camera>("ScopeCamera").aspect);
	}
}
