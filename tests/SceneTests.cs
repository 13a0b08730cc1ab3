/*
 * Scene2 is rebuilt through Program.LoadScene2 with a seeded Random, and each test then steps
 * Engine frames directly and checks positions, velocities and PlayerStatus values. Load seeds,
 * clears held keys, rebuilds the scene, caches the new player and status, and steps once so every
 * script's Start has run before a test looks. Put and Touch drop the player onto a given x at
 * ground height and step, so trigger contacts fire on that frame. Column turns an x into a
 * ten-unit column for comparing what stands where. Engine.objects, Input.held and Time.time are
 * static and carry over from one test to the next.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Each test plays scene2 as the example builds it. The stand-in's scene is static, so all tests stand
// in this one class, which xunit runs one test at a time.
public class SceneTests {

	/// <summary>
	/// Set by Load; after a reload the scene holds new objects, so Reloaded compares against these.
	/// </summary>
	static GameObject player;
	static PlayerStatus status;

	static void Load(int seed) {
		Random.InitState(seed);
		Input.held.Clear();
		Program.LoadScene2();
		player = GameObject.Find("Player");
		status = GameObject.Find("PlayerStatus").GetComponent<PlayerStatus>();
		Play(1);
	}

	static void Play(int frames) {
		for (int i = 0; i < frames; i++) { Engine.Step(); }
	}

	static GameObject[] All(string name) { return Engine.objects.Where(o => o.activeSelf && o.name == name).ToArray(); }
	/// <summary>
	/// x/10 rounded, so a piece at 510 is column 51.
	/// </summary>
	static int Column(GameObject o) { return (int)System.Math.Round(o.transform.position.x / 10); }
	/// <summary>
	/// At y 1.99 the player's 2.98-high box has its bottom at 0.5, on a ground top, and overlaps
	/// the items standing on ground.
	/// </summary>
	static void Put(float x) { player.transform.position = new Vector3(x, 1.99f, 0); }
	static void Touch(GameObject o) {
		Put(o.transform.position.x);
		Play(1);
	}
	static Rigidbody2D Body { get { return player.GetComponent<Rigidbody2D>(); } }
	static bool Reloaded { get { return GameObject.Find("Player") != player; } }

	[Fact]
	public void LevelGenerationPadsBothEndsAndMovesLevelEnd() {
		Load(1);
		GameObject[] generated = Engine.objects.Where(o => o.activeSelf && (o.name.StartsWith("ground") || o.name.StartsWith("level"))).ToArray();
		// Columns -3 to -1 and 50 to 52 each hold one ground piece and nothing else.
		Assert.All(new[] { -3, -2, -1, 50, 51, 52 }, c => Assert.Equal(new[] { "ground" }, generated.Where(o => Column(o) == c).Select(o => o.name)));
		Assert.All(generated, o => Assert.Equal(Column(o) * 10, o.transform.position.x));
		Assert.Equal(510, GameObject.Find("LevelEnd").transform.position.x);
	}

	[Fact]
	public void LevelKeepsGapsPlatformsAndBoxesApart() {
		for (int seed = 0; seed < 20; seed++) {
			Load(seed);
			bool Has(string name, int c) { return All(name).Any(o => Column(o) == c); }
			for (int c = 0; c < 50; c++) {
				Assert.True(Has("ground", c) || Has("ground", c - 1) || Has("level1", c - 1) || Has("level1", c - 2));
				Assert.True(!Has("level1", c) || Has("ground", c));
				Assert.True(!Has("level2", c) || Has("level1", c));
				foreach (string level in new[] { "ground", "level1", "level2" }) {
					// A box never shares a column with a coin, heart or monster of its own level.
					Assert.True(!Has(level + "Box", c) || !Has(level + "Coin", c) && !Has(level + "Heart", c) && !Has(level + "Monster", c));
				}
			}
		}
	}

	[Fact]
	public void RunningAddsSpeedAndFacesLeftOnlyWhileMovingLeft() {
		Load(1);
		Animator animator = player.GetComponent<Animator>();
		Input.held.Add(KeyCode.LeftArrow);
		Play(1);
		Assert.Equal(-5, Body.velocity.x);
		Assert.True(player.transform.localScale.x < 0);
		Assert.Equal(1, animator.GetInteger("PlayerAnimState"));
		Input.held.Clear();
		Play(1);
		Assert.True(player.transform.localScale.x > 0);
		Assert.Equal(0, animator.GetInteger("PlayerAnimState"));
		Input.held.Add(KeyCode.RightArrow);
		Play(1);
		Assert.Equal(0, Body.velocity.x);
	}

	[Fact]
	public void JumpingFromTheGround() {
		Load(1);
		Input.held.Add(KeyCode.UpArrow);
		Play(1);
		// Jump speed 50 less one frame of gravity: 9.81*10*0.02 = 1.962, so 48.038.
		Assert.Equal(50 - 9.81f * 10 * 0.02f, Body.velocity.y, 3);
	}

	[Fact]
	public void NoJumpInMidairNorFromTheFallTrigger() {
		Load(1);
		Input.held.Add(KeyCode.UpArrow);
		player.transform.position = new Vector3(-20, 10, 0);
		Play(1);
		Assert.True(Body.velocity.y < 0);
		// The ray starts 0.01 above the fall trigger's top.
		player.transform.position = new Vector3(-20, -7.99f, 0);
		Play(1);
		Assert.True(Body.velocity.y < 0);
	}

	[Fact]
	public void EscapeEndsTheKeyScript() {
		// Escape is held for one frame and the 50 frames of right never run, so the player stays
		// at x -20.
		Program.Play(new StringReader("esc 1\nright 50\n"));
		Assert.True(Application.quit);
		Assert.Equal(-20, GameObject.Find("Player").transform.position.x);
	}

	[Fact]
	public void CameraEasesTowardThePlayersX() {
		Load(1);
		Put(100);
		Play(1);
		Vector3 camera = GameObject.Find("Main Camera").transform.position;
		// The gap of 120 from -20 to 100 closes by 0.04 per frame, leaving the camera at -15.2.
		Assert.Equal(-20 + 120 * 0.04f, camera.x, 3);
		Assert.Equal(3, camera.y);
		Assert.Equal(-10, camera.z);
	}

	[Fact]
	public void BackgroundScrollsWithTheCamerasX() {
		Load(1);
		Material material = GameObject.Find("Main Camera").GetComponent<Renderer>().material;
		Assert.Equal(-0.2f, material.GetTextureOffset("_MainTex").x, 5);
	}

	[Fact]
	public void CoinBobsAndSpins() {
		Load(1);
		GameObject coin = All("groundCoin")[0];
		Play(5);
		// 1.5 is the ground coin's rest height: top 0.5 plus 1.
		Assert.Equal(1.5f + 0.5f * Mathf.Sin(Time.time * 10), coin.transform.position.y, 4);
		Assert.Equal(360 * Time.time, coin.transform.eulerAngles.y, 3);
	}

	[Fact]
	public void CoinGivesTenPointsAndGoes() {
		Load(1);
		GameObject coin = All("groundCoin")[0];
		Touch(coin);
		Assert.Equal(10, status.points);
		Assert.DoesNotContain(coin, Engine.objects);
	}

	[Fact]
	public void HeartStaysAtThreeLivesAndGivesOneBelow() {
		Load(1);
		// A heart with no monster in its column, so only the heart's trigger fires.
		GameObject heart = All("groundHeart").First(h => !All("groundMonster").Any(m => Column(m) == Column(h)));
		Touch(heart);
		Assert.Equal(3, status.life);
		Assert.Contains(heart, Engine.objects);
		status.life = 2;
		// Moving away for a frame ends the overlap, so the next Touch is a fresh contact that
		// fires again.
		Put(-20);
		Play(1);
		Touch(heart);
		Assert.Equal(3, status.life);
		Assert.DoesNotContain(heart, Engine.objects);
	}

	[Fact]
	public void MonsterChasesOnlyWithinTwentyUnits() {
		Load(1);
		Rigidbody2D monster = All("groundMonster")[0].GetComponent<Rigidbody2D>();
		float x = monster.transform.position.x;
		// At 25 units off the monster stays still; at 15 it heads toward the player at speed 1.
		Put(x + 25);
		Play(3);
		Assert.Equal(0, monster.velocity.x);
		Put(x - 15);
		Play(1);
		Assert.Equal(-1, monster.velocity.x);
	}

	[Fact]
	public void MonsterTakesALifeAndGoes() {
		Load(1);
		GameObject monster = All("groundMonster")[0];
		Touch(monster);
		Assert.Equal(2, status.life);
		Assert.DoesNotContain(monster, Engine.objects);
	}

	[Fact]
	public void FallingIntoAGapKillsThePlayer() {
		Load(1);
		Put(Enumerable.Range(0, 50).First(c => !All("ground").Any(g => Column(g) == c)) * 10);
		Play(60);
		// The fall sends life from 3 straight to -1 rather than down by one.
		Assert.Equal(-1, status.life);
		Vector3 fallTrigger = GameObject.Find("FallTrigger").transform.position;
		Assert.Equal(player.transform.position.x, fallTrigger.x);
		Assert.Equal(-10, fallTrigger.y);
	}

	[Fact]
	public void GameOverReloadsThreeSecondsAfterLifeReachesMinusOne() {
		Load(1);
		for (int hit = 0; hit < 3; hit++) { status.decreaseLife(); }
		// 200 frames are 4 seconds at life 0 with no reload; after the fourth hit the reload comes
		// between frames 140 and 160, that is 2.8 to 3.2 seconds.
		Play(200);
		Assert.False(Reloaded);
		status.decreaseLife();
		Play(140);
		Assert.False(Reloaded);
		Play(20);
		Assert.True(Reloaded);
	}

	[Fact]
	public void LevelEndReloadsTheScene() {
		Load(1);
		// 510 is where LevelEnd ends up.
		Put(510);
		Play(1);
		Assert.True(Reloaded);
	}
}
