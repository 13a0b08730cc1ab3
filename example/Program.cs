// The engine host's part: builds scene2's objects in code, as the scene file would hold them, and
// plays frames from a key script read on standard input.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class Program {

	/// <summary>
	/// Maps the words a script line may use to keys; a word not listed here, such as "none", is
	/// skipped, so no key is held for that line.
	/// </summary>
	static Dictionary<string, KeyCode> keys = new Dictionary<string, KeyCode> {
		{ "left", KeyCode.LeftArrow }, { "right", KeyCode.RightArrow }, { "up", KeyCode.UpArrow }, { "esc", KeyCode.Escape } };

	public static void Main() { Play(Console.In); }

	// Each line holds keys joined by '+' (or none) and a number of frames, such as "right+up 1".
	public static void Play(TextReader script) {
		LoadScene2();
		int frame = 0;
		string line;
		while (!Application.quit && (line = script.ReadLine()) != null) {
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// Held keys are replaced, not added to, on each line, so a key lasts only for its own
			// line's frames.
			Input.held.Clear();
			foreach (string key in words[0].Split('+')) {
				if (keys.ContainsKey(key)) { Input.held.Add(keys[key]); }
			}
			// The second word is the frame count, so every line needs one; the loop also stops
			// mid-line once quit is set, so no frame after that is stepped.
			for (int n = int.Parse(words[1]); n > 0 && !Application.quit; n--) {
				Engine.Step();
				// The frame count runs on across lines; with deltaTime at 0.02, every 50th frame
				// is one more simulated second.
				if (++frame % 50 == 0) { Print(); }
			}
		}
		Print();
	}

	public static void LoadScene2() {
		// Registering the builder by name lets Engine.Load, and any later reload of "scene2", run
		// it again on an emptied scene.
		Engine.levels["scene2"] = BuildScene2;
		Engine.Load("scene2");
	}

	static void Print() {
		Vector3 player = GameObject.Find("Player").transform.position;
		PlayerStatus status = GameObject.Find("PlayerStatus").GetComponent<PlayerStatus>();
		Console.WriteLine("time {0:0.00}  player ({1:0.0}, {2:0.0})  life {3}  points {4}  camera {5:0.0}", Time.time,
			player.x, player.y, status.life, status.points, GameObject.Find("Main Camera").transform.position.x);
	}

	static GameObject Box(string name, float x, float y, float width, float height, bool trigger) {
		GameObject made = new GameObject(name);
		made.transform.position = new Vector3(x, y, 0);
		Collider2D box = made.AddComponent<Collider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
		return made;
	}

	static void BuildScene2() {
		Console.WriteLine("scene2 loads");
		// Height 2.98 at y 2 puts the player's bottom at 0.51, just above a ground top of 0.5, so
		// it lands on the first step.
		GameObject player = Box("Player", -20, 2, 1, 2.98f, false);
		player.tag = "Player";
		player.AddComponent<Rigidbody2D>().gravityScale = 10;
		player.AddComponent<Animator>();
		player.AddComponent<PlayerController>();
		new GameObject("PlayerStatus").AddComponent<PlayerStatus>();
		Box("FallTrigger", -20, -10, 10, 1, true).AddComponent<FallTrigger>();
		Box("LevelEnd", 0, 2, 1, 10, true).AddComponent<LevelEndTrigger>();
		GameObject camera = new GameObject("Main Camera");
		camera.transform.position = new Vector3(-20, 3, -10);
		camera.AddComponent<CameraFollowPlayer>().target = player;
		camera.AddComponent<Renderer>();
		camera.AddComponent<TextureOffset>();
		// The inspector's prefabs: ground and two platform heights, each with what stands on it.
		LevelGenerator generator = new GameObject("LevelGenerator").AddComponent<LevelGenerator>();
		string[] levels = { "ground", "level1", "level2" };
		for (int i = 0; i < 3; i++) {
			// Each platform is 1 high and centred at i*5, so top is its upper face: 0.5, 5.5 and
			// 10.5; coins and hearts sit at top+1, while monsters and boxes, 1 high, rest on it at
			// top+0.5.
			float top = i * 5 + 0.5f;
			GameObject coin = Box(levels[i] + "Coin", 0, top + 1, 1, 1, true), heart = Box(levels[i] + "Heart", 0, top + 1, 1, 1, true);
			GameObject monster = Box(levels[i] + "Monster", 0, top + 0.5f, 1, 1, true);
			coin.AddComponent<CoinAnim>();
			coin.AddComponent<CoinTrigger>();
			heart.AddComponent<HeartTrigger>();
			monster.AddComponent<Rigidbody2D>().gravityScale = 10;
			monster.AddComponent<MonsterController>();
			monster.AddComponent<MonsterTrigger>();
			GameObject[] prefabs = { Box(levels[i], 0, i * 5, 10, 1, false), coin, heart, monster, Box(levels[i] + "Box", 0, top + 0.5f, 1, 1, false) };
			foreach (GameObject prefab in prefabs) {
				// Inactive objects are left out of Find, physics and the frame step; copies made
				// by Instantiate here start active.
				prefab.SetActive(false);
				// Each prefab goes into the public field named after it, e.g. "level1Coin" into
				// level1CoinPrefab; GetField returns null for a name with no such field, and
				// SetValue then throws.
				typeof(LevelGenerator).GetField(prefab.name + "Prefab").SetValue(generator, prefab.transform);
			}
		}
	}
}
