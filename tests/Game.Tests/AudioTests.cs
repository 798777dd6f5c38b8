/*
 * Checks the audio layer through the engine harness. AudioAmountManager hands out pooled
 * AudioSources and a music channel, and the sound components that play on start, on a loop and on
 * an enemy shot draw on it. Each test builds its objects, advances time with Engine.Step or
 * Engine.Run, and then reads Engine.PlayedSounds and the sources' state. The manager must have
 * stepped once before Init and Add are called. The music test reads the channel from whichever
 * AudioAmountManager the scene holds.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AudioTests : GameTest
{
	/// <summary>
	/// Loads by name from Resources/Sounds, so the names in the assertions are these clip names.
	/// </summary>
	static AudioClip Clip(string name) => Resources.Load<AudioClip>("Sounds/" + name);

	[Fact]
	public void TheManagerPlaysOnAFreeSourceThenReusesOnesThatAreNotThePlayers()
	{
		// The manager is placed in the scene and takes over when it starts.
		new GameObject("AudioAmountManager").AddComponent<AudioAmountManager>();
		// One frame lets the manager start before Init sizes its pool; a pool of two is enough to
		// show reuse.
		Engine.Step();
		AudioAmountManager.Init(2);
		AudioSource player = AudioAmountManager.Add(5, Clip("m4a1_fire"), AudioPriorityKind.FIRE, true);
		// With two sources, the first Add takes one and groan takes the other; step then gets
		// groan's source back rather than the player's.
		AudioSource groan = AudioAmountManager.Add(128, Clip("groan"), AudioPriorityKind.NORMAL, true);
		AudioSource step = AudioAmountManager.Add(128, Clip("step"), AudioPriorityKind.NORMAL, true);

		Assert.NotSame(player, groan);
		Assert.Same(groan, step);
		Assert.Equal(5, player.priority);
		Assert.True(player.isPlaying);
		// Every Add played its clip, in call order.
		Assert.Equal(new[] { "m4a1_fire", "groan", "step" }, Engine.PlayedSounds);

		// While the listener is paused, Add returns null instead of a source.
		AudioListener.pause = true;
		Assert.Null(AudioAmountManager.Add(128, Clip("groan"), AudioPriorityKind.NORMAL, true));
		AudioListener.pause = false;
		// The removal only shows after a frame, so the check follows a Step and uses Unity's
		// overloaded == null, which is true for destroyed objects.
		AudioAmountManager.Clear();
		Engine.Step();
		Assert.True(player == null);
	}

	[Fact]
	public void AnEnemyDeathSoundHoldsTheNextForAFrame()
	{
		// Marking a death sound blocks another for the rest of the frame, and a single Step lifts
		// the block.
		AudioAmountManager.setUsePlayEnemyDeadSound();
		Assert.False(AudioAmountManager.canPlayEnemyDeadSound());
		Engine.Step();
		Assert.True(AudioAmountManager.canPlayEnemyDeadSound());
	}

	[Fact]
	public void SoundObjectsPlayOnStartOnTheirLoopAndOnAnEnemyShot()
	{
		GameObject zombie = new GameObject("zombie_01");
		// Inactive, so the fields below are in place before the components wake, as a scene holds
		// them.
		zombie.SetActive(false);
		AudioDynamicObjectOnStart onStart = zombie.AddComponent<AudioDynamicObjectOnStart>();
		onStart.Clips = new[] { Clip("groan1"), Clip("groan2") };
		// With isRandMaxSeed off and SetPlaySoundIndexMax called, the start sound is the last
		// clip, groan2, and not a random one.
		onStart.isRandMaxSeed = false;
		AudioDynamicObjectOnLoop onLoop = zombie.AddComponent<AudioDynamicObjectOnLoop>();
		onLoop.Clips = new[] { Clip("step") };
		onLoop.UseLoop = true;
		onLoop.LoopTime = 2f;
		// A 2 s loop with no random spread gives the two step sounds counted after 3.2 s.
		onLoop.LoopRandSeed = 0f;
		onLoop.LoopPriority = 64;
		AudioDynamicObjectOnEnemy onEnemy = zombie.AddComponent<AudioDynamicObjectOnEnemy>();
		onEnemy.Clips = new[] { Clip("throw") };
		onEnemy.FirePriority = 32;
		zombie.SetActive(true);
		onStart.SetPlaySoundIndexMax();
		Engine.Step();
		Assert.Equal(new[] { "groan2" }, Engine.PlayedSounds);

		Engine.Run(3.2f);
		Assert.Equal(2, Engine.PlayedSounds.Count(s => s == "step"));
		Assert.All(Object.FindObjectsOfType<AudioSource>().Where(s => s.clip == Clip("step")), s => Assert.Equal(64, s.priority));

		// PlayFireSound returns null until UseFire is set, then a source at FirePriority.
		Assert.Null(onEnemy.PlayFireSound());
		onEnemy.UseFire = true;
		Assert.Equal(32, onEnemy.PlayFireSound().priority);
		Assert.Equal("throw", Engine.PlayedSounds.Last());
	}

	[Fact]
	public void MusicPlaysLoopsAndSwitchesToTheBossMusic()
	{
		GameObject go = new GameObject("Music");
		go.SetActive(false);
		MusicObject music = go.AddComponent<MusicObject>();
		music.Clips = new[] { Clip("stage1"), Clip("stage2") };
		music.bossClip = Clip("boss");
		music.Loop = true;
		go.SetActive(true);
		AudioSource channel = Object.FindObjectOfType<AudioAmountManager>().MusicAS;
		// After 1.5 s the first clip plays on the manager's music channel.
		Engine.Run(1.5f);
		Assert.Equal("stage1", channel.clip.name);
		Assert.True(channel.isPlaying);
		// The new volume is seen once the current clip goes through AddMusic again.
		AudioAmountManager.SetManagerMusicVolume(0.5f);
		AudioAmountManager.AddMusic(channel, channel.clip, AudioPriorityKind.NORMAL, false, true);
		Assert.Equal(0.5f, channel.volume);

		music.PlayMusic(1, true);
		Assert.Equal("stage2", channel.clip.name);
		// The boss clip is played with false, and 1.5 s later the channel has stopped.
		music.PlayBossMusic(false);
		Assert.Equal("boss", channel.clip.name);
		Engine.Run(1.5f);
		Assert.False(channel.isPlaying);

		// PlayMusic restarts the stopped channel, and StopMusic halts it at once.
		music.PlayMusic(0);
		Assert.True(channel.isPlaying);
		music.StopMusic();
		Assert.False(channel.isPlaying);
	}
}
