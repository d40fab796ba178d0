/*
 * Checks the park that Start lays out and how it follows the player: tile positions, where animals
 * may stand, the arm's facing and the swap of the park's back half.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ParkTests
{
	/// <summary>
	/// Max health by type for animals near the start. An animal of any other type there fails the
	/// lookup.
	/// </summary>
	static readonly Dictionary<int, float> maxhp = new Dictionary<int, float> { { 1, 3 }, { 16, 4 }, { 17, 20 } };

	[Fact]
	public void StartLaysOutTheParkAndItsAnimals()
	{
		Play play = new Play();
		int ground = 0, sky = 0;
		foreach (Transform tile in play.scene.manager.transform)
		{
			if (tile.gameObject.tag == "Paper")
			{
				continue;
			}
			// Tiles are named by index f and placed at f × 7. There are 150 ground tiles at y -3
			// and 150 sky tiles at y 4, and ground tiles 0 to 3 hold nothing.
			int f = int.Parse(tile.name);
			Assert.Equal(f * 7f, tile.position.x, 3);
			if (tile.position.y == -3f)
			{
				ground++;
				Assert.True(f > 3 || tile.GetEnumerator().MoveNext() == false);
			}
			else
			{
				Assert.Equal(4f, tile.position.y);
				sky++;
			}
		}
		Assert.Equal(150, ground);
		Assert.Equal(150, sky);
		GameObject[] animals = GameObject.FindGameObjectsWithTag("Paper");
		Assert.NotEmpty(animals);
		foreach (GameObject animal in animals)
		{
			enemybob enemy = animal.GetComponent<enemybob>();
			// No animal stands before 3.75 × 7 = 26.25, and those before 98 must have their type's
			// max health.
			Assert.True(animal.transform.position.x >= 3.75f * 7);
			if (animal.transform.position.x < 14 * 7)
			{
				Assert.Equal(maxhp[enemy.type], enemy.maxhp);
			}
		}
		Assert.Contains("HP = 4", play.commands.Show());
		Assert.Contains("letters: S W A G" + System.Environment.NewLine, play.commands.Show());
	}

	[Fact]
	public void WalkingMovesTheCameraAndTurnsTheArm()
	{
		Play play = new Play().Run("right 11");
		Assert.Equal(-20f, play.x, 3);
		play.Run("right 3 shift");
		// Three shifted steps add one 0.1 step and two 5-unit steps, giving -9.9. Walking far left
		// is expected to stop near -20.5.
		Assert.Equal(-20f + 0.1f + 2 * 5, play.x, 3);
		play.Run("left 400");
		Assert.InRange(play.x, -20.6f, -20.4f);
		Assert.Contains("arm faces left", play.commands.Show());
	}

	[Fact]
	public void TheParkMovesItsBackHalfToTheFrontAndBack()
	{
		Play play = new Play().Run("right 150 shift");
		Transform first = null;
		foreach (Transform tile in play.scene.manager.transform)
		{
			first = first ?? (tile.name == "0" ? tile : null);
		}
		Assert.Contains("Switchup", play.output.ToString());
		// Tile 0 moves from 0 to 1050, which is 150 × 7, on Switchup, and back to 0 on Switchdown.
		Assert.Equal(1050f, first.position.x, 2);
		play.Run("left 30 shift");
		Assert.Contains("Switchdown", play.output.ToString());
		Assert.Equal(0f, first.position.x, 2);
	}
}
