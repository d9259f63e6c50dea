using UnityEngine;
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
}
