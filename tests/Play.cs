// Builds the example's scene on a fresh engine, seeded, and plays commands on it as the example does.
using System;
using System.IO;
using UnityEngine;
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

	public Play Run(params string[] lines)
	{
		foreach (string line in lines)
		{
			commands.Run(line);
		}
		return this;
	}

	public Gameplay game { get { return scene.manager.GetComponent<Gameplay>(); } }
	public Bob bob { get { return scene.arm.GetComponent<Bob>(); } }
	public float x { get { return scene.camera.transform.position.x; } }
}
