// The host's scenes, the part of the game that is not code: each builder makes just the objects,
// components, names, tags, layers and public fields that the scene's scripts look up. Art is
// blank placeholders.
using System.Linq;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Ground and blocks go on this layer; PlayerControl's mask is 1 &lt;&lt; 8 = 256, so
	/// OverlapCircle finds only them.
	/// </summary>
	const int groundLayer = 8;
	/// <summary>The game scenes' ground top: a player standing on it is at y -1.2, where PlayerDead puts it after a beaten level.</summary>
	const float groundTop = -1.7f;

	/// <summary>The build settings.</summary>
	public static void Register()
	{
		Engine.scenes["Logo"] = Logo;
		Engine.scenes["MainTitle"] = MainTitle;
		Engine.scenes["Options"] = Options;
		Engine.scenes["Levels"] = Levels;
		// Has no objects; it is registered only so the name loads.
		Engine.scenes["ChooseGuineaPig"] = () => { };
		// GameScene1 to GameScene10 all share one layout.
		for (int i = 1; i <= 10; i++)
			Engine.scenes["GameScene" + i] = GameScene;
	}

	static void Logo()
	{
		MainCamera();
		GameObject logo = Make("CompanyFade", null, 0f, 0f);
		logo.AddComponent<Animator>();
		logo.AddComponent<CompanyFade>();
		FadeScreen();
	}

	static void MainTitle()
	{
		MainCamera();
		GameObject state = Make("GameState", null, 0f, 0f);
		state.AddComponent<ELANNotification>();
		state.AddComponent<GameState>();
		GameObject music = Make("ms", null, 0f, 0f);
		music.AddComponent<AudioSource>().clip = new AudioClip("menu music");
		music.AddComponent<GameMusicIntro>();
		Make("details", null, 0f, 0f).AddComponent<GameMusicIntro>();
		FadeScreen();
	}

	static void Options()
	{
		MainCamera();
		options screen = Make("options", null, 0f, 0f).AddComponent<options>();
		screen.sounds = Clips("click", "back");
		string[] labelled = { "language", "particle", "notification", "back", "camera", "music" };
		// text[i] is the label of labelled[i]; rows are 1.5 apart, from y 4 down to -3.5.
		screen.text = labelled.Select((name, i) => Button(name, -4f, 4f - 1.5f * i).AddComponent<EasyFontTextMesh>()).ToArray();
		screen.cupSprite = Button("cup", 5f, 3f).AddComponent<SpriteRenderer>();
		screen.userSprite = Button("user", 5f, 1f).AddComponent<SpriteRenderer>();
		screen.Cup = Sprites("cup", 2);
		screen.User = Sprites("user", 2);
		Button("stats", 5f, -1f);
		Make("cheats", null, 0f, 0f).AddComponent<resizegui>();
		Make("toast", null, 0f, 0f).AddComponent<Toast>();
	}

	/// <summary>Ten panels 9.6 apart on the bar; the tenth, the practice level, is PRO-only and the bar blocks it.</summary>
	static void Levels()
	{
		MainCamera();
		scrollingBar bar = Make("scrollingBar", null, 0f, 0f).AddComponent<scrollingBar>();
		bar.sounds = Clips("click", "back");
		bar.levels = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			// Panels sit at x 0, 9.6, … 86.4; their 6-wide colliders leave 3.6 between them.
			bar.levels[i] = Make("Level" + (i + 1), bar.transform, 9.6f * i, 0f);
			bar.levels[i].AddComponent<BoxCollider>().size = new Vector3(6f, 4f, 1f);
			GameObject image = Make("image", bar.levels[i].transform, 0f, 0f);
			image.AddComponent<Renderer>();
			Label("text", image.transform, 0f, -1.5f);
		}
		bar.blockedLevels = Enumerable.Range(1, 10).Select(i => new Texture { name = "blocked" + i }).ToArray();
		bar.unblockedLevels = Enumerable.Range(1, 10).Select(i => new Texture { name = "unblocked" + i }).ToArray();
		bar.left = Button("left", -7f, -3.5f);
		bar.right = Button("right", 7f, -3.5f);
		bar.lives = Label("lives", null, 4f, 4.5f);
		bar.items = Label("items", null, 6f, 4.5f);
		bar.topText = Label("top", null, 0f, 3f);
		bar.back = Button("back", -7f, 4f).AddComponent<EasyFontTextMesh>();
		bar.cupSprite = Button("cup", 7f, 2.5f).AddComponent<SpriteRenderer>();
		bar.userSprite = Button("user", 7f, 1f).AddComponent<SpriteRenderer>();
		bar.Cup = Sprites("cup", 2);
		bar.User = Sprites("user", 2);
	}

	/// <summary>
	/// The player runs right from x 0 on ground whose top is at groundTop; the generator spawns
	/// ahead, and two destructors follow the camera: one below the ground, one far behind the player.
	/// </summary>
	static void GameScene()
	{
		GameObject camera = MainCamera();
		AudioSource music = camera.AddComponent<AudioSource>();
		music.clip = new AudioClip("level music");
		music.Play();
		camera.AddComponent<Score>().liveScore = Label("lives", null, -7f, 4.5f);
		camera.AddComponent<FollowCobi>();
		// MUSIC_DIR is used as given; the fallback ends in a slash.
		Make("personalMusic", null, 0f, 0f).AddComponent<personalMusic>().DirectoryToRead =
			System.Environment.GetEnvironmentVariable("MUSIC_DIR") ?? System.Environment.GetFolderPath(System.Environment.SpecialFolder.UserProfile) + "/Music/";

		// The default 1×1 box reaches 0.5 down, so the feet start on the ground top at -1.7.
		GameObject player = Make("cobi", null, 0f, groundTop + 0.5f);
		player.tag = "Player";
		player.AddComponent<Animator>();
		// In the stub step it falls at 9.81 × 5 = 49.05 units per second squared.
		player.AddComponent<Rigidbody2D>().gravityScale = 5f;
		player.AddComponent<BoxCollider2D>();
		player.AddComponent<AudioSource>().clip = new AudioClip("jump");
		GameObject body = Make("cuerpo_cobi", player.transform, 0f, 0f);
		body.AddComponent<SpriteRenderer>();
		body.AddComponent<createPlayer>().sprites = Sprites("power", 7);
		Make("helmet", body.transform, 0f, 0.5f);
		// Fifteen hats, hat0 to hat14, all at the helmet's spot on the body.
		player.AddComponent<changeAccesory>().accesories = Enumerable.Range(0, 15).Select(i => Make("hat" + i, body.transform, 0f, 0.5f)).ToArray();
		Make("particle", player.transform, 0f, 0f).AddComponent<ParticleEmitter>();
		PlayerControl control = player.AddComponent<PlayerControl>();
		control.fuerzaSalto = 20f;
		control.newLife = new AudioClip("new life");
		control.beep = new AudioClip("beep");
		control.hitSound = new AudioClip("hit");
		control.cohete = Engine.Prefab("cohete");
		control.particleStarsCollision = Engine.Prefab("stars");
		// Standing, the check is 2.5 above the ground, just within its radius of 2.6.
		control.comprobadorSuelo = Make("groundCheck", player.transform, 0f, 2f).transform;
		control.mascaraSuelo = 1 << groundLayer;

		Make("superPowerFlag", null, 0f, 3f).AddComponent<Animator>();
		Label("textFlag", null, 0f, 3f);
		Make("SPduration", null, 0f, 0f).AddComponent<GUITexture>();
		Ground(Make("start", null, -10f, groundTop), 42f);

		generator spawner = Make("generator", null, 30f, groundTop).AddComponent<generator>();
		// After the first Update the x becomes the camera's x plus 24, so the 30 holds only until
		// then.
		spawner.gameObject.AddComponent<FollowCamera>().offset = 24f;
		spawner.series1 = new[] { Ground(Engine.Prefab("groundPiece"), 22f) };
		spawner.minTime1 = 1.2f;
		spawner.maxTime1 = 1.6f;
		spawner.series2 = new[] { FallingBlocks() };
		spawner.minTime2 = 3f;
		spawner.maxTime2 = 6f;
		GameObject points = Engine.Prefab("points");
		points.tag = "textpoint";
		points.AddComponent<BoxCollider2D>().isTrigger = true;
		points.AddComponent<EasyFontTextMesh>();
		AudioClip[] sounds = Clips("lettuce", "crunch", "power", "coin");
		spawner.series3 = new[] { Item("coin", points, sounds) };
		spawner.minTime3 = 4f;
		spawner.maxTime3 = 8f;
		// Each box prefab is named after its tag, e.g. x5Box holds the item tagged x5.
		spawner.items = new[] { "x1", "x2", "x5", "x10", "random" }.Select(tag => Item(tag, points, sounds)).ToArray();

		// 80 wide and 4 high, centred 12 below the ground top, at y -13.7.
		Destructor("fall", 0f, groundTop - 12f, new Vector2(80f, 4f));
		// 80 high and centred on the ground top, 56 left of the camera's x.
		Destructor("behind", -56f, groundTop, new Vector2(2f, 80f));
	}

	static GameObject Make(string name, Transform parent, float x, float y)
	{
		GameObject g = new GameObject(name);
		// The parent comes first: its setter keeps the world position, so x and y set before it
		// would not end up local to the parent.
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y, 0f);
		return g;
	}

	static GameObject MainCamera()
	{
		GameObject camera = Make("Main Camera", null, 0f, 0f);
		// Camera.main looks the camera up by this tag.
		camera.tag = "MainCamera";
		camera.transform.localPosition = new Vector3(0f, 0f, -10f);
		camera.AddComponent<Camera>();
		return camera;
	}

	static void FadeScreen()
	{
		GameObject fade = Make("FadeScreen", null, 0f, 0f);
		fade.AddComponent<Animator>();
		fade.AddComponent<FadeScreen>();
	}

	static GameObject Button(string name, float x, float y)
	{
		GameObject button = Make(name, null, x, y);
		button.AddComponent<BoxCollider>().size = new Vector3(2f, 1f, 1f);
		return button;
	}

	static EasyFontTextMesh Label(string name, Transform parent, float x, float y)
	{
		return Make(name, parent, x, y).AddComponent<EasyFontTextMesh>();
	}

	static AudioClip[] Clips(params string[] names)
	{
		return names.Select(name => new AudioClip(name)).ToArray();
	}

	static Sprite[] Sprites(string name, int count)
	{
		return Enumerable.Range(0, count).Select(i => new Sprite { name = name + i }).ToArray();
	}

	/// <summary>A piece of ground with its top at the root's height, reaching width to the right.</summary>
	static GameObject Ground(GameObject root, float width)
	{
		// Centred width/2 to the right and 0.5 down, a box 1 high has its top at the root's y.
		GameObject ground = Make("ground", root.transform, width / 2f, -0.5f);
		ground.tag = "platform";
		ground.layer = groundLayer;
		ground.AddComponent<BoxCollider2D>().size = new Vector2(width, 1f);
		return root;
	}

	/// <summary>Four blocks in a row, 3.5 above the ground.</summary>
	static GameObject FallingBlocks()
	{
		GameObject blocks = Engine.Prefab("blocks");
		for (int i = 0; i < 4; i++)
		{
			// Blocks 2 wide and 2 apart touch, spanning x -1 to 7; being kinematic, the stub step
			// leaves them in place.
			GameObject block = Make("block", blocks.transform, 2f * i, 3.5f);
			block.tag = "platform";
			block.layer = groundLayer;
			block.AddComponent<BoxCollider2D>().size = new Vector2(2f, 1f);
			block.AddComponent<Rigidbody2D>().isKinematic = true;
			block.AddComponent<AudioSource>().clip = new AudioClip("block falls");
			block.AddComponent<BlockBehaviour>().newMaterial = new PhysicsMaterial2D();
			Make("BrokenStars", block.transform, 0f, 0f).AddComponent<ParticleEmitter>();
		}
		return blocks;
	}

	static GameObject Item(string tag, GameObject points, AudioClip[] sounds)
	{
		GameObject container = Engine.Prefab(tag + "Box");
		GameObject item = Make(tag, container.transform, 0f, 0.8f);
		item.tag = tag;
		item.AddComponent<BoxCollider2D>().isTrigger = true;
		ItemBehaviour behaviour = item.AddComponent<ItemBehaviour>();
		behaviour.itemSoundClip = sounds;
		behaviour.pointsText = points;
		return container;
	}

	static void Destructor(string name, float offset, float y, Vector2 size)
	{
		// FollowCamera moves it to the camera's x plus offset on its first Update, so the 6 holds
		// only until then.
		GameObject destructor = Make(name, null, 6f + offset, y);
		BoxCollider2D trigger = destructor.AddComponent<BoxCollider2D>();
		trigger.isTrigger = true;
		trigger.size = size;
		// The stub step sends trigger events only when one side has a body; kinematic keeps
		// gravity off it.
		destructor.AddComponent<Rigidbody2D>().isKinematic = true;
		destructor.AddComponent<AudioSource>().clip = new AudioClip("guinea pig");
		destructor.AddComponent<BlockDestructor>();
		destructor.AddComponent<FollowCamera>().offset = offset;
	}
}

/// <summary>Scene content: keeps its object at a fixed distance ahead of the camera, at its own height.</summary>
public class FollowCamera : MonoBehaviour
{
	public float offset;

	void Update()
	{
		transform.position = new Vector3(Camera.main.transform.position.x + offset, transform.position.y, transform.position.z);
	}
}
