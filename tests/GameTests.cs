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
		Assert.EndsWith("scene: game" + Environment.NewLine, shown);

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
}
