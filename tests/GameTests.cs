/*
 * Plays the game end to end through the same commands a player types, checking the printed output,
 * GlobalVariables and the engine's live objects. Each test gets a new instance. Its constructor
 * points the saved values at a fresh temporary file, resets the shared globals, captures the
 * console and rebuilds the title, and Dispose deletes the file. StartRound and Spawn put a round
 * into a known state and drop a pickup or asteroid onto the player, so most checks are timed in
 * whole frames of 0.02 s.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests : IDisposable
{
	readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
	readonly StringWriter output = new();

	public GameTests()
	{
		PlayerPrefs.Open(prefs);
		GlobalVariables.muted = false;
		GlobalVariables.playTime = 120f;
		Console.SetOut(output);
		// Program.Start rather than Main, so no input loop runs; Engine.Start also drops objects
		// kept across loads, so an earlier test's sound copies do not carry over.
		Program.Start();
	}

	public void Dispose() => File.Delete(prefs);

	// Runs the commands as typed into the start program and returns what it printed.
	string Run(params string[] lines)
	{
		output.GetStringBuilder().Clear();
		foreach (string line in lines)
		{
			Program.Run(line);
		}
		return output.ToString();
	}

	readonly Dictionary<string, GameObject> prefabs = new();

	// Goes from the title into a round, with no ad. Unless spawning, the spawners are taken out,
	// keeping their prefabs, so that nothing comes by chance.
	void StartRound(bool spawning = false)
	{
		GlobalVariables.playTime = 0;
		Run("wait 1", "click Button - Play");
		foreach (GameObject spawner in Engine.objects.Where(o => !spawning && o.name.StartsWith("Spawner")).ToList())
		{
			prefabs[spawner.name] = spawner.GetComponent<Instantiation>().spawnItem;
			// Destroy only queues the spawner; it goes at the end of the next frame, after that
			// frame has run its updates once more.
			UnityEngine.Object.Destroy(spawner);
		}
	}

	// A copy of the spawner's prefab, made on the player.
	GameObject Spawn(string spawner) =>
		(GameObject)UnityEngine.Object.Instantiate(prefabs[spawner], Find("Sprite - Player").transform.position, Quaternion.Euler(0, 0, 0));

	static GameObject Find(string name) => GameObject.Find(name);

	static bool Shown(string name) => Find(name).GetComponent<SpriteRenderer>().enabled;

	static bool Muted(string name) => Find(name).GetComponent<AudioSource>().mute;

	static float Width(string name) => Find(name).GetComponent<RectTransform>().offsetMax.x;

	[Fact]
	public void Title_ShowsTheSavedBestAndTheVersion()
	{
		// look runs no frame, so this is the text the title set in its first frame.
		Assert.Contains("Text - High Score: HIGH SCORE: 0.0m", Run("look"));
		PlayerPrefs.SetFloat("HighScore", 123.4f);
		PlayerPrefs.Open(prefs);
		// SetFloat writes the file and Open rereads it, so the rebuilt title takes the score from
		// disk.
		Program.Start();
		string shown = Run("look");
		Assert.Contains("scene: title", shown);
		Assert.Contains("Text - High Score: HIGH SCORE: 123.4m", shown);
		Assert.Contains("Text - Version: Version: 1.0", shown);
	}

	[Fact]
	public void UnreadableLinesAndUnknownNames_PrintAnErrorAndTheGameGoesOn()
	{
		// KeyCode has no Enter, so Enum.Parse throws ArgumentException; Nothing is no object's
		// name, x is no float and bogus is no command. Each of the four prints one error and runs
		// no frame, and the final wait 1 prints the title as usual.
		string shown = Run("bogus", "wait x", "hold Enter 1", "click Nothing", "wait 1");
		Assert.Equal(4, shown.Split("error:").Length - 1);
		Assert.EndsWith("scene: title" + Environment.NewLine + "Text - High Score: HIGH SCORE: 0.0m" + Environment.NewLine + "Text - Version: Version: 1.0" + Environment.NewLine, shown);
	}

	[Fact]
	public void Play_ShowsTheAdOnlyAfterMoreThan120SecondsOfPlaySinceTheLast()
	{
		// Advertisement.Show keeps isShowing true for 3 s of game time, so 2 s after the click the
		// scene is still ads, and after 2 s more it has become the game.
		string shown = Run("wait 1", "click Button - Play", "wait 2");
		Assert.Contains("ad: video", shown);
		Assert.EndsWith("scene: ads" + Environment.NewLine, shown);
		Assert.Contains("scene: game", Run("wait 2"));

		// LoadScene only sets the pending name; the first frame of the next wait ends by building
		// the title.
		SceneManager.LoadScene("title");
		shown = Run("wait 1", "click Button - Play");
		Assert.DoesNotContain("ad:", shown);
		Assert.Contains("scene: game", shown);

		Run("wait 120");
		SceneManager.LoadScene("title");
		Assert.Contains("ad: video", Run("wait 1", "click Button - Play"));
	}

	[Fact]
	public void Sounds_AreMadeOnceOutliveSceneChangesAndPlayOnClicks()
	{
		Assert.Contains("sound: Audio - Select(Clone)", Run("wait 1", "click Button - Play", "wait 5"));
		SceneManager.LoadScene("title");
		Assert.Contains("sound: Audio - Select(Clone)", Run("wait 1", "click Toggle - Mute"));
		foreach (string name in new[] { "Audio - Select(Clone)", "Audio - Cancel(Clone)", "Audio - Music(Clone)", "PlayTime(Clone)" })
		{
			Assert.Single(Engine.objects, o => o.name == name);
		}
	}

	[Fact]
	public void Mute_SilencesEverySourceUntilTheToggleIsClickedAgain()
	{
		Run("wait 1", "click Toggle - Mute");
		string shown = Run("click Button - Play", "look");
		Assert.DoesNotContain("sound:", shown);
		Assert.Contains("Audio - Music(Clone) at (0.00, 0.00), muted", shown);

		SceneManager.LoadScene("title");
		Run("wait 1");
		Assert.True(GameObject.Find("Toggle - Mute").GetComponent<Toggle>().isOn);
		Assert.Contains("sound: Audio - Select(Clone)", Run("click Toggle - Mute", "wait 1", "click Button - Play"));
	}

	[Fact]
	public void RoundStart_ResetsTheRoundAndHangsThePlayerAtTheLeft()
	{
		GlobalVariables.speedModifier = 0.5f;
		GlobalVariables.invincible = true;
		GlobalVariables.boostReady = false;
		GlobalVariables.currentDistance = 500;
		StartRound();
		Assert.Contains("Text - Debug1: SpeedMod: 1.00 ... Invincible: False ... BoostReady: True", Run("wait 2"));
		Assert.InRange(GlobalVariables.currentDistance, 4f, 5f);
		Vector3 position = Find("Sprite - Player").transform.position;
		Assert.Equal(-7.467f, position.x, 0.001f);
		Assert.Equal(0f, position.y);
	}

	[Fact]
	public void Ascend_ClimbsOnARightTouchOrUpWithTheFlameAndTheJetpackSound()
	{
		StartRound();
		// Screen x 1000 lies right of the centre at 640 of the 1280 pixels; x 200, used in the
		// boost test, lies left of it.
		Run("touch 1000 360 1");
		Transform player = Find("Sprite - Player").transform;
		float top = player.position.y;
		Assert.True(top > 1);
		// The touch loosens FreezeAll to these two flags, and with FreezePositionY off the physics
		// step lets gravity and thrust move the player up and down.
		Assert.Equal(RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezeRotation, player.GetComponent<Rigidbody2D>().constraints);
		Assert.True(Shown("Sprite - Flame"));
		Assert.False(Muted("Audio - Jetpack"));

		Run("wait 2");
		Assert.True(player.position.y < top);
		Assert.False(Shown("Sprite - Flame"));
		Assert.True(Muted("Audio - Jetpack"));

		float falling = player.GetComponent<Rigidbody2D>().velocity.y;
		Run("hold UpArrow 1");
		Assert.True(player.GetComponent<Rigidbody2D>().velocity.y > falling + 4);
		Assert.True(Shown("Sprite - Flame"));
		Assert.False(Muted("Audio - Jetpack"));

		GlobalVariables.muted = true;
		Run("hold UpArrow 1");
		Assert.True(Muted("Audio - Jetpack"));
	}

	[Fact]
	public void Boost_NeedsAFullMeterAndTriplesTheSpeedFor1Point5Seconds()
	{
		StartRound();
		Run("wait 1", "hold Space 0.1");
		Assert.Equal(3f, GlobalVariables.speedModifier);
		Assert.True(Shown("Sprite - Flame Boost"));
		Assert.Equal(0f, Width("Image - Boost Meter"));
		Run("wait 1.3");
		// The boost began within the 0.1 s hold, so 0.1 + 1.3 = 1.4 s is still inside 1.5 s, and
		// 0.2 s more, 1.6 s, is past it.
		Assert.Equal(3f, GlobalVariables.speedModifier);
		Run("wait 0.2");
		Assert.Equal(1f, GlobalVariables.speedModifier);
		Assert.False(Shown("Sprite - Flame Boost"));

		Run("wait 2", "hold Space 0.1");
		// The meter emptied by the first boost is not yet full, so this press is ignored.
		Assert.Equal(1f, GlobalVariables.speedModifier);
		Assert.InRange(Width("Image - Boost Meter"), 20f, 40f);

		Run("wait 9");
		Assert.Equal(120f, Width("Image - Boost Meter"));
		Image meter = Find("Image - Boost Meter").GetComponent<Image>();
		bool shown = meter.enabled;
		Run("wait 0.1");
		// Once full at 120 the meter blinks, so within 0.1 s its enabled flag has changed.
		Assert.NotEqual(shown, meter.enabled);
		Run("touch 200 360 0.1");
		Assert.Equal(3f, GlobalVariables.speedModifier);
	}

	[Fact]
	public void Distance_AndTheBackgroundGoWithTheSpeedThatRisesEvery12Seconds()
	{
		StartRound();
		Run("wait 1");
		float distance = GlobalVariables.currentDistance;
		Material background = Find("Quad - Background").GetComponent<Renderer>().material;
		float offset = background.mainTextureOffset.x;
		string shown = Run("wait 12");
		Assert.Equal(1.2f, GlobalVariables.baseSpeed, 0.001f);
		// The speed was 1.1 before the rise and 1.2 after, and distance grows by 2 per unit of
		// speed each second. So the 12 s add between 2 × 12 × 1.1 = 26.4 and 2 × 12 × 1.2 = 28.8.
		Assert.InRange(GlobalVariables.currentDistance - distance, 2 * 12 * 1.1f, 2 * 12 * 1.2f);
		Assert.Contains("Text - Distance: " + GlobalVariables.currentDistance.ToString("F1") + "m", shown);
		Assert.Equal((GlobalVariables.currentDistance - distance) / 100, background.mainTextureOffset.x - offset, 0.0001f);
	}

	[Fact]
	public void DebugTexts_ShowTheRoundsValuesEveryFrame()
	{
		StartRound();
		string shown = Run("wait 1", "hold Space 0.1");
		Assert.Contains("Text - Debug1: SpeedMod: 3.00 ... Invincible: False ... BoostReady: False", shown);
		Assert.Contains("Text - Debug2: BaseSpeed: 1.10 ... PlayTime: " + GlobalVariables.playTime.ToString("F1"), shown);
	}

	/// <summary>
	/// What the spawner test records of each copy: its first and last positions, its up direction
	/// at first sight, and the time it left the view, -1 until then.
	/// </summary>
	class Seen
	{
		public Vector3 start, last, up;
		public float leftView = -1;
	}

	[Fact]
	public void Spawners_BringCopiesInFromTheRightThatCrossTheViewAndGo()
	{
		StartRound(spawning: true);
		float start = Time.time;
		var seen = new Dictionary<GameObject, Seen>();
		int gone = 0, diagonal = 0;
		// 130 seconds at 50 frames a second, stepped one by one so that each frame can be checked.
		for (int frame = 0; frame < 130 * 50; frame++)
		{
			Engine.Step();
			// Every 50th frame, once a second of game time, OxygenIncrease is called, so the meter
			// is topped up through the long run.
			if (frame % 50 == 0) OxygenMeter.OxygenIncrease();
			float time = Time.time - start;
			foreach (GameObject copy in Engine.objects.Where(o => o.name.StartsWith("Sprite") && o.name.EndsWith("(Clone)") && !o.name.Contains("Rubble")))
			{
				Vector3 p = copy.transform.position;
				if (!seen.TryGetValue(copy, out Seen s))
				{
					seen[copy] = new Seen { start = p, up = copy.transform.up };
					Assert.Equal(20f, p.x);
					Assert.Equal(MathF.Round(p.y), p.y);
					Assert.InRange(p.y, copy.name.Contains("Diagonal") ? -7 : -5, copy.name.Contains("Diagonal") ? 6 : 4);
					Assert.True(copy.name.Contains("Diagonal") ? time > 60 : copy.tag != "Asteroid" || time < 120.1f);
					diagonal += copy.name.Contains("Diagonal") ? 1 : 0;
				}
				else if (s.leftView < 0 && p.x < 0 && !copy.GetComponent<SpriteRenderer>().isVisible)
				{
					// With the camera at x 0 and orthographic size 5, the view reaches 5 × 1280 /
					// 720 ≈ 8.89 to each side, so a copy leaves it just past x -8.89.
					s.leftView = Time.time;
				}
				seen[copy].last = p;
			}
			// A destroyed copy tests false through Object's bool conversion.
			foreach (var (copy, s) in seen.Where(pair => !pair.Key).ToList())
			{
				seen.Remove(copy);
				// What goes in view was taken by the player or hit it.
				if (s.leftView < 0) continue;
				gone++;
				// Copies go 0.5 s after leaving the view, within 0.03 s.
				Assert.Equal(0.5f, Time.time - s.leftView, 0.03f);
				Assert.True(s.last.x < -8.8f);
				Assert.Equal(copy.name.Contains("Diagonal"), s.last.y != s.start.y);
				Assert.True(copy.tag != "Asteroid" || !s.up.Equals(copy.transform.up));
			}
		}
		Assert.True(gone > 50 && diagonal > 10);
		Assert.Null(Find("Spawner - Asteroids").GetComponent<Instantiation>());
	}

	[Fact]
	public void Crash_CostsOxygenSlowsTheWorldAndBurstsTheAsteroidIntoRubble()
	{
		StartRound();
		Run("wait 1");
		float oxygen = Width("Image - Oxygen Meter");
		// The copy is made on the player, so the next frame's physics step reports the contact.
		GameObject asteroid = Spawn("Spawner - Asteroids");
		Rigidbody2D player = Find("Sprite - Player").GetComponent<Rigidbody2D>();
		string shown = Run("wait 0.1");
		Assert.Contains("sound: Audio - Crash", shown);
		Assert.Contains("Text - Debug1: SpeedMod: 0.25 ... Invincible: True", shown);
		// The crash costs 25, and 0.1 s of draining at 2 per second costs 0.2 more.
		Assert.Equal(oxygen - 25 - 0.2f, Width("Image - Oxygen Meter"), 0.01f);
		Assert.False(asteroid);
		List<GameObject> rubble = Engine.objects.Where(o => o.name.StartsWith("Sprite - Rubble")).ToList();
		// The burst leaves ten rubble pieces, each scaled to the rubbleSize of 0.3 set in Scenes.
		Assert.Equal(10, rubble.Count);
		Assert.All(rubble, piece => Assert.Equal(0.3f, piece.transform.localScale.x));
		Assert.NotEqual(0f, player.rotation);

		Run("wait 1");
		Assert.Equal(0f, player.rotation);
		Assert.True(GlobalVariables.speedModifier < 1 && GlobalVariables.invincible);
		Run("wait 8");
		Assert.Equal(1f, GlobalVariables.speedModifier);
		Assert.False(GlobalVariables.invincible);
		Assert.True(Shown("Sprite - Player"));
		Assert.DoesNotContain(Engine.objects, o => o.name.StartsWith("Sprite - Rubble"));
	}

	[Fact]
	public void Crash_WhileBoostingOnlyEndsTheBoostAndWhileInvincibleCostsNothing()
	{
		StartRound();
		Run("wait 1", "hold Space 0.1");
		float oxygen = Width("Image - Oxygen Meter");
		Spawn("Spawner - Asteroids");
		Run("wait 0.1");
		// While boosting, the hit only ends the boost: the speed drops to 1 and only the drain is
		// taken.
		Assert.Equal(1f, GlobalVariables.speedModifier);
		Assert.Equal(oxygen - 0.2f, Width("Image - Oxygen Meter"), 0.01f);
		Spawn("Spawner - Asteroids");
		// The first hit left the player invincible, so the second makes no sound and costs only
		// the drain.
		Assert.DoesNotContain("sound:", Run("wait 0.1"));
		Assert.Equal(oxygen - 0.4f, Width("Image - Oxygen Meter"), 0.01f);
		Run("wait 1");
		Assert.False(GlobalVariables.invincible);
	}

	[Fact]
	public void Pickups_OxygenFillsTheBarUpTo233AndFuelBoostsLeavingTheMeter()
	{
		StartRound();
		Run("wait 30");
		float oxygen = Width("Image - Oxygen Meter");
		Spawn("Spawner - Oxygen");
		Run("wait 0.02");
		// One frame of 0.02 s drains 0.04, so the bar shows the 40 gained less that.
		Assert.Equal(oxygen + 40 - 0.04f, Width("Image - Oxygen Meter"), 0.01f);
		Spawn("Spawner - Oxygen");
		Run("wait 0.02");
		Assert.Equal(233f - 0.04f, Width("Image - Oxygen Meter"), 0.01f);
		Assert.DoesNotContain(Engine.objects, o => o.name.StartsWith("Sprite - Oxygen"));

		Spawn("Spawner - Fuel");
		Run("wait 1");
		Assert.Equal(3f, GlobalVariables.speedModifier);
		Spawn("Spawner - Fuel");
		Run("wait 1.8");
		Assert.Equal(3f, GlobalVariables.speedModifier);
		Run("wait 0.4");
		Assert.Equal(1f, GlobalVariables.speedModifier);
		Assert.Equal(120f, Width("Image - Boost Meter"));
	}

	[Fact]
	public void Oxygen_DrainsTurnsRedWithTheAlarmAndEndsTheRoundBelow129()
	{
		StartRound();
		Run("wait 38.9");
		Assert.Equal(0f, Find("Image - Oxygen Meter").GetComponent<Image>().color.r);
		// At 38.9 s the bar is not yet red and the alarm is silent; 0.2 s later both have turned.
		Assert.True(Muted("Audio - Alarm"));
		Run("wait 0.2");
		Assert.Equal(1f, Find("Image - Oxygen Meter").GetComponent<Image>().color.r);
		Assert.False(Muted("Audio - Alarm"));
		GlobalVariables.muted = true;
		Run("wait 0.1");
		Assert.True(Muted("Audio - Alarm"));
		GlobalVariables.muted = false;
		Assert.Contains("scene: game", Run("wait 12.7"));
		string shown = Run("wait 0.2");
		Assert.Contains("sound: Audio - Cancel(Clone)", shown);
		// The round runs on for 12.7 s more and ends within the next 0.2 s, with the Cancel sound.
		Assert.Contains("scene: game_over", shown);
	}

	[Fact]
	public void GameOver_ShowsTheScoreTheBestAndAMessageAndAClickGoesToTheTitle()
	{
		StartRound();
		// A finger held down from the round on is no new tap.
		Run("wait 51");
		// Run sets the touch with the default phase Began, and Engine.Step marks it Stationary
		// after its first frame, so it is no longer new when game_over loads.
		string shown = Run("touch 1000 360 2");
		string score = GlobalVariables.currentDistance.ToString("F1") + "m";
		Assert.Contains("Text - Final Score: " + score, shown);
		Assert.Contains("Text - High Score: HIGH SCORE: " + score, shown);
		Assert.Contains("Text - Message: GREAT JOB!!!\nNEW HIGH SCORE!!!", shown);
		shown = Run("click");
		Assert.Contains("sound: Audio - Cancel(Clone)", shown);
		Assert.Contains("scene: title" + Environment.NewLine + "Text - High Score: HIGH SCORE: " + score, shown);
		PlayerPrefs.Open(prefs);
		Program.Start();
		// The best score was saved, so a fresh title read from the file shows it.
		Assert.Contains("Text - High Score: HIGH SCORE: " + score, Run("look"));

		// Scores of two thirds and one third of the saved best give the two lower messages.
		PlayerPrefs.SetFloat("HighScore", GlobalVariables.currentDistance * 1.5f);
		SceneManager.LoadScene("game_over");
		// 0.04 s is two frames: the first ends by loading game_over, and the second runs the first
		// frame of its objects.
		Assert.Contains("Text - Message: NICE TRY!!!", Run("wait 0.04"));
		PlayerPrefs.SetFloat("HighScore", GlobalVariables.currentDistance * 3);
		SceneManager.LoadScene("game_over");
		Assert.Contains("Text - Message: NOT GOOD!!!", Run("wait 0.04"));
		Assert.Contains("scene: title", Run("touch 100 100 0.02"));
	}
}
