// What the scene file would hold, built in code: the objects, components and inspector fields that the
// scripts expect, and the prefabs they instantiate (kept out of the scene). Art is blank placeholders.
using System.Reflection;
using UnityEngine;

/// <summary>
/// Holds the objects that Commands.Show reads. Build creates them, adds the scripts and fills in
/// the inspector fields those scripts read.
/// </summary>
public class Scene
{
	public GameObject camera;
	public GameObject arm;
	public GameObject hand;
	public GameObject hpbar;
	public GameObject panel;
	public GameObject info;
	public GameObject manager;

	/// <summary>
	/// Each name here and in the arrays below must match a public GameObject field of Gameplay
	/// exactly, because Set looks the field up by name; an unknown name makes GetField return null,
	/// and the SetValue call on it throws.
	/// </summary>
	static readonly string[] props = { "skytex", "bench", "tree" };
	static readonly string[] tiles = { "grass1", "grass2", "grass3", "grass4", "water1", "water2", "water3" };
	static readonly string[] animals = { "sheep", "bear", "lion", "lionlance", "flamingo", "duck", "pig", "boar", "beaver", "chainsawbeaver", "bat", "ballerbat", "ostrich", "goat", "tridentlion", "cyborg" };
	static readonly string[] gunanimals = { "gunpig", "rocketboar", "crocodile" };
	static readonly string[] items = { "beehive", "bin", "beartrap" };
	/// <summary>
	/// Each entry must be a public Texture field of Bob. Each blank Texture is named after its
	/// field, so Show's hand line prints names such as plain or shotgunflip.
	/// </summary>
	static readonly string[] textures = { "plain", "plainflip", "shotgun", "shotgunflip", "bat", "batflip", "rpg", "rpgflip", "saw", "sawflip", "gun", "gunflip" };

	public static Scene Build()
	{
		Scene scene = new Scene();
		// The stub frame loop walks objects in the order they were created. Creating Manager first
		// makes Gameplay's FixedUpdate and Update run before the other scripts' in every frame.
		scene.manager = new GameObject("Manager");
		scene.camera = Make("Main Camera", null, -21, 0, -10);
		scene.camera.tag = "MainCamera";
		scene.camera.AddComponent<Camera>();
		scene.arm = Make("Arm", scene.camera, -1.578444f, -1.188284f, 9.203812f);
		scene.hand = Make("Hand", scene.arm, 0, 0, 0);
		scene.hand.tag = "Player";
		scene.hpbar = Make("HPbar", scene.camera, -8, 3.5f, 9);
		string[] letters = { "S", "W", "A", "G1", "G2", "E", "SWAGGER" };
		for (int i = 0; i < letters.Length; i++)
		{
			// The six letters sit at x 0 to 5 and SWAGGER at 2.5, all at y 0. That is below the
			// 2.5 that Show tests, so every letter is listed at the start.
			Make(letters[i], scene.hpbar, i < 6 ? i : 2.5f, 0, 0);
		}
		scene.panel = Make("Panel", scene.camera, 0, 0, 5);
		scene.info = Make("Info", scene.camera, 6, 4, 9);
		scene.info.AddComponent<GUIText>();

		Cameramove cameramove = scene.camera.AddComponent<Cameramove>();
		cameramove.player = scene.arm;
		cameramove.manager = scene.manager;
		cameramove.hpbar = scene.hpbar;

		Bob bob = scene.arm.AddComponent<Bob>();
		bob.manager = scene.manager;
		bob.hpworker = scene.hpbar;
		bob.YOLO = scene.panel;
		foreach (string texture in textures)
		{
			Texture art = new Texture();
			art.name = texture;
			typeof(Bob).GetField(texture).SetValue(bob, art);
		}
		bob.bearnormal = Make("bearnormal", scene.arm, 0, 0, 0);
		// The hand starts with the plain texture, which is what Show's hand line reads through
		// bearnormal's renderer.
		bob.bearnormal.AddComponent<Renderer>().material.mainTexture = bob.plain;
		bob.bearflipped = Make("bearflipped", scene.arm, 0, 0, 0);
		bob.bearflipped.AddComponent<Renderer>().material.mainTexture = bob.plainflip;

		scene.hpbar.AddComponent<HPbar>().player = scene.arm;

		yolo panel = scene.panel.AddComponent<yolo>();
		panel.manager = scene.manager;
		panel.player = scene.arm;
		panel.civsmass = Text("civsmass", scene.panel, 1, 1.5f);
		panel.mileswalked = Text("mileswalked", scene.panel, 1, 0.8f);
		panel.killedby = Text("killedby", scene.panel, 1, 0.1f);
		panel.protipline1 = Text("protipline1", scene.panel, 2.183409f, -0.6f);
		panel.protipline2 = Text("protipline2", scene.panel, 2.183409f, -1.2f);
		panel.rewind = Button("Rewind", scene.panel, -3);
		panel.pussyout = Button("pussyout", scene.panel, 0);
		panel.progresstweet = Button("tweetit", scene.panel, 3);
		panel.demo = Text("demo", scene.panel, 0, 2.5f);
		Demo demo = panel.demo.AddComponent<Demo>();
		// Demo starts off. The stub loop starts only enabled behaviours, so once the tweetit
		// button enables it, its OnEnable and Start come in the following frame's Run.
		demo.enabled = false;
		demo.consumerkey = "game-consumer-key";
		demo.consumersecret = "game-consumer-secret";
		demo.panel = scene.panel;

		scene.info.AddComponent<Info>().manager = scene.manager;

		Gameplay game = scene.manager.AddComponent<Gameplay>();
		scene.manager.AddComponent<AudioSource>();
		game.camera = scene.camera;
		foreach (string name in props)
		{
			Set(game, name, new GameObject(name));
		}
		foreach (string name in tiles)
		{
			Set(game, name, new GameObject(name)).transform.localScale = new Vector3(0.7f, 1, 1);
		}
		// floor is the same object as grass1, not a copy.
		game.floor = game.grass1;
		for (int i = 0; i < items.Length; i++)
		{
			GameObject item = new GameObject(items[i]);
			// The pickup child carries the item's type: beehive 3, bin 2, beartrap 1.
			Make("pickup", item, 0, 0, 0).AddComponent<Healthitem>().type = 3 - i;
			Set(game, items[i], item);
		}
		foreach (string name in animals)
		{
			Animal(game, name);
		}
		foreach (string name in gunanimals)
		{
			enemybob animal = Animal(game, name);
			// The gun's local y is 0, above Show's -2 threshold, so these animals start out
			// reported as gun up.
			animal.bang = Make("gun", animal.gameObject, 0.5f, 0, 0);
			animal.bulletrange = 4;
			animal.selfrange = 5;
		}
		foreach (FieldInfo field in typeof(Gameplay).GetFields())
		{
			// Every GameObject field except camera must already be set at this point, because
			// Prefab reads the object's transform. floor and grass1 are the same object, and
			// removing it a second time does nothing.
			if (field.FieldType == typeof(GameObject) && field.Name != "camera")
			{
				// Removing these objects from the scene keeps their scripts from running and hides
				// them from Find and FindGameObjectsWithTag. That includes the Paper-tagged
				// animals, which appear only once instantiated.
				Engine.Prefab((GameObject)field.GetValue(game));
			}
		}
		return scene;
	}

	static GameObject Make(string name, GameObject parent, float x, float y, float z)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.parent = parent.transform;
		}
		// This is set after parenting because the parent setter keeps the world position. Setting
		// it last makes x, y and z relative to the parent.
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static GameObject Text(string name, GameObject panel, float x, float y)
	{
		GameObject go = Make(name, panel, x, y, 0);
		go.AddComponent<TextMesh>();
		return go;
	}

	static GameObject Button(string name, GameObject panel, float x)
	{
		GameObject go = Make(name, panel, x, -2.5f, 0);
		go.AddComponent<BoxCollider>().size = new Vector3(2, 1, 0.2f);
		return go;
	}

	static enemybob Animal(Gameplay game, string name)
	{
		GameObject animal = new GameObject(name);
		// The Paper tag is what Show and its tile loop use to pick out animals.
		animal.tag = "Paper";
		Make("Plane", animal, 0, 0, 0);
		Set(game, name, animal);
		return animal.AddComponent<enemybob>();
	}

	static GameObject Set(Gameplay game, string field, GameObject prefab)
	{
		// An unknown field name gives a null FieldInfo, so this line throws.
		typeof(Gameplay).GetField(field).SetValue(game, prefab);
		return prefab;
	}
}
