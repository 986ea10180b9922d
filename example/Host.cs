// The start: the host's part that the engine would play. It builds the scenes from src/'s classes,
// loads "Splash", then turns each line of standard input into frames and a phone's input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host
{
	/// <summary>
	/// Length in seconds of one simulated frame; "wait 1" becomes round(1 / 0.02) = 50 frames.
	/// </summary>
	public const float Step = 0.02f;

	/// <summary>
	/// Prints the first scene, then answers each input line with either the scene after the command
	/// or the command's error line; the loop ends when ReadLine returns null at the end of input.
	/// </summary>
	public static void Main()
	{
		Register();
		// Register has to run first: LoadLevel looks the name up in Application.levels, and the
		// dictionary indexer throws on a name that was never added.
		Application.LoadLevel("Splash");
		Console.Write(Show());
		string line;
		while ((line = Console.ReadLine()) != null) {
			string error = Run(line);
			Console.Write(error == null ? Show() : error + "\n");
		}
	}

	public static void Register()
	{
		// Each lambda rebuilds its scene from nothing when LoadLevel runs it; objects from the
		// previous scene are gone by then unless they were kept.
		Application.levels["Splash"] = () => {
			Add("Launcher").AddComponent<Launcher>();
			var petit = Add("BannierePetit");
			petit.AddComponent<AdMobPlugin>();
			petit.AddComponent<BannierePetit>().nomScene = "Game";
			var grand = Add("BanniereGrand");
			grand.AddComponent<AdMobPlugin>();
			grand.AddComponent<BanniereGrand>().nomScene = "Home";
		};
		Application.levels["Home"] = () => {
			var loading = Add("Loading").AddComponent<TextMesh>();
			Add("Tap").AddComponent<Tap>().loading = loading;
			foreach (var key in new[] { "score", "points", "crystal" }) {
				var stats = Add(key);
				var texte = stats.AddComponent<TextMesh>();
				texte.text = key;
				var s = stats.AddComponent<Stats>();
				s.prefkey = key;
				s.texte = texte;
			}
			var camera = Add("Camera");
			camera.AddComponent<Camera>();
			camera.AddComponent<RageCamera>();
			camera.AddComponent<AdMobPlugin>();
			camera.AddComponent<CustomInterstitial>();
			Add("Logo").AddComponent<Rotate>();
		};
		Application.levels["Game"] = () => {
			// Prefabs: kept by the scripts, never in the scene.
			var cry = new GameObject("cry");
			var segment = new GameObject("Sol");
			// The prefab's sol array holds the prefab itself, and the array is shared by clones
			// made through MemberwiseClone, so every renewed piece still points back to this
			// prefab.
			segment.AddComponent<Translantiate>().sol = new[] { segment };

			// Two ground pieces, at z 0 and z 445.
			foreach (var z in new[] { 0f, 445f }) {
				var sol = Add("Sol");
				sol.transform.position = new Vector3(0, -160, z);
				sol.AddComponent<Translantiate>().sol = new[] { segment };
			}
			var restart = Add("Restart");
			restart.AddComponent<Restart>();
			restart.AddComponent<AdMobPlugin>();
			restart.AddComponent<Interstitiel>();
			// The object is deactivated only after AddComponent has called OnEnable on it. From
			// here Find returns null for "Restart" and Frame skips it until a script activates it.
			restart.SetActive(false);
			var perso = Add("Perso2");
			perso.AddComponent<Rigidbody>();
			perso.AddComponent<AdMobPlugin>();
			var tilt = perso.AddComponent<Tilt>();
			tilt.score = Add("Score").AddComponent<TextMesh>();
			tilt.restart = restart;
			tilt.cry = cry;
			var boy = Add("boy1");
			boy.AddComponent<Animation>();
			boy.AddComponent<AnimPerso>();
			var jump = Add("Jump");
			jump.AddComponent<AdMobPlugin>();
			jump.AddComponent<Tilt>().isJump = true;
			Add("Obstacle");
			Add("bonus");
			Add("Crystal").tag = "crystal";
			var zone = Add("Zone");
			zone.AddComponent<AdMobPlugin>();
			zone.AddComponent<InterstitielTrigger>();
			Add("perdu");
			var ads = Add("Ads");
			ads.AddComponent<AdMobPlugin>();
			ads.AddComponent<InterstitielBool>();
		};
	}

	/// <summary>
	/// Unlike a bare new GameObject, an object made here is in the scene and is found, shown and
	/// updated.
	/// </summary>
	static GameObject Add(string name)
	{
		var o = new GameObject(name);
		GameObject.all.Add(o);
		return o;
	}

	// Runs one command; returns the line to print instead of the scene when it can't.
	public static string Run(string line)
	{
		// Empty entries are dropped, so repeated spaces do not shift the arguments. A missing
		// argument reads as "", which makes Number throw FormatException and yields "bad number".
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string Arg(int i) => i < w.Length ? w[i] : "";
		float Number(int i) => float.Parse(Arg(i), CultureInfo.InvariantCulture);
		// Only active objects match; an unknown or inactive name throws ArgumentException, which
		// the catch below turns into the returned line.
		GameObject Find(int i) => GameObject.Find(Arg(i)) ?? throw new ArgumentException("no active object named '" + Arg(i) + "'");
		try {
			switch (Arg(0)) {
				case "wait":
					// Runs round(seconds / Step) frames, for example "wait 2.9" gives 145. A wait
					// shorter than half a step runs no frame at all. It returns here, so the
					// single frame at the end is skipped.
					for (int n = (int)Math.Round(Number(1) / Step); n > 0; n--) Time.Frame(Step);
					return null;
				case "tilt":
					// The tilt stays in Input until the next tilt command.
					Input.acceleration = new Vector3(Number(1), Number(2), 0);
					break;
				case "space":
					// Frame clears the key at its end, so a press is seen by exactly the one frame
					// run after this command.
					Input.key = KeyCode.Space;
					break;
				case "tap":
					var tapped = Find(1);
					// Both messages arrive with no frame between them.
					tapped.SendMessage("OnMouseDown");
					tapped.SendMessage("OnMouseUp");
					break;
				case "hit":
					GameObject a = Find(1), b = Find(2);
					// Each side is told of the other, as a collision would report it to both
					// bodies, a first.
					a.SendMessage("OnCollisionEnter", new Collision { gameObject = b });
					b.SendMessage("OnCollisionEnter", new Collision { gameObject = a });
					break;
				case "enter":
					GameObject zone = Find(1), other = Find(2);
					zone.SendMessage("OnTriggerEnter", new Collider { gameObject = other });
					other.SendMessage("OnTriggerEnter", new Collider { gameObject = zone });
					break;
				case "ad":
					InterstitielBool.showAdd = true;
					break;
				default:
					return "unknown command: " + line;
			}
		}
		catch (FormatException) { return "bad number: " + line; }
		catch (ArgumentException e) { return e.Message; }
		// Every other successful command runs one frame, so its effect shows in the printed scene.
		// Failed commands return before this point, so they leave the time unchanged.
		Time.Frame(Step);
		return null;
	}

	public static string Show()
	{
		// Header: the scene name, the time since load to two decimals, the ground speed and the
		// three stored values.
		string s = string.Format(CultureInfo.InvariantCulture, "{0} {1:0.00}s speed {2} score {3} points {4} crystal {5}\n",
			Application.loadedLevelName, Time.timeSinceLevelLoad, Tilt.vitesseSol,
			PlayerPrefs.GetInt("score"), PlayerPrefs.GetInt("points"), PlayerPrefs.GetInt("crystal"));
		// Lists active objects only, in the order of GameObject.all, with position, wrapped Euler
		// angles and each component's part.
		foreach (var o in GameObject.all.Where(o => o.activeSelf))
			s += "  " + o.name + " " + o.transform.position + " " + o.transform.eulerAngles + string.Concat(o.components.Select(Part)) + "\n";
		return s;
	}

	/// <summary>
	/// A component not matched here adds nothing. A plugin shows its banner state only once a
	/// banner was requested, and its interstitial count only when it is above zero.
	/// </summary>
	static string Part(Component c) => c switch {
		TextMesh t => " text \"" + t.text + "\"",
		Animation a => " clip " + a.clip,
		Rigidbody r => " force " + r.force,
		Camera k => " sort " + k.transparencySortMode,
		AdMobPlugin m => (m.bannerLoaded ? (m.bannerShown ? " banner shown" : " banner hidden") : "")
			+ (m.interstitialsShown > 0 ? " interstitials " + m.interstitialsShown : ""),
		_ => ""
	};
}
