/*
 * Plays scripted fights through Play and checks what they leave behind: health, kills, the held
 * weapon, printed output and the command log. Each Play clears the shared engine first, so a test
 * sees only what its own commands did. A fixed seed lays out the park the same way each time, so
 * an animal sits at a known x.
 */
using UnityEngine;
using Xunit;

public class FightTests
{
	/// <summary>
	/// The held weapon is read from the texture name on the arm's bearnormal renderer, so "plain"
	/// and "bat" below are texture names.
	/// </summary>
	static string Hand(Play play)
	{
		return play.bob.bearnormal.renderer.material.mainTexture.name;
	}

	// Seed 17: a ballerbat comes at the player at x 245; three claw hits from out of its reach.
	static Play BallerbatFight()
	{
		return new Play(17).Run("right 50 shift", "right 80", "wait 118", "attack", "left 10", "wait 11", "attack", "left 10", "wait 11", "attack", "wait 70");
	}

	[Fact]
	public void AttackKillsTheBallerbatAndItDropsTheBat()
	{
		Play play = BallerbatFight();
		string printed = play.output.ToString();
		// Output must show 2/3 and later 0/3. Afterwards there is one kill, health is still 4, the
		// bat is in hand and range is 4.
		Assert.Contains("2/3", printed);
		Assert.Contains("0/3", printed);
		Assert.Equal(1, play.game.civmas);
		Assert.Equal(4, play.game.hp);
		Assert.Equal("bat", Hand(play));
		Assert.Equal(4, play.bob.range);
	}

	[Fact]
	public void WeaponKeysSwitchOnlyToWeaponsAlreadyHad()
	{
		// On a fresh run key 2 changes nothing because no bat has been won. After the fight key 1
		// gives the plain hand with power 1, key 3 asks for a weapon not yet had and leaves the
		// hand plain, and key 2 gives the bat with power 2.
		Play play = new Play().Run("key 2", "wait 60");
		Assert.Equal("plain", Hand(play));
		play = BallerbatFight().Run("key 1", "wait 60");
		Assert.Equal("plain", Hand(play));
		Assert.Equal(1, play.bob.power);
		play.Run("key 3", "wait 60");
		Assert.Equal("plain", Hand(play));
		play.Run("key 2", "wait 60");
		Assert.Equal("bat", Hand(play));
		Assert.Equal(2, play.bob.power);
	}

	// Seed 6: a gunpig stands alone at x 658 and shoots about once a second once the player is close.
	[Fact]
	public void GunAnimalsRaiseTheirGunAndShoot()
	{
		// Walking up to the gunpig makes it raise its gun. Thirty more waits cost one health, and
		// the letters line falls from four letters to three, one letter per point of health.
		Play play = new Play(6).Run("right 133 shift", "right 150");
		Assert.Contains("gunpig(Clone) at 658.0,0.0 gun up", play.commands.Show());
		play.Run("wait 30");
		Assert.Equal(3, play.game.hp);
		Assert.Contains("letters: S W A" + System.Environment.NewLine, play.commands.Show());
	}

	[Fact]
	public void DodgePushesTheCameraBackAndTheShotDoesNotLand()
	{
		// Both runs stand by the gunpig for 90 waits. The run that dodges keeps 3 health, while
		// standing 26 waits drops to 2. The camera is expected at 659 - 21 × 0.15 = 655.85, which
		// is 21 steps of 0.15 back.
		Play dodged = new Play(6).Run("right 133 shift", "right 150", "wait 90", "dodge", "wait 25");
		Play stood = new Play(6).Run("right 133 shift", "right 150", "wait 90", "wait 26");
		Assert.Equal(2, stood.game.hp);
		Assert.Equal(3, dodged.game.hp);
		Assert.Equal(659f - 21 * 0.15f, dodged.x, 2);
	}

	[Theory]
	[InlineData(-1, 5, 1)]
	[InlineData(1, 5, -1)]
	[InlineData(3, 5, 1)]
	[InlineData(3, 9, -1)]
	public void EnemiesFleeChaseOrKeepTheirDistance(int aggression, float gap, int way)
	{
		// The hand is gap units to the left. Aggression -1 moves right, away from it, and
		// aggression 1 moves left, towards it. Aggression 3 backs off at gap 5 but closes in at
		// gap 9.
		Play play = new Play();
		enemybob enemy = play.Spawn(play.game.sheep, 1, aggression, gap);
		float start = enemy.transform.position.x;
		play.Run("wait 20");
		Assert.Equal(way, System.Math.Sign(enemy.transform.position.x - start));
	}

	[Theory]
	[InlineData(7, 1, 4)]
	[InlineData(13, 2, 4)]
	[InlineData(16, 0, 5)]
	[InlineData(4, 0, 4)]
	public void KillsGiveTheirTypesReward(int type, int weapon, int hp)
	{
		Play play = new Play();
		// One unit away with one health, a single attack kills it. Type 7 unlocks slot 1, type 13
		// unlocks slot 2, type 16 heals to 5 and type 4 gives only the kill. Slot 0 stays set in
		// every case.
		enemybob enemy = play.Spawn(play.game.sheep, type, 0, 1);
		play.Run("wait 1", "attack", "wait 5");
		Assert.True(enemy.dead);
		Assert.Equal(1, play.game.civmas);
		Assert.Equal(hp, play.game.hp);
		Assert.Equal(new bool[] { true, weapon == 1, weapon == 2, false, false, false }, play.game.weapons);
	}

	[Fact]
	public void SevenHealthIsSwagUntilAHit()
	{
		Play play = new Play();
		for (int i = 0; i < 4; i++)
		{
			// Four hpup calls bring health to 7, the value the next assertions expect.
			play.bob.hpup();
		}
		play.Run("wait 80", "right 11");
		Assert.Equal(7, play.game.hp);
		Assert.Contains("letters: SWAGGER" + System.Environment.NewLine, play.commands.Show());
		// At 7 health the letters read SWAGGER without spaces, and the ten moving steps cover 0.15
		// each, going from -21 to -19.5. After one hit, at 6 health, a step is 0.1 again.
		Assert.Equal(-21f + 10 * 0.15f, play.x, 3);
		play.bob.hpdown(1);
		play.Run("wait 80");
		float x = play.x;
		play.Run("right 11");
		Assert.Contains("letters: S W A G G E" + System.Environment.NewLine, play.commands.Show());
		Assert.Equal(x + 10 * 0.1f, play.x, 3);
	}

	// Seed 154: a bear trap lies alone at x 441.
	[Fact]
	public void ABearTrapHurts()
	{
		Play play = new Play(154).Run("right 89 shift", "right 170", "wait 50");
		Assert.Equal(3, play.game.hp);
		Assert.Contains("letters: S W A" + System.Environment.NewLine, play.commands.Show());
	}

	[Theory]
	[InlineData("bin", 1, 4)]
	[InlineData("bin", 2, 5)]
	[InlineData("beehive", 2, 4)]
	[InlineData("beehive", 3, 5)]
	[InlineData("beartrap", 2, 5)]
	public void ItemsHealWhenStruckWithTheRightWeapon(string item, int weapon, int hp)
	{
		Play play = new Play();
		if (weapon > 1)
		{
			// Weapons past the first are unlocked at slot weapon - 1, with 80 waits before the
			// strike.
			play.bob.enableweapon(weapon - 1);
			play.Run("wait 80");
		}
		// GetField finds the prefab by name, so item must be a public field of Gameplay. The copy
		// is placed 2.5 units right of the hand.
		GameObject prefab = (GameObject)typeof(Gameplay).GetField(item).GetValue(play.game);
		GameObject thing = (GameObject)Object.Instantiate(prefab, play.scene.hand.transform.position + new Vector3(2.5f, 0, 0), Quaternion.identity);
		float y = thing.transform.position.y;
		play.Run("wait 1", "attack", "wait 60");
		Assert.Equal(hp, play.game.hp);
		// Only the matching weapon heals, to 5, and only then is the item thrown more than 10
		// units up or down.
		Assert.Equal(hp == 5, System.Math.Abs(thing.transform.position.y - y) > 10);
	}
}
