using UnityEngine;

/// <summary>
/// The game's scenes in build order, each built in code as its scene file would hold it: the
/// objects, their components, and the public fields that the inspector sets.
/// </summary>
public static class gameScenes {
	public static void Register () {
		Application.levels = new System.Collections.Generic.List<(string, System.Action)> {
			("menu", menu), ("easy", level), ("normal", level), ("hard", level)
		};
	}

	static GameObject make (string name, float x, float y, float z = 0) {
		var obj = new GameObject(name);
		obj.transform.position = new Vector3(x, y, z);
		return obj;
	}

	static void camera () {
		var cam = make("camera", 0, 0, -10);
		cam.AddComponent<Camera>();
		cam.AddComponent<screenScript>();
	}

	static void menu () {
		camera();
		make("GPG", 0, 0).AddComponent<GPGScript>();
		make("ads", 0, 0).AddComponent<AdBanner>();
		var manager = make("menu", 0, 0).AddComponent<menuManager>();
		manager.btnExit = make("exit", 0, -2).AddComponent<exitScript>();
		manager.btnStart = make("start", 0, 0).AddComponent<startScript>();
		manager.btnStart.exitBtn = manager.btnExit;
		manager.btnLevel = new[] {
			make("easy", 0, 2).AddComponent<playButtonScript>(),
			make("normal", 0, 0).AddComponent<playButtonScript>(),
			make("hard", 0, -2).AddComponent<playButtonScript>()
		};
		manager.btnBack = make("back", 0, -4).AddComponent<backButtonScript>();
	}

	// easy, normal and hard share this layout; the level's name picks its keys and tiers.
	static void level () {
		camera();
		var ball = make("ball", 0, 3);
		ball.tag = "bola";
		var bola = ball.AddComponent<bolaScript>();
		ball.AddComponent<Rigidbody2D>();
		ball.AddComponent<Collider2D>().size = new Vector2(0.5f, 0.5f);
		ball.AddComponent<AudioSource>();
		bola.audioClip = new[] { new AudioClip { name = "bounce" }, new AudioClip { name = "dead" } };

		// A ball that leaves the zone downwards is below y -5; one sent up leaves it above.
		var zone = make("tapZone", 0, -4);
		zone.tag = "tap";
		bola.tapping = zone.AddComponent<tapScript>();
		zone.AddComponent<Collider2D>().size = new Vector2(6, 2.5f);

		var paddle = make("paddle", 0, 6);
		bola.bata = paddle.AddComponent<bataScript>();
		bola.bata.bola = bola;
		paddle.AddComponent<Collider2D>().size = new Vector2(3, 1);

		bola.blink = make("blink", 0, -4);
		var guide = make("guide", 0, 0);
		var score = make("score", 0.5f, 0.9f);
		bola.score = bola.bata.score = score.AddComponent<scoreScript>();
		score.AddComponent<GUIText>().fontSize = 40;
		bola.score.collectNews = make("collectNews", 0.5f, 0.5f);
		for (int i = 0; i < 3; i++) {
			var piece = make("pecah" + i, 0, 0).AddComponent<pecahScript>();
			piece.pecahan = i;
			piece.bola = bola;
		}

		// The game-over panel waits below the screen; its manager comes after the tap zone, as
		// Unity's script order has it, so the touch that releases the ball is not also a tap.
		var panel = make("gameOver", 0, -12, -3);
		var manager = panel.AddComponent<buttonManager>();
		panel.AddComponent<AudioSource>().clip = new AudioClip { name = "music" };
		manager.guide = guide;
		manager.btnRetry = make("retry", -1.5f, -12, -4).AddComponent<backButtonScript>();
		manager.btnBack2 = make("back", 1.5f, -12, -4).AddComponent<backButtonScript>();
	}
}
