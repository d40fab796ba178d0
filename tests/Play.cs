// Builds the example's scene on a fresh engine, seeded, and plays commands on it as the example does.
using System;
using System.IO;
using UnityEngine;
using Object = UnityEngine.Object;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Play
{
	public Scene scene;
	public Commands commands;
	public StringWriter output = new StringWriter();

	public Play(int seed = 1)
	{
		Engine.Clear();
		Console.SetOut(output);
		UnityEngine.Random.InitState(seed);
		scene = Scene.Build();
		commands = new Commands(scene);
		Engine.Frame();
	}

	// Seed 6: standing by the lone gunpig at x 658 until its fifth shot.
	public static Play Dead()
	{
		return new Play(6).Run("right 133 shift", "right 150", "wait 380");
	}

	public Play Run(params string[] lines)
	{
		foreach (string line in lines)
		{
			commands.Run(line);
		}
		return this;
	}

	// Puts a new animal from the game's prefab gap units right of the hand, with the fields Gameplay sets.
	public enemybob Spawn(GameObject prefab, int type, int aggression, float gap)
	{
		GameObject animal = (GameObject)Object.Instantiate(prefab, scene.hand.transform.position + new Vector3(gap, 0, 0), prefab.transform.rotation);
		enemybob enemy = animal.GetComponent<enemybob>();
		enemy.type = type;
		enemy.aggression = aggression;
		enemy.maxhp = 1;
		enemy.Maxouthp();
		enemy.speedmod = 1;
		enemy.dph = 1;
		return enemy;
	}

	public Gameplay game { get { return scene.manager.GetComponent<Gameplay>(); } }
	public Bob bob { get { return scene.arm.GetComponent<Bob>(); } }
	public float x { get { return scene.camera.transform.position.x; } }
}
