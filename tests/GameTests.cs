/*
 * Runs the game through Host.Run commands on the stub engine and checks the scenes, the stored
 * values, the animation clips and the ad counters. Each test starts from the state the constructor
 * resets, loads a level, issues commands that each advance time by whole frames, and then reads
 * objects through GameObject.Find. Since the engine's state is static, the tests depend on running
 * one at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// One class, so the tests run one after another over the engine's shared state.
public class GameTests
{
	/// <summary>
	/// xUnit builds a new instance for every test, so this runs before each one. The variable
	/// points PlayerPrefs at a temporary file, which is deleted so that every GetInt reads 0.
	/// Clearing the list drops kept objects as well, and Register simply overwrites the same level
	/// entries.
	/// </summary>
	public GameTests()
	{
		string prefs = Path.Combine(Path.GetTempPath(), "game-tests-prefs.txt");
		Environment.SetEnvironmentVariable("PLAYERPREFS", prefs);
		File.Delete(prefs);
		GameObject.all.Clear();
		Input.acceleration = Vector3.zero;
		Host.Register();
	}

	/// <summary>
	/// The one frame after loading lets each script's Start run before the test reads anything.
	/// </summary>
	static void Load(string level)
	{
		Application.LoadLevel(level);
		Run("wait 0.02");
	}

	/// <summary>
	/// A null result means the command ran, so any refused command fails the test right here.
	/// </summary>
	static void Run(params string[] commands)
	{
		foreach (var c in commands) Assert.Null(Host.Run(c));
	}

	/// <summary>
	/// Throws NullReferenceException when the object is inactive or missing, since Find then
	/// returns null.
	/// </summary>
	static T Part<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

	[Fact]
	public void SplashShowsHomeAfterThreeSeconds()
	{
		Application.LoadLevel("Splash");
		// 145 frames (2.9 s) must stay on Splash; 10 more bring the total to 3.1 s, past three
		// seconds.
		Run("wait 2.9");
		Assert.Equal("Splash", Application.loadedLevelName);
		Run("wait 0.2");
		Assert.Equal("Home", Application.loadedLevelName);
	}

	[Fact]
	public void TapShowsLoadingAndLoadsGame()
	{
		Load("Home");
		var loading = Part<TextMesh>("Loading");
		Run("tap Tap");
		Assert.Equal("Loading...", loading.text);
		Assert.Equal("Game", Application.loadedLevelName);
	}

	[Fact]
	public void TiltSteersAndScoresWholeSeconds()
	{
		Load("Game");
		var perso = GameObject.Find("Perso2").transform;
		Run("tilt 0.5 0");
		float x = perso.position.x;
		Run("wait 1");
		// A tilt of 0.5 is expected to move the player 5 per second, and a tilt of 3 only 10, not
		// 30, so the sideways move is capped.
		Assert.Equal(x + 5, perso.position.x, 2);
		Run("tilt 3 0");
		x = perso.position.x;
		Run("wait 1");
		Assert.Equal(x + 10, perso.position.x, 2);
		// 1 + 1 + 50 + 1 + 50 = 103 frames, or 2.06 s, which shows as the whole number 2.
		Assert.Equal("Score : 2", Part<TextMesh>("Score").text);
		perso.rotation = Quaternion.Euler(new Vector3(50, 0, 0));
		Run("wait 0.02");
		// An angle of 50 is held back to 35; -20 comes out as 355, which is -5 wrapped by
		// Transform.eulerAngles.
		Assert.Equal(35, perso.eulerAngles.x);
		perso.rotation = Quaternion.Euler(new Vector3(-20, 0, 0));
		Run("wait 0.02");
		Assert.Equal(355, perso.eulerAngles.x);
	}

	[Fact]
	public void JumpPushesOncePerJump()
	{
		Load("Game");
		var body = Part<Rigidbody>("Perso2");
		Run("space");
		Assert.True(Tilt.isjumping);
		Run("wait 0.6", "space");
		Assert.Equal(700, body.force.y);
		Run("wait 0.2", "space", "tap Jump", "tap Jump");
		// Each push adds 700 to y, so 2100 means three pushes in all over the five presses.
		Assert.Equal(2100, body.force.y);
	}

	[Fact]
	public void ObstacleStopsTheRun()
	{
		PlayerPrefs.SetInt("score", 5);
		Load("Game");
		// A bonus and a crystal do not stop the run; only the obstacle does, and it also stores
		// the score.
		Run("wait 2", "hit Perso2 bonus", "hit Crystal Perso2");
		Assert.True(Translantiate.canMove);
		Assert.Null(GameObject.Find("Restart"));
		Run("hit Perso2 Obstacle");
		Assert.False(Translantiate.canMove);
		Assert.Equal("stun", Part<Animation>("boy1").clip);
		Assert.NotNull(GameObject.Find("Restart"));
		Assert.Equal(7, PlayerPrefs.GetInt("score"));
	}

	[Fact]
	public void BonusAddsAPoint()
	{
		PlayerPrefs.SetInt("points", 4);
		Load("Game");
		Run("hit Perso2 bonus");
		Assert.Equal(5, PlayerPrefs.GetInt("points"));
	}

	[Fact]
	public void CrystalIsPickedUp()
	{
		Load("Game");
		GameObject.Find("Perso2").transform.position = new Vector3(3, 0, 0);
		Run("enter Crystal Perso2");
		Assert.Null(GameObject.Find("Crystal"));
		// The crystal's clone appears at the player's x.
		Assert.Equal(3, GameObject.Find("cry(Clone)").transform.position.x);
		Assert.Equal(1, PlayerPrefs.GetInt("crystal"));
	}

	[Fact]
	public void GroundScrollsAndRenewsItself()
	{
		Load("Game");
		var sol = GameObject.Find("Sol").transform;
		float z = sol.position.z;
		Run("wait 1");
		// At the starting speed the ground moves 13 per second. A piece pushed to -445 is
		// destroyed and replaced by a clone at 445, and the speed rises to 15.
		Assert.Equal(z - 13, sol.position.z, 2);
		sol.position = new Vector3(0, -160, -445);
		Run("wait 0.02");
		Assert.DoesNotContain(GameObject.all, o => o.transform == sol);
		Assert.Equal(445, GameObject.Find("Sol(Clone)").transform.position.z);
		Assert.Equal(15, Tilt.vitesseSol);
		Run("hit Perso2 Obstacle");
		z = GameObject.Find("Sol").transform.position.z;
		Run("wait 1");
		// After an obstacle the ground stays still, and a restart sets the speed back to 13.
		Assert.Equal(z, GameObject.Find("Sol").transform.position.z);
		Run("tap Restart");
		Assert.Equal(13, Tilt.vitesseSol);
	}

	[Fact]
	public void CharacterAnimationFollowsTheTilt()
	{
		Load("Game");
		var animation = Part<Animation>("boy1");
		var clips = new List<string>();
		foreach (var c in new[] { "tilt -0.5 0", "tilt 0.5 0", "tilt 0.1 0", "space", "tilt 0.1 0.5" }) {
			// Each command runs one frame, and the clip is read right after it.
			Run(c);
			clips.Add(animation.clip);
		}
		Assert.Equal(new[] { "left", "right", "idle", "jump", "acc" }, clips);
	}

	[Fact]
	public void RestartReloadsTheLevel()
	{
		Load("Game");
		Run("wait 2", "space", "hit Perso2 Obstacle", "tap Restart");
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Equal("idle", Part<Animation>("boy1").clip);
		Assert.Null(GameObject.Find("Restart"));
		Assert.Equal("Score : 0", Part<TextMesh>("Score").text);
		Assert.True(Translantiate.canMove);
	}

	[Fact]
	public void StatsShowStoredValues()
	{
		PlayerPrefs.SetInt("score", 42);
		Load("Home");
		Assert.Equal("score 42", Part<TextMesh>("score").text);
		Assert.Equal("points 0", Part<TextMesh>("points").text);
	}

	[Fact]
	public void LogoTurns100DegreesASecond()
	{
		Load("Home");
		var logo = GameObject.Find("Logo").transform;
		float y = logo.eulerAngles.y;
		Run("wait 1");
		Assert.Equal(y + 100, logo.eulerAngles.y, 2);
	}

	[Fact]
	public void BannersShowOnlyOnTheirScene()
	{
		Application.LoadLevel("Splash");
		Run("wait 3.1");
		AdMobPlugin petit = Part<AdMobPlugin>("BannierePetit"), grand = Part<AdMobPlugin>("BanniereGrand");
		Assert.Equal(AdMobPlugin.AdSize.BANNER, petit.size);
		Assert.Equal(AdMobPlugin.AdSize.MEDIUM_RECTANGLE, grand.size);
		Assert.True(grand.bannerLoaded && grand.bannerShown);
		Assert.False(petit.bannerShown);
		Run("tap Tap");
		Assert.True(petit.bannerLoaded && petit.bannerShown);
		Assert.False(grand.bannerShown);
	}

	[Fact]
	public void InterstitialsShowByTheirPercentage()
	{
		Load("Game");
		var zone = Part<InterstitielTrigger>("Zone");
		zone.pourcentage = 0;
		Run("enter Zone perdu");
		zone.pourcentage = 100;
		// At 100 percent, entering with Obstacle shows nothing, while entering with perdu shows
		// one interstitial.
		Run("enter Zone Obstacle", "enter Zone perdu");
		Assert.Equal(1, Part<AdMobPlugin>("Zone").interstitialsShown);
		var tilt = Part<Tilt>("Perso2");
		tilt.pourcentage = 0;
		Run("hit Perso2 Obstacle");
		tilt.pourcentage = 100;
		Run("hit Perso2 Obstacle");
		Assert.Equal(1, Part<AdMobPlugin>("Perso2").interstitialsShown);
		var restart = Part<AdMobPlugin>("Restart");
		Part<Interstitiel>("Restart").pourcentage = 100;
		Run("tap Restart");
		Assert.Equal(1, restart.interstitialsShown);
	}

	[Fact]
	public void InterstitialsShowOnRequestAndAfterTwoSeconds()
	{
		Load("Home");
		var camera = Part<AdMobPlugin>("Camera");
		Run("wait 1.9");
		Assert.Equal(0, camera.interstitialsShown);
		Run("wait 0.2");
		Assert.Equal(1, camera.interstitialsShown);
		// Two requests 0.1 s apart give two interstitials, and the flag is cleared again
		// afterwards.
		Run("tap Tap", "ad", "wait 0.1", "ad");
		Assert.Equal(2, Part<AdMobPlugin>("Ads").interstitialsShown);
		Assert.False(InterstitielBool.showAdd);
	}

	[Fact]
	public void CameraSortsOrthographically()
	{
		Load("Home");
		Assert.Equal(TransparencySortMode.Orthographic, Part<Camera>("Camera").transparencySortMode);
	}

	[Fact]
	public void GuiHelpersCloseTheirGroups()
	{
		var open = new List<int>();
		GuiX.Horizontal(() => open.Add(GUILayout.open));
		GuiX.Vertical(() => open.Add(GUILayout.open));
		GuiX.VerticalStyled(new GUIStyle(), () => open.Add(GUILayout.open));
		GuiX.VerticalStyled(null, () => open.Add(GUILayout.open));
		// Exactly one group is open inside each callback, a null style included, and every group
		// is closed afterwards.
		Assert.Equal(new[] { 1, 1, 1, 1 }, open);
		Assert.Equal(0, GUILayout.open);
	}

	[Fact]
	public void HostRefusesBadCommands()
	{
		Load("Game");
		float time = Time.timeSinceLevelLoad;
		Assert.Equal("unknown command: fly", Host.Run("fly"));
		Assert.Equal("bad number: wait x", Host.Run("wait x"));
		Assert.Equal("no active object named 'Restart'", Host.Run("tap Restart"));
		// Refused commands run no frame, so the time since load is unchanged.
		Assert.Equal(time, Time.timeSinceLevelLoad);
	}
}
