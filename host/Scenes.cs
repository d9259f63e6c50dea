using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects and prefabs, as the scene files of the editor would.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Engine.scenes["title"] = Title;
		Engine.scenes["ads"] = () => new GameObject("Ads", typeof(Ads));
		Engine.scenes["game"] = () => { };
	}

	static void Title()
	{
		new GameObject("Text - High Score", typeof(Text), typeof(TitleScoreDisplay));
		new GameObject("Text - Version", typeof(Text), typeof(VersionNumber));
		new GameObject("Button - Play", typeof(Button), typeof(LoadLevel), typeof(ClickNoise)).GetComponent<LoadLevel>().levelName = "ads";
		new GameObject("Toggle - Mute", typeof(Toggle), typeof(MuteButton), typeof(ClickNoise));
		var prefabs = new GameObject("Prefabs");
		foreach (string sound in new[] { "Select", "Cancel", "Music" })
		{
			prefabs.AddComponent<PrefabLoad>().prefab = Engine.Prefab("Audio - " + sound, typeof(AudioSource), typeof(Mute), typeof(DontDestroyOnLoad));
		}
		prefabs.AddComponent<PrefabLoad>().prefab = Engine.Prefab("PlayTime", typeof(PlayTime), typeof(DontDestroyOnLoad));
	}
}
