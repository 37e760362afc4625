/*
 * These tests cover the Prototype scene: clicking through the scope to kill an enemy, firing
 * bullets with A, enemies wandering, the bullet camera, keyboard walking, and per-level zombie
 * tuning read from the saved CurrentLevel. `Until` runs frames until a condition holds, and
 * `Aimed` casts a ray from an object's position along its forward.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class PrototypeTests
{
	[Fact]
	public void ClickKillsTheEnemyAtTheCentreOfView()
	{
		Start("Prototype");
		// The test waits until the centre ray hits nothing, so the first click only switches to
		// the scope view.
		Assert.True(Until(() => Aimed("Main Camera") == null, 30));
		Run("click");
		Assert.True(Shown("ScopeCamera") && Shown("SecondPanel"));
		Assert.False(Shown("FirstPanel"));

		Assert.True(Until(() => AimedAtEnemy("Main Camera"), 60));
		// The ray hits the body, and the enemy is the body's parent.
		GameObject body = Aimed("Main Camera"), boy = body.transform.parent.gameObject;
		Run("click");
		// The texture name is taken from the enemy's name minus its first three characters, in
		// lower case. For example, BoyFat gives blood_fat.
		string blood = "blood_" + boy.name.Substring(3).ToLower();
		Assert.Equal(blood, body.GetComponent<Renderer>().material.mainTexture.name);
		Assert.Equal("Dead", boy.GetComponent<Animation>().lastPlayed);
		Assert.Equal(0f, boy.GetComponent<NavMeshAgent>().speed);
		Assert.False(Shown("ScopeCamera") || Shown("SecondPanel"));
		Assert.True(Shown("Main Camera") && Shown("FirstPanel"));
		// The dead enemy still exists at 1.4 seconds and is destroyed by 1.5, when Unity's bool
		// conversion turns false.
		Run("wait 1.4");
		Assert.True(boy);
		Run("wait 0.1");
		Assert.False(boy);
	}

	[Fact]
	public void HoldingAFiresBulletsThatComeToRestOnThePlane()
	{
		Start("Prototype");
		// The bullet starts exactly at `bulletPoint`.
		Run("hold A 0.02");
		GameObject bullet = Find("Bullet");
		Assert.True(bullet.activeInHierarchy);
		Transform point = Find("bulletPoint").transform;
		Vector3 start = point.position, ahead = point.forward;
		Assert.Equal(start, bullet.transform.position);
		// Each step prints the logged line, and here it appears exactly once.
		string log = Run("hold A 0.08", "wait 0.06");
		Assert.Single(log.Split('\n'), l => l == "jdfnhsdjklsk");
		// Each step takes it further along the line it was fired on, down to the plane.
		Vector3 moved = bullet.transform.position - start;
		// The direction of travel must match the firing point's forward to within 1e-4.
		Assert.True((moved / moved.magnitude - ahead).magnitude < 1e-4f);
		log = Run("wait 0.3");
		// Three more steps print the line, and then the bullet is destroyed.
		Assert.Equal(3, log.Split('\n').Count(l => l == "jdfnhsdjklsk"));
		Assert.False(bullet);

		log = Run("wait 1", "hold A 1", "wait 0.4");
		// Holding A for a second prints the line eight times in total, and no bullet is left
		// active afterwards.
		Assert.Equal(8, log.Split('\n').Count(l => l == "jdfnhsdjklsk"));
		Assert.False(Shown("Bullet"));
	}

	[Fact]
	public void EnemiesWanderBetweenTheDestinationPoints()
	{
		Start("Prototype");
		Transform destination = Find("Destination").transform;
		// The destination points are the children named 1 to 26.
		Vector3[] points = Enumerable.Range(1, 26).Select(i => destination.FindChild(i.ToString()).position).ToArray();
		NavMeshAgent[] agents = new[] { "BoyFat", "BoyRed", "BoyYellow" }.Select(Get<NavMeshAgent>).ToArray();
		// One frame lets each agent pick its first destination.
		Run("wait 0.02");
		var seen = agents.Select(a => new System.Collections.Generic.HashSet<string>()).ToArray();
		// Every destination must be one of the points, and each agent must reach at least three
		// distinct ones within 60 seconds.
		Assert.True(Until(() =>
		{
			for (int i = 0; i < 3; i++)
			{
				Assert.Contains(agents[i].destination, points);
				seen[i].Add(agents[i].destination.ToString());
			}
			return seen.All(s => s.Count >= 3);
		}, 60));
	}

	[Fact]
	public void BulletCameraWatchesTheVictimThenTheBullet()
	{
		Start("Prototype");
		Vector3 victim = Find("BoyFat").transform.position;
		// The arguments are the target, the bullet and a position.
		Run("call CameraBullet.SetUp BoyFat bulletPoint 0,0,0");
		Transform cam = Find("BulletCamera").transform;
		Vector3 offset = cam.position - victim;
		// The camera is placed 2 to 4 units above the victim and within -25 to 24 on x and z.
		Assert.InRange(offset.y, 2, 4);
		Assert.InRange(offset.x, -25, 24);
		Assert.InRange(offset.z, -25, 24);
		Vector3 toBullet = Find("bulletPoint").transform.position - cam.position;
		Vector3 look = cam.forward, want = toBullet / toBullet.magnitude;
		// A dot product above 0.9999 means the camera's forward is within about 0.8° of the
		// direction to the bullet.
		Assert.True(look.x * want.x + look.y * want.y + look.z * want.z > 0.9999f);

		// `View` switches the camera's target to BoyRed.
		Run("call CameraBullet.View BoyRed bulletPoint 0,0,0");
		Assert.Equal("BoyRed", Get<CameraBullet>("BulletCamera").Target.name);
	}

	[Fact]
	public void KeysWalkThePlayerTheWayItFaces()
	{
		Start("Prototype");
		Transform player = Find("Player").transform;
		CharacterMotor motor = Get<CharacterMotor>("Player");
		// Holding W for a second moves z into the range -4.2 to -4, and holding D then moves x
		// into 5.8 to 6.
		Run("hold W 1");
		Assert.InRange(player.position.z, -4.2f, -4f);
		Run("hold D 1");
		Assert.InRange(player.position.x, 5.8f, 6f);
		Assert.Contains("inputJump True", Run("hold Space 1", "show Player"));

		// Turned 90°, forward is +x and right is -z, so W plus D gives a unit diagonal with x > 0
		// and z < 0.
		player.eulerAngles = new Vector3(0, 90, 0);
		Host.Hold(KeyCode.W, true);
		Host.Hold(KeyCode.D, true);
		Run("wait 0.02");
		Host.Hold(KeyCode.W, false);
		Host.Hold(KeyCode.D, false);
		Assert.Equal(1f, motor.inputMoveDirection.magnitude, 4);
		Assert.True(motor.inputMoveDirection.x > 0 && motor.inputMoveDirection.z < 0);
	}

	[Fact]
	public void SavedLevelTunesTheZombieCounts()
	{
		// Saved CurrentLevel 3 yields 15 small, 10 big, 25 in total and a wait of 55.
		Start("Prototype", ("CurrentLevel", 3));
		GameLevels levels = Get<GameLevels>("Levels");
		Assert.Equal(new[] { 15, 10, 25, 55 }, new[] { levels.ZombieSmaller, levels.ZombieBig, levels.totalZombie, levels.waitTime });

		Start("Prototype", ("CurrentLevel", 7));
		Assert.Contains("ZombieSmaller 22, ZombieBig 21, ZombieBrute 2, ZombieMaster 0, totalZombie 45, waitTime 75", Run("show Levels"));

		// With no CurrentLevel saved, a new GameLevels keeps its set fields and reports 4 objects
		// after one frame.
		File.Delete("PlayerPrefs.txt");
		GameLevels kept = new GameObject("Tuning").AddComponent<GameLevels>();
		kept.ZombieSmaller = 9;
		kept.waitTime = 33;
		Run("wait 0.02");
		Assert.Equal(4, kept.NoOfObjects);
		Assert.Equal(9, kept.ZombieSmaller);
		Assert.Equal(33, kept.waitTime);
	}
}
