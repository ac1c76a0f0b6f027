using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>One test for each job of ../shared/jobs.md, played from scene 0.</summary>
public class JobTests
{
	[Fact]
	public void MenuScreenTurnsTheCameraMakesTheSoundsAndHighlightsItsEntries()
	{
		Play play = new Play("wait 1");
		// The camera's angles are read one frame in and again a frame later, so the test sees them
		// change between frames.
		Vector3 before = Tagged("MainCamera").transform.eulerAngles;
		play.Do("wait 1");
		Assert.NotEqual(before, Tagged("MainCamera").transform.eulerAngles);
		Assert.Contains("BackgroundMusic: play track1", play.Lines);
		Assert.NotNull(Tagged("optionclick"));
		foreach (string entry in new[] { "startgame(txt)", "options(txt)", "quit(txt)" })
		{
			// Hovering and leaving each log exactly one line: the entry turns blue under the
			// pointer and white again when it leaves.
			Assert.Equal(new[] { entry + ": blue" }, play.Do("hover " + entry));
			Assert.Equal(new[] { entry + ": white" }, play.Do("leave " + entry));
		}
		GameObject music = Tagged("music");
		// Starting a normal game plays normalSong; escape then y returns to the menu, where track1
		// plays again, and Assert.Same shows one music object lasted through both scene loads.
		Assert.Contains("music: play normalSong", play.Do("click startgame(txt)", "click normal", "wait 1"));
		Assert.Contains("music: play track1", play.Do("hold escape 1", "hold y 1", "wait 1"));
		Assert.Same(music, Tagged("music"));
	}

	[Fact]
	public void MenuEntriesStartOptionsAndQuit()
	{
		// The order matters: highlight, click sound, then the load of the difficulty scene 2.
		Assert.Equal(new[] { "startgame(txt): blue", "optionclick: one-shot menu", "scene 2" }, new Play("wait 1").Do("click startgame(txt)"));
		Assert.Contains("scene 1", new Play("wait 1").Do("click options(txt)"));
		Play quit = new Play("wait 1");
		Assert.Equal("quit", quit.Do("click quit(txt)").Last());
		// Application.Quit sets Engine.Quitted, which ends the host's loops.
		Assert.True(Engine.Quitted);
	}

	[Fact]
	public void MusicOptionMutesAndUnmutes()
	{
		Play play = new Play("click options(txt)", "wait 1");
		// Muting music clears the on label and mutes the music source; a second click brings both
		// back.
		Assert.Equal(new[] { "music(txt): blue", "musicon(txt): blue", "musicoff(txt): blue", "musicon(txt): clear", "music: mute on" }, play.Do("click music(txt)"));
		Assert.True(Tagged("music").audio.mute);
		Assert.Equal(new[] { "musicoff(txt): clear", "musicon(txt): blue", "music: mute off" }, play.Do("click music(txt)"));
	}

	[Fact]
	public void SoundEffectOptionMutesTheClickSource()
	{
		Play play = new Play("click options(txt)", "wait 1");
		Assert.Equal(new[] { "soundeffect(txt): blue", "effecton(txt): blue", "effectoff(txt): blue", "effecton(txt): clear", "optionclick: mute on" }, play.Do("click soundeffect(txt)"));
		// While effects are muted the click makes no one-shot sound; after unmuting, the same
		// click is heard again.
		Assert.Equal(new[] { "effectoff(txt): clear", "effecton(txt): blue", "optionclick: mute off", "optionclick: one-shot menu" }, play.Do("click soundeffect(txt)"));
	}

	[Fact]
	public void BackReturnsToTheMenu()
	{
		Play play = new Play("click options(txt)", "wait 1");
		Assert.Equal(new[] { "back(txt): blue", "optionclick: one-shot menu", "scene 0" }, play.Do("click back(txt)"));
	}

	[Theory]
	[InlineData("easy", "scene 3", true)]
	[InlineData("normal", "scene 4", false)]
	[InlineData("hard", "scene 5", false)]
	public void DifficultyLoadsItsLevel(string entry, string scene, bool stopsMusic)
	{
		Play play = new Play("click startgame(txt)");
		var lines = play.Do("click " + entry);
		// Only the easy row expects music: stop before its scene loads.
		Assert.Equal(new[] { entry + ": blue", "optionclick: one-shot menu" }.Concat(stopsMusic ? new[] { "music: stop" } : new string[0]).Append(scene), lines);
	}

	[Theory]
	[InlineData(3)]
	[InlineData(4)]
	[InlineData(5)]
	public void CourseIsLaidOut(int scene)
	{
		Level(scene);
		// Each level has 30 base tiles and 70 boss tiles at 70 distinct (x, z) spots within x -3
		// to 3 and z 390 to 399, which at whole-unit spacing is 7 by 10.
		Assert.Equal(30, Count("basetile(Clone)"));
		var arena = Engine.Objects.Where(g => g.name == "bosstile(Clone)").Select(g => g.transform.position).ToList();
		Assert.Equal(70, arena.Count);
		Assert.Equal(70, arena.Select(p => (p.x, p.z)).Distinct().Count(p => p.x >= -3 && p.x <= 3 && p.z >= 390 && p.z <= 399));
		// Numbered tiles lie between z 105 and 225, boxes appear, and fire tiles appear only in
		// the hard level, scene 5.
		Assert.Contains(Engine.Objects, g => g.name.StartsWith("tile") && g.transform.position.z > 105 && g.transform.position.z < 225);
		Assert.Contains(Engine.Objects, g => g.name.StartsWith("box"));
		Assert.Equal(scene == 5, Count("firetile(Clone)") > 0);
		Assert.Equal(new Vector3(0, -0.4f, 397), Tagged("boss").transform.position);
	}

	[Theory]
	[InlineData(3, "easySong")]
	[InlineData(4, "normalSong")]
	[InlineData(5, "hardSong")]
	public void LevelMusicPlaysSwitchesAndPauses(int scene, string song)
	{
		Play play = Level(scene);
		Assert.Contains("music: play " + song, play.Lines);
		// Entering the battle stops the level song, lowers the volume to 0.4 and starts
		// battleSong.
		Assert.Equal(new[] { "music: stop", "music: volume 0.4", "music: play battleSong" }, play.Battle().Where(l => l.StartsWith("music")));
		Assert.Equal(new[] { "music: pause" }, play.Do("hold escape 1").Where(l => l.StartsWith("music")));
		Assert.Equal(new[] { "music: play battleSong" }, play.Do("wait 1", "hold escape 1").Where(l => l.StartsWith("music")));
		// Escape pauses the music; escape again, or n at the prompt, plays battleSong once more.
		Assert.Equal(new[] { "music: play battleSong" }, play.Do("wait 1", "hold escape 1", "hold n 1").Where(l => l.StartsWith("music: play")));
		// A music source stopped from outside is playing again within one frame.
		Tagged("music").audio.Stop();
		Assert.Equal(new[] { "music: play battleSong" }, play.Do("wait 1"));
	}

	[Fact]
	public void DrivingStepsSteersAndFollows()
	{
		Play play = Level(3);
		float cameraFrom = Tagged("MainCamera").transform.position.z;
		Assert.Contains("speed: \"Speed: 1\"", play.Do("hold w 15"));
		Assert.Equal(1, Player.speedNumber);
		Assert.True(Player.z > 0);
		// The camera keeps its z offset from the player, checked to three decimals.
		Assert.Equal(cameraFrom + Player.z, Tagged("MainCamera").transform.position.z, 3);
		play.Do("hold s 11");
		Assert.Equal(0, Player.speedNumber);
		float x = Player.x;
		play.Do("hold a 10");
		// Ten frames left move 0.6 and five frames right move 0.3 back, so both steer at 0.06 a
		// frame.
		Assert.Equal(x - 0.6f, Player.x, 3);
		play.Do("hold d 5");
		Assert.Equal(x - 0.3f, Player.x, 3);
	}

	[Fact]
	public void JumpRisesOnceUntilTheGroundIsTouched()
	{
		Play play = Level(3);
		// Thirty frames, half a second, let the player settle before its ground height is taken.
		play.Do("wait 30");
		float ground = Tagged("Player").transform.position.y;
		play.Do("hold space 1", "wait 24");
		float falling = Tagged("Player").transform.position.y;
		Assert.True(falling > ground + 0.5f);
		// A second press in the air gives no new lift: four frames later the player is lower than
		// before.
		play.Do("hold space 1", "wait 4");
		Assert.True(Tagged("Player").transform.position.y < falling);
		play.Do("wait 60");
		Assert.Equal(ground, Tagged("Player").transform.position.y, 2);
		play.Do("hold space 1", "wait 10");
		Assert.True(Tagged("Player").transform.position.y > ground + 0.5f);
	}

	[Fact]
	public void CrashingAtSpeedExplodesAndReloads()
	{
		Play play = Level(3);
		Assert.Contains("optionclick: play explosion", play.CrashAt(4));
		Assert.Null(Tagged("Player"));
		Assert.Equal(1, Count("Destruction(Clone)"));
		// The level reloads after 150 frames but by 210, between 2.5 and 3.5 seconds after the
		// crash.
		Assert.DoesNotContain("scene 3", play.Do("wait 150"));
		Assert.Contains("scene 3", play.Do("wait 60"));
	}

	[Fact]
	public void FallingOffOrTouchingFireEndsTheRun()
	{
		Play play = Level(3);
		Assert.Contains("scene 3", play.Do("hold a 60", "wait 150"));
		play = Level(5);
		play.Do("wait 30");
		Vector3 fire = Engine.Objects.First(g => g.name == "firetile(Clone)").transform.position;
		// Moving the player onto a fire tile's x and z makes it explode within five frames.
		Player.x = fire.x;
		Player.z = fire.z;
		Assert.Contains("optionclick: play explosion", play.Do("wait 5"));
		Assert.Null(Tagged("Player"));
	}

	[Fact]
	public void PauseAsksAndResumesOrGoesToTheMenu()
	{
		Play play = Level(3);
		play.Do("hold w 15");
		Assert.Contains("pause: \"Back to Menu? (press Y or N)\"", play.Do("hold escape 1"));
		// With Time.timeScale at 0, Engine.Frame advances neither the clock nor physics, and the
		// test expects z to stay put over ten frames.
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, Player.speedNumber);
		float z = Player.z;
		play.Do("wait 10");
		Assert.Equal(z, Player.z);
		Assert.Contains("pause: \"\"", play.Do("hold n 1"));
		Assert.Equal(1, Player.speedNumber);
		Assert.Contains("scene 0", play.Do("hold escape 1", "hold y 1"));
		// Leaving through the menu sets the time scale back to 1.
		Assert.Equal(1, Time.timeScale);
	}

	[Theory]
	[InlineData(3, "boss:10", false, false, 0.1)]
	[InlineData(4, "boss:15", false, true, 0.05)]
	[InlineData(5, "boss:20", true, true, 0.025)]
	public void BattleStartsAfterTheCameraMove(int scene, string bossHealth, bool movesY, bool movesZ, double fireEvery)
	{
		Play play = Level(scene);
		// set writes PlayerScript's public z field, putting the player at 392.9, inside the
		// arena's z range; twenty frames of w then lock movement.
		play.Do("set z 392.9", "hold w 20");
		Assert.True(Player.moveLock);
		Assert.Equal(0, Player.speedNumber);
		float cameraY = Tagged("MainCamera").transform.position.y;
		play.Do("wait 100");
		Assert.False(Player.battleMode);
		// Within 100 frames the camera has dropped by about 1, checked to one decimal, yet the
		// battle has not begun; 101 frames more and it has.
		Assert.Equal(cameraY - 1, Tagged("MainCamera").transform.position.y, 1);
		var lines = play.Do("wait 100", "wait 1");
		Assert.True(Player.battleMode);
		Assert.Contains("playerhealth: \"You:5\"", lines);
		Assert.Contains("bosshealth: \"" + bossHealth + "\"", lines);
		Vector3 boss = Tagged("boss").transform.position;
		int bullets = Count("Bullet(Clone)");
		play.Do("wait 60");
		Vector3 moved = Tagged("boss").transform.position;
		Assert.NotEqual(boss.x, moved.x);
		Assert.Equal(movesY, boss.y != moved.y);
		Assert.Equal(movesZ, boss.z != moved.z);
		int fired = Count("Bullet(Clone)") - bullets;
		// Over 60 frames, one second, the boss fires from half of 1 / fireEvery to that count plus
		// one: easy's 0.1 gives 5 to 11 bullets, hard's 0.025 gives 20 to 41.
		Assert.InRange(fired, 0.5 / fireEvery, 1 / fireEvery + 1);
	}

	[Fact]
	public void ShootingHurtsAndKillsTheBoss()
	{
		Play play = Level(3);
		play.Battle();
		// Health 100 keeps the player alive through the boss's fire while it shoots.
		Player.health = 100;
		play.Do("hold up 60");
		// Bullets with forward z velocity are the player's; one to four fly after a second of
		// holding up.
		Assert.InRange(Engine.Objects.Count(g => g.name == "Bullet(Clone)" && g.rigidbody.velocity.z > 0), 1, 4);
		Vector3 boss = Tagged("boss").transform.position;
		GameObject shot = Put("Bullet/Bullet", boss.x, boss.y, boss.z);
		play.Do("wait 1");
		// The engine's == is used instead of Assert.Null because it counts a destroyed object as
		// null, while the variable still holds the reference.
		Assert.True(shot == null);
		Assert.Contains("optionclick: play powerup", play.Do("hold up 200"));
		Assert.Same(Resources.Load("Audio/Sound Effects/powerup"), Tagged("optionclick").audio.clip);
		// Two hundred frames of shooting leave the easy boss, which starts at 10, with 1 to 9
		// health; setting it to 1 makes the next hit fatal.
		Assert.InRange(BossHealth, 1, 9);
		BossHealth = 1;
		Assert.Contains("optionclick: play healthreduce", play.Do("hold up 150"));
		Assert.Null(Tagged("boss"));
		Assert.Equal(1, Count("Ring Explosion(Clone)"));
		// After the boss dies the game returns to the menu within 200 frames.
		Assert.Contains("scene 0", play.Do("wait 200"));
	}

	[Fact]
	public void BeingHitHurtsAndKillsThePlayer()
	{
		Play play = Level(3);
		play.Battle();
		// With health 2 the boss's shots kill the player within 200 frames, and the level reloads
		// within 200 more.
		Player.health = 2;
		var lines = play.Do("wait 200");
		Assert.Contains("optionclick: play hitfloor", lines);
		Assert.Contains("optionclick: play explosion", lines);
		Assert.Null(Tagged("Player"));
		Assert.Contains("scene 3", play.Do("wait 200"));
	}
}
