/*
 * Checks the death panel, reached by Play.Dead's seeded walk to the gunpig. It covers the run
 * details the panel shows, Rewind rebuilding the park, pussyout quitting, and the killer text
 * picked by cause.
 */
using UnityEngine;
using Xunit;

public class PanelTests
{
	[Fact]
	public void DyingDropsThePanelWithTheRun()
	{
		string seen = Play.Dead().commands.Show();
		Assert.Contains("panel: civsmass = 0; mileswalked = 0.526; killedby = A wide load pig; protipline1 = Max out your swagger to hustle.;", seen);
	}

	[Fact]
	public void RewindRebuildsTheParkAtTheStart()
	{
		// After Rewind and 450 waits the run must look new: camera at -21, health 4, no panel and
		// no gunpig.
		Play play = Play.Dead().Run("click Rewind", "wait 450");
		Assert.Contains("Claw", play.output.ToString());
		Assert.Equal(-21f, play.x);
		Assert.Equal(4, play.game.hp);
		string seen = play.commands.Show();
		Assert.Contains("letters: S W A G" + System.Environment.NewLine, seen);
		Assert.DoesNotContain("panel:", seen);
		Assert.DoesNotContain("gunpig", seen);
		// Reads the shared engine, which holds only this Play's rebuilt scene because each Play
		// clears it first.
		foreach (GameObject animal in GameObject.FindGameObjectsWithTag("Paper"))
		{
			Assert.False(animal.GetComponent<enemybob>().dead);
		}
		play.Run("right 11");
		Assert.Equal(-20f, play.x, 3);
	}

	[Fact]
	public void PussyoutQuitsOnlyWhileThePanelIsDown()
	{
		Play play = new Play().Run("click pussyout");
		Assert.False(play.commands.quit);
		play = Play.Dead().Run("click pussyout");
		Assert.True(play.commands.quit);
	}

	[Theory]
	[InlineData(-1, "2 much trap", " bear trap")]
	[InlineData(5, "some Fat chick", "n Ostrich ")]
	public void ThePanelNamesTheKiller(int cause, string text, string name)
	{
		Play play = new Play();
		yolo panel = play.scene.panel.GetComponent<yolo>();
		panel.Drop(cause);
		Assert.Equal(text, panel.killedby.GetComponent<TextMesh>().text);
		Assert.Equal(name, panel.killername);
	}
}
