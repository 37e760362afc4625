using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class GamePlayTests
{
	static Transform[] Enemies()
	{
		Transform boys = Find("Boys").transform;
		return Enumerable.Range(0, boys.childCount).Select(boys.GetChild).ToArray();
	}

	[Fact]
	public void EnemyWavesWalkTheirPointsAndTimersEndTheRound()
	{
		Round(1, 1);
		EnemyPosition spawner = Get<EnemyPosition>("Destination");
		Assert.Equal("1", Text("LevelText"));
		Transform[] enemies = Enemies();
		Assert.Equal(new[] { "Zombie1", "Zombie2", "Zombie3", "Zombie4", "Zombie5" }, enemies.Select(e => e.gameObject.name));
		for (int i = 0; i < 5; i++)
		{
			Assert.Equal(spawner.level1EnemyPosition[2 * i].transform.position, enemies[i].position);
			Assert.Contains(enemies[i].FindChild("cr_1").GetComponent<SkinnedMeshRenderer>().materials[1].mainTexture, spawner.enemyTexture);
		}
		Assert.False(Shown("TimerBox"));
		Vector3 start = spawner.level1EnemyPosition[0].transform.position, end = spawner.level1EnemyPosition[1].transform.position;
		Func<Vector3, bool> near = p => (enemies[0].position - p).magnitude < 0.1f;
		Assert.True(Until(() => near(end), 30));
		Assert.True(Until(() => near(start), 30));
		Assert.True(Until(() => near(end), 30));

		Round(2, 1);
		Assert.Equal(12, Enemies().Length);

		Round(3, 1);
		Assert.Equal(20, Enemies().Length);
		Assert.True(Shown("TimerBox"));
		Run("wait 1");
		Assert.Equal("104", Text("Timer"));
		Assert.True(Until(() => Host.scene == "Gameover", 105));
		Assert.Contains(Host.Objects, g => g.name == "Mission");

		Round(4, 1);
		Assert.True(Shown("TimerBox") && Shown("RedLine"));
		Assert.Empty(Enemies());
		Run("wait 1");
		Assert.Equal("89", Text("Timer"));
		Assert.Single(Enemies());
		Run("wait 3");
		Assert.Equal(2, Enemies().Length);
		Vector3 exit = Find("EndPoint").transform.position;
		Func<Transform, bool> leaving = e => e.GetComponent<NavMeshAgent>() is NavMeshAgent a && a.destination == exit;
		Assert.True(Until(() => Enemies().Any(leaving), 60));
		// It turned to the exit at its end point, and has taken one step since.
		float x = Enemies().First(leaving).position.x;
		Assert.Contains(Get<EnemyPosition>("Destination").level4EnemyPosition.Skip(10), end => Math.Abs(end.transform.position.x - x) < 0.15f);
		Assert.True(Until(() => Host.scene == "Gameover", 2.1f));
	}

	[Fact]
	public void SniperMissesReloadsAndKillsInSlowMotion()
	{
		Round(1, 1);
		Camera view = Get<Camera>("Main Camera");
		Assert.Equal("10", Text("Rounds"));
		Run("wait 1.1");
		Assert.Equal("Building2", Aimed("cursor").name);
		Run("press Fire");
		Assert.Equal("9", Text("Rounds"));
		Animation gun = Get<Animation>("Sniper");
		Assert.Equal("Shoot", gun.lastPlayed);
		GameObject effect = Host.Objects.Single(g => g.name.StartsWith("HitEffect") && g.activeInHierarchy);
		Assert.False(Shown("Fire"));
		Run("wait 1.1");
		Assert.False(effect);
		Assert.Equal("Reload", gun.lastPlayed);
		Assert.Equal("reload", Get<AudioSource>("Player").clip.name);
		Run("wait 2");
		Assert.True(Shown("Fire"));
		Assert.Equal("sniper_shot", Get<AudioSource>("Player").clip.name);

		GameObject aimed = AimAtEnemy().transform.parent.gameObject;
		Run("press Fire");
		Assert.False(aimed.GetComponent<NavMeshAgent>().enabled);
		Assert.Equal("1", Text("Kills"));
		Assert.True(Shown("Bullet"));
		// The bullet kills what it touches first, mostly the enemy aimed at.
		Func<Transform, bool> dying = e => e.GetComponent<Animation>().lastPlayed?.StartsWith("Dead_") == true;
		Assert.True(Until(() => Enemies().Any(dying), 2.1f));
		GameObject enemy = Enemies().First(dying).gameObject;
		Assert.False(Shown("Bullet"));
		Run("wait 2");
		Assert.Equal(5f, view.fieldOfView, 1);
		// The view widens back smoothly, without holding at 5.
		Assert.True(Until(() => view.fieldOfView > 5.5f, 2));
		Assert.InRange(view.fieldOfView, 5.5f, 7);
		Run("wait 1.1");
		Assert.False(enemy);
		Assert.True(Until(() => view.fieldOfView > 66.7f, 3));
		Assert.True(Shown("FirstPanel") && Shown("cursor"));

		for (int kills = 1; kills < 5; kills++)
		{
			Assert.True(Until(() => Shown("Fire"), 10));
			AimAtEnemy(60);
			Run("press Fire");
		}
		Assert.Equal("5", Text("Kills"));
		Run("wait 2.9");
		Assert.Equal("GamePlay", Host.scene);
		Run("wait 0.2");
		Assert.Equal("Mission Success", Text("Mission"));
	}

	[Fact]
	public void SniperOutOfRoundsEndsTheRound()
	{
		Round(1, 1);
		Run("drag 0 1000");
		Assert.Null(Aimed("cursor"));
		for (int shot = 0; shot < 10; shot++)
		{
			Assert.True(Until(() => Shown("Fire"), 4));
			Run("wait 0.1", "press Fire");
			// A shot at the sky is a miss, and the sniper reloads.
			Assert.False(Shown("Fire"));
		}
		Assert.Equal("Gameover", Host.scene);
		Assert.Equal("Mission fail", Text("Mission"));

		Round(1, 1);
		Run("press Settings", "press Menu");
		Assert.Equal("Menu", Host.scene);
		Round(1, 1);
		Run("press GameOver");
		Assert.Equal("Gameover", Host.scene);
	}

	[Theory]
	[InlineData(2, 24, 12)]
	[InlineData(3, 40, 20)]
	[InlineData(4, 50, 0)]
	public void GunsKillAtOnceReloadAndRunOut(int gun, int rounds, int reloadAt)
	{
		Round(1, gun);
		Assert.Equal(rounds.ToString(), Text("Rounds"));
		Run("wait 1.1");
		GameObject body = AimAtEnemy();
		Run("press Fire");
		Animation death = body.transform.parent.GetComponent<Animation>();
		Assert.Equal("Build", body.tag);
		Assert.Equal("Dead_Back", death.lastPlayed);
		Assert.InRange(death["Dead_Back"].speed, 1.5f, 2.5f);
		Run("wait 3");
		Assert.False(body);

		Run("drag 0 100");
		for (int left = rounds - 1; left > reloadAt; left--)
			Run("wait 0.5", "press Fire");
		Assert.False(Shown("Fire"));
		Run("wait 3.5");
		Assert.True(Shown("Fire"));
		Assert.Equal("Reload", Get<Animation>(new[] { "", "", "Pistol", "Ak47", "M4A1" }[gun]).lastPlayed);
		Assert.Equal(gun == 4 ? "50" : reloadAt.ToString(), Text("Rounds"));
		for (int left = reloadAt; left > 0; left--)
			Run("wait 0.5", "press Fire");
		Assert.Equal(gun == 4 ? "GamePlay" : "Gameover", Host.scene);
	}

	[Fact]
	public void ScopeZoomsBySliderAndBack()
	{
		Round(1, 1);
		Camera view = Get<Camera>("Main Camera");
		Run("press Zoom");
		Assert.Equal(24f, view.fieldOfView);
		Assert.True(Shown("SecondPanel"));
		Assert.False(Shown("FirstPanel") || Shown("cursor"));
		Assert.Equal(1f, Get<UnityEngine.UI.Slider>("Slider").value);
		Run("slide 0.5");
		Assert.Equal(14f, view.fieldOfView);
		Assert.False(Get<SecondCameraMove>("Main Camera").enabled);
		Run("drag 100 0");
		Assert.Equal(Vector3.forward, Find("Main Camera").transform.forward);
		Run("wait 0.4");
		Assert.True(Get<SecondCameraMove>("Main Camera").enabled);
		Run("press Unzoom");
		Assert.Equal(66.8f, view.fieldOfView);
		Assert.True(Shown("FirstPanel") && Shown("cursor"));
		Assert.False(Shown("SecondPanel"));
	}

	[Fact]
	public void DraggingTurnsTheCameraWithinItsLimits()
	{
		Round(1, 1);
		Transform cam = Find("Main Camera").transform;
		Func<double> yaw = () => Math.Atan2(cam.forward.x, cam.forward.z) * 180 / Math.PI;
		Func<double> pitch = () => -Math.Asin(cam.forward.y) * 180 / Math.PI;
		Run("drag 100 0");
		Assert.Equal(20, yaw(), 2);
		Run("drag 1000 0");
		Assert.Equal(58, yaw(), 2);
		Run("drag -2000 0");
		Assert.Equal(-60, yaw(), 2);
		Run("drag 0 -1000");
		Assert.Equal(30, pitch(), 2);
		Run("drag 0 1000");
		Assert.Equal(-25, pitch(), 2);
	}

	[Fact]
	public void SettingsToggleSoundAndReload()
	{
		Round(1, 1);
		Assert.Equal(1f, Get<AudioSource>("Player").volume);
		Assert.Equal(0.4f, Get<AudioSource>("Destination").volume);
		Run("press Settings");
		Assert.True(Shown("Reload") && Shown("Menu") && Shown("PlayAgain"));
		Run("press Settings");
		Assert.False(Shown("Reload") || Shown("Menu") || Shown("PlayAgain"));
		Run("press SoundOff");
		Assert.Equal(0f, Get<AudioSource>("Player").volume);
		Assert.Equal(0f, Get<AudioSource>("Destination").volume);
		Assert.True(Shown("SoundOn"));
		Assert.False(Shown("SoundOff"));

		Host.Load("GamePlay");
		Assert.Equal(0f, Get<AudioSource>("Destination").volume);
		Host.Load("Gameover");
		Assert.Equal(0f, Get<AudioSource>("Canvas").volume);
		Host.Load("GamePlay");
		Run("press SoundOn");
		Assert.Equal(1f, Get<AudioSource>("Player").volume);
		Assert.Equal(0.4f, Get<AudioSource>("Destination").volume);
		Assert.False(Setting.isSoundOff);

		GameObject before = Find("Player");
		Run("press Settings", "press Reload");
		Assert.True(Shown("LoadingPanel"));
		Run("wait 2");
		Assert.False(before);
		Assert.Equal("GamePlay", Host.scene);
	}

	[Fact]
	public void FpsCounterShowsTheFramesOfASecond()
	{
		Round(1, 1);
		Run("wait 2");
		Assert.InRange(int.Parse(Get<GUIText>("FPS").text), 49, 52);
	}
}
