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
	}

	static void Title()
	{
		new GameObject("Text - High Score", typeof(Text), typeof(TitleScoreDisplay));
		new GameObject("Text - Version", typeof(Text), typeof(VersionNumber));
	}
}
