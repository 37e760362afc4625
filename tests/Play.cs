using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Drives the example's scenes through its commands, as a player would.
static class Play
{
	static Play()
	{
		Commands.Setup();
	}

	// A first launch: nothing saved but the given keys, the game's statics as at start.
	public static void Start(string scene, params (string key, int value)[] prefs)
	{
		File.Delete("PlayerPrefs.txt");
		foreach ((string key, int value) in prefs)
			PlayerPrefs.SetInt(key, value);
		EnemyPosition.gameLevel = 0;
		ChangeGun.GunNumber = 0;
		Shoot.zombiNumber = 0;
		Setting.isSoundOff = false;
		GameOverScript.isNextButton = false;
		Host.quit = false;
		Host.Load(scene);
	}

	// A round of GamePlay on that level with that gun, as the menu would start it.
	public static void Round(int level, int gun, params (string key, int value)[] prefs)
	{
		Start("Menu", prefs);
		EnemyPosition.gameLevel = level;
		ChangeGun.GunNumber = gun;
		Host.Load("GamePlay");
	}

	// The result screen after a round on that level with that many kills.
	public static void Result(int level, int kills, params (string key, int value)[] prefs)
	{
		Start("Menu", prefs);
		EnemyPosition.gameLevel = level;
		Shoot.zombiNumber = kills;
		Host.Load("Gameover");
	}

	// Runs the commands and gives back what they printed.
	public static string Run(params string[] commands)
	{
		return Output(() =>
		{
			foreach (string command in commands)
				Commands.Run(command);
		});
	}

	public static string Output(Action act)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			act();
		}
		finally
		{
			Console.SetOut(console);
		}
		return output.ToString();
	}

	public static GameObject Find(string name)
	{
		return Commands.Named(name);
	}

	public static T Get<T>(string name) where T : class
	{
		return Find(name).GetComponent<T>();
	}

	public static bool Shown(string name)
	{
		GameObject g = Find(name);
		return g != null && g.activeInHierarchy;
	}

	public static string Text(string name)
	{
		return Get<Text>(name).text;
	}

	// Runs frames until the condition holds, at most for the given game time.
	public static bool Until(Func<bool> condition, float seconds)
	{
		bool met = false;
		Output(() =>
		{
			for (int i = 0; i < seconds / Time.deltaTime && !met; i++)
			{
				met = condition();
				if (!met)
					Host.Frame();
			}
		});
		return met || condition();
	}

	// What the ray from the object along its forward hits first, or null.
	public static GameObject Aimed(string from)
	{
		Transform t = Find(from).transform;
		return Physics.Raycast(t.position, t.forward, out RaycastHit hit) ? hit.transform.gameObject : null;
	}

	public static bool AimedAtEnemy(string from)
	{
		return Aimed(from)?.tag == "Boy";
	}

	// Waits until the cursor is on an enemy's body, then one frame more so that Shoot's own ray
	// sees it too; gives the body.
	public static GameObject AimAtEnemy(float seconds = 30)
	{
		Assert.True(Until(() => AimedAtEnemy("cursor"), seconds));
		GameObject body = Aimed("cursor");
		Host.Frame();
		return body;
	}
}
