using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine's state is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
	readonly StringWriter output = new();

	public GameTests()
	{
		PlayerPrefs.Open(prefs);
		GlobalVariables.muted = false;
		GlobalVariables.playTime = 120f;
		Console.SetOut(output);
		Program.Start();
	}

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

	// Goes from the title into a round, with no ad; the round starts in the next frame.
	void StartRound()
	{
		GlobalVariables.playTime = 0;
		Run("wait 1", "click Button - Play");
	}

	static GameObject Find(string name) => GameObject.Find(name);

	static bool Shown(string name) => Find(name).GetComponent<SpriteRenderer>().enabled;

	static bool Muted(string name) => Find(name).GetComponent<AudioSource>().mute;

	static float Width(string name) => Find(name).GetComponent<RectTransform>().offsetMax.x;

	[Fact]
	public void Title_ShowsTheSavedBestAndTheVersion()
	{
		Assert.Contains("Text - High Score: HIGH SCORE: 0.0m", Run("look"));
		PlayerPrefs.SetFloat("HighScore", 123.4f);
		PlayerPrefs.Open(prefs);
		Program.Start();
		string shown = Run("look");
		Assert.Contains("scene: title", shown);
		Assert.Contains("Text - High Score: HIGH SCORE: 123.4m", shown);
		Assert.Contains("Text - Version: Version: 1.0", shown);
	}

	[Fact]
	public void UnreadableLinesAndUnknownNames_PrintAnErrorAndTheGameGoesOn()
	{
		string shown = Run("bogus", "wait x", "hold Enter 1", "click Nothing", "wait 1");
		Assert.Equal(4, shown.Split("error:").Length - 1);
		Assert.EndsWith("scene: title" + Environment.NewLine + "Text - High Score: HIGH SCORE: 0.0m" + Environment.NewLine + "Text - Version: Version: 1.0" + Environment.NewLine, shown);
	}

	[Fact]
	public void Play_ShowsTheAdOnlyAfterMoreThan120SecondsOfPlaySinceTheLast()
	{
		string shown = Run("wait 1", "click Button - Play", "wait 2");
		Assert.Contains("ad: video", shown);
		Assert.EndsWith("scene: ads" + Environment.NewLine, shown);
		Assert.Contains("scene: game", Run("wait 2"));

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
		Run("touch 1000 360 1");
		Transform player = Find("Sprite - Player").transform;
		float top = player.position.y;
		Assert.True(top > 1);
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
		Assert.Equal(3f, GlobalVariables.speedModifier);
		Run("wait 0.2");
		Assert.Equal(1f, GlobalVariables.speedModifier);
		Assert.False(Shown("Sprite - Flame Boost"));

		Run("wait 2", "hold Space 0.1");
		Assert.Equal(1f, GlobalVariables.speedModifier);
		Assert.InRange(Width("Image - Boost Meter"), 20f, 40f);

		Run("wait 9");
		Assert.Equal(120f, Width("Image - Boost Meter"));
		Image meter = Find("Image - Boost Meter").GetComponent<Image>();
		bool shown = meter.enabled;
		Run("wait 0.1");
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
}
