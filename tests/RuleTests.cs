/*
 * Each test builds a fresh Play, which boots from scene 0, drives it with commands and then checks
 * either the printed lines or the live player, boss and tile objects reached through Play's static
 * helpers. Some tests also set values directly, such as speed, health or position, to reach a case
 * quickly. The options test clicks both toggles back in its finally block, whether or not its
 * asserts pass.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>The rules that the jobs rest on, where a slip would break them.</summary>
public class RuleTests
{
	[Fact]
	public void SpeedStepsUpToNineAndNotWithSomethingAhead()
	{
		Play play = Level(3);
		play.Do("wait 30");
		// The box sits 0.8 ahead of the player, and 30 frames of holding w must leave the speed at
		// 0.
		GameObject box = Put("Prefabs/box1", 0, 0, 0.8f);
		play.Do("hold w 30");
		Assert.Equal(0, Player.speedNumber);
		Object.Destroy(box);
		// Setting z back to 0 before each 10-frame hold keeps the player near the start; 12 holds
		// make 120 frames, and the speed must stop at 9.
		for (int i = 0; i < 12; i++)
		{
			Player.z = 0;
			play.Do("hold w 10");
		}
		Assert.Equal(9, Player.speedNumber);
	}

	[Fact]
	public void CrashAtSpeedThreeOnlyStops()
	{
		// At speed 3 the crash prints no explosion, the player still exists and the speed drops to
		// 0.
		Assert.DoesNotContain("optionclick: play explosion", Level(3).CrashAt(3));
		Assert.NotNull(Tagged("Player"));
		Assert.Equal(0, Player.speedNumber);
	}

	[Fact]
	public void PauseKeepsTheSpeedAndGivesItBack()
	{
		Play play = Level(3);
		play.Do("hold w 25");
		int speed = Player.speedNumber;
		Assert.True(speed > 0);
		// Holding w and s while paused must not change the speed; unpausing must restore time
		// scale 1 and the speed saved before the pause.
		play.Do("hold escape 1", "hold w+s 20");
		Assert.Equal(0, Player.speedNumber);
		play.Do("wait 1", "hold escape 1");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(speed, Player.speedNumber);
	}

	[Fact]
	public void BulletsNeverTakeHealthBelowZeroAndSoundOnlyBeforeTheLastHit()
	{
		Play play = Level(3);
		play.Do("wait 30");
		Vector3 boss = Tagged("boss").transform.position, player = Tagged("Player").transform.position;
		// Both sides start at 1 health and each is hit by two bullets, so the second hit is the
		// one that must not push health below zero.
		BossHealth = 1;
		PlayerScript hurt = Player;
		hurt.health = 1;
		for (int i = 0; i < 2; i++)
		{
			Put("Bullet/Bullet", boss.x, boss.y, boss.z);
			Put("Bullet/Bullet", player.x, player.y, player.z);
		}
		var lines = play.Do("wait 1");
		Assert.Equal(0, hurt.health);
		Assert.DoesNotContain("optionclick: play powerup", lines);
		Assert.DoesNotContain("optionclick: play hitfloor", lines);
		Assert.Contains("optionclick: play healthreduce", lines);
		Assert.Contains("optionclick: play explosion", lines);
	}

	[Theory]
	[InlineData(3, 5)]
	[InlineData(4, 6)]
	[InlineData(5, 6)]
	public void RowSectionLeavesWholeRowsOutInGapsOfTheirOwnLengths(int scene, int longest)
	{
		Play play = Level(scene);
		bool varied = false;
		for (int load = 0; load < 4; load++)
		{
			if (load > 0)
			{
				Application.LoadLevel(scene);
				play.Do("wait 2");
			}
			var laid = Engine.Objects.Where(g => g.name.StartsWith("tile")).Select(g => g.transform.position)
				.Where(p => p.z >= 105 && p.z < 225).ToList();
			List<int> gaps = new List<int>();
			int run = 0;
			int last = (int)laid.Max(p => p.z);
			// Walks each z row. A filled row must hold exactly the x positions −2 to 2, and empty
			// rows add to the current gap. For example, if rows 111–114 are empty between filled
			// rows, that records a gap of 4.
			for (int z = 105; z <= last; z++)
			{
				var row = laid.Where(p => p.z == z).Select(p => p.x).OrderBy(x => x);
				if (row.Any()) Assert.Equal(new float[] { -2, -1, 0, 1, 2 }, row);
				if (!row.Any()) run++;
				else if (run > 0) { gaps.Add(run); run = 0; }
			}
			Assert.InRange(gaps.Count, 1, 5);
			Assert.All(gaps, gap => Assert.True(gap >= 3));
			// Every row from 105 to last that is outside a gap holds five tiles. For example, last
			// 130 with gaps 3 and 4 gives 5 × (26 − 7) = 95.
			Assert.Equal(5 * (last - 104 - gaps.Sum()), laid.Count);
			// Over the four loads, at least one must show two different gap lengths that are no
			// longer than longest.
			varied |= gaps.Where(gap => gap <= longest).Distinct().Count() > 1;
		}
		Assert.True(varied);
	}

	[Theory]
	[InlineData(4)]
	[InlineData(5)]
	public void CountdownEndsInTheMenuOrTheSameLevelAgain(int scene)
	{
		Play play = Level(scene);
		BossHealth = 0;
		// The level must change to scene 0 after more than 150 frames and within 210 frames of the
		// boss's health reaching zero.
		Assert.DoesNotContain("scene 0", play.Do("wait 150"));
		Assert.Contains("scene 0", play.Do("wait 60"));
		play = Level(scene);
		Object.Destroy(Tagged("Player"));
		Assert.DoesNotContain("scene " + scene, play.Do("wait 150"));
		Assert.Contains("scene " + scene, play.Do("wait 60"));
	}

	[Fact]
	public void OptionsHoldWhenTheirScreenOpensAgain()
	{
		Play play = new Play("click options(txt)", "wait 1", "click music(txt)", "click soundeffect(txt)");
		try
		{
			play.Do("click back(txt)", "click options(txt)", "wait 1");
			Assert.Equal(Color.white, Tagged("musicoff(txt)").renderer.material.color);
			Assert.Equal(Color.clear, Tagged("musicon(txt)").renderer.material.color);
			Assert.Equal(Color.white, Tagged("effectoff(txt)").renderer.material.color);
			Assert.Equal(Color.clear, Tagged("effecton(txt)").renderer.material.color);
			Assert.True(Tagged("music").audio.mute);
			Assert.True(Tagged("optionclick").audio.mute);
		}
		finally
		{
			play.Do("click music(txt)", "click soundeffect(txt)");
		}
	}
}
