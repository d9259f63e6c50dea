/*
 * Registers a builder for each of the four scenes, and each builder creates that scene's objects
 * with their components and sets their fields as scene files would. Objects made with new
 * GameObject are live at once. Those made with Engine.Prefab are only templates, handed to
 * PrefabLoad, Instantiation and Explosion components, whose copies appear in play under (Clone)
 * names. Title holds the scores, version, Play button and mute toggle plus the sound prefabs. Game
 * holds the camera, player, meters, texts and four spawners, and GameOver holds the result texts
 * and a screen click.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene's objects and prefabs, as the scene files of the editor would.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		// Engine.Load calls the builder by name, so any name passed to LoadScene must be one of
		// these keys or the dictionary throws KeyNotFoundException.
		Engine.scenes["title"] = Title;
		Engine.scenes["ads"] = () => new GameObject("Ads", typeof(Ads));
		Engine.scenes["game"] = Game;
		Engine.scenes["game_over"] = GameOver;
	}

	static void Title()
	{
		new GameObject("Text - High Score", typeof(Text), typeof(TitleScoreDisplay));
		new GameObject("Text - Version", typeof(Text), typeof(VersionNumber));
		// Play leads to the ads scene, not straight to the game.
		new GameObject("Button - Play", typeof(Button), typeof(LoadLevel), typeof(ClickNoise)).GetComponent<LoadLevel>().levelName = "ads";
		new GameObject("Toggle - Mute", typeof(Toggle), typeof(MuteButton), typeof(ClickNoise));
		var prefabs = new GameObject("Prefabs");
		foreach (string sound in new[] { "Select", "Cancel", "Music" })
		{
			prefabs.AddComponent<PrefabLoad>().prefab = Engine.Prefab("Audio - " + sound, typeof(AudioSource), typeof(Mute), typeof(DontDestroyOnLoad));
		}
		prefabs.AddComponent<PrefabLoad>().prefab = Engine.Prefab("PlayTime", typeof(PlayTime), typeof(DontDestroyOnLoad));
	}

	static void Game()
	{
		// The MainCamera tag lets Camera.main find this camera, which Renderer.isVisible and
		// ScreenToWorldPoint measure from.
		new GameObject("Main Camera", typeof(Camera)) { tag = "MainCamera" }.transform.position = new Vector3(0, 0, -10);
		new GameObject("Globals", typeof(GlobalsReset), typeof(SpeedIncrease));
		new GameObject("Quad - Background", typeof(Renderer), typeof(BackgroundScroll)).GetComponent<BackgroundScroll>().scrollSpeed = 2;
		var player = new GameObject("Sprite - Player", typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(Controls), typeof(Crash), typeof(ScreenAlignment));
		// With every axis frozen, the engine's physics step zeroes the velocity, so the player
		// hangs still despite gravity until the constraints are loosened.
		player.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
		player.GetComponent<Rigidbody2D>().gravityScale = 1;
		player.GetComponent<Controls>().boostPower = 750;
		foreach (var flame in new[] { new GameObject("Sprite - Flame", typeof(SpriteRenderer), typeof(FlameNormal), typeof(FlameFlicker)),
			new GameObject("Sprite - Flame Boost", typeof(SpriteRenderer), typeof(FlameBoost), typeof(FlameFlicker)) })
		{
			flame.GetComponent<SpriteRenderer>().enabled = false;
			// Parenting after creation leaves the flame's local offset at its earlier world
			// position, the origin, so it sits on the player and follows it.
			flame.transform.parent = player.transform;
		}
		new GameObject("Audio - Jetpack", typeof(AudioSource), typeof(JetpackNoise)).GetComponent<AudioSource>().mute = true;
		new GameObject("Audio - Alarm", typeof(AudioSource)).GetComponent<AudioSource>().mute = true;
		new GameObject("Audio - Crash", typeof(AudioSource), typeof(Mute));
		// The meters need a RectTransform, since look and the tests read offsetMax.x as their
		// width.
		new GameObject("Image - Oxygen Meter", typeof(Image), typeof(RectTransform), typeof(OxygenMeter));
		new GameObject("Image - Boost Meter", typeof(Image), typeof(RectTransform), typeof(BoostMeter));
		new GameObject("Text - Distance", typeof(Text), typeof(DistanceCounter));
		new GameObject("Text - Debug1", typeof(Text), typeof(Debug1));
		new GameObject("Text - Debug2", typeof(Text), typeof(Debug2));
		var rubbleA = Engine.Prefab("Sprite - Rubble A", typeof(SpriteRenderer), typeof(RubbleMovement), typeof(DestroyCall));
		var rubbleB = Engine.Prefab("Sprite - Rubble B", typeof(SpriteRenderer), typeof(RubbleMovement), typeof(DestroyCall));
		Spawner("Spawner - Asteroids", Asteroid("Sprite - Asteroid", rubbleA, rubbleB, false), 1, 2, 0, 2);
		Spawner("Spawner - Asteroids Diagonal", Asteroid("Sprite - Asteroid Diagonal", rubbleA, rubbleB, true), 1, 2, 1, 0);
		Spawner("Spawner - Oxygen", Item("Sprite - Oxygen", typeof(Oxygen)), 4, 8, 0, 0);
		Spawner("Spawner - Fuel", Item("Sprite - Fuel", typeof(Fuel)), 6, 10, 0, 0);
	}

	static void Spawner(string name, GameObject prefab, float intervalMin, float intervalMax, int start, int stop)
	{
		var spawner = new GameObject(name).AddComponent<Instantiation>();
		spawner.spawnItem = prefab;
		spawner.intervalMin = intervalMin;
		spawner.intervalMax = intervalMax;
		spawner.start = start;
		spawner.stop = stop;
	}

	static GameObject Asteroid(string name, GameObject rubbleA, GameObject rubbleB, bool diagonal)
	{
		// None of these templates has a Rigidbody2D, and the engine only tests pairs where one
		// side has one. So copies collide with the player, the only object here given one, but not
		// with each other.
		var asteroid = Engine.Prefab(name, typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(AsteroidMovement), typeof(Explosion), typeof(DestroyCall));
		asteroid.tag = "Asteroid";
		var movement = asteroid.GetComponent<AsteroidMovement>();
		movement.speedMin = 3;
		movement.speedMax = 6;
		movement.rotationMin = -90;
		movement.rotationMax = 90;
		movement.bMovement = diagonal;
		var explosion = asteroid.GetComponent<Explosion>();
		explosion.rubbleA = rubbleA;
		explosion.rubbleB = rubbleB;
		explosion.rubbleSize = 0.3f;
		return asteroid;
	}

	static GameObject Item(string name, System.Type pickup)
	{
		var item = Engine.Prefab(name, typeof(SpriteRenderer), typeof(CircleCollider2D), typeof(ItemMovement), pickup, typeof(DestroyCall));
		// As a trigger, an item's contact with the player sends OnTriggerEnter2D rather than
		// OnCollisionEnter2D.
		item.GetComponent<CircleCollider2D>().isTrigger = true;
		item.GetComponent<ItemMovement>().speed = 3;
		return item;
	}

	static void GameOver()
	{
		new GameObject("Text - Final Score", typeof(Text), typeof(FinalScore));
		new GameObject("Text - High Score", typeof(Text), typeof(HighScore));
		new GameObject("Text - Message", typeof(Text), typeof(GameOverMessage));
		new GameObject("Screen", typeof(ScreenClick));
	}
}
