/*
 * Checks the game's sound components in a LevelScene. Each test sets global.GeneralVolume to the
 * menu default and builds the needed floors or player body. It then wires clips and an AudioSource
 * by hand and runs the engine. Assertions read what the AudioSource recorded: OneShots, Plays,
 * volume, pitch, enabled and mute. Volumes come out as GeneralVolume × 0.05, so 13 gives 0.65,
 * sometimes scaled further by a local factor.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SoundTests : LevelScene
{
    const int MenuVolume = 13; // the menu's default general volume (Menu: PlayerPrefs.GetInt("GeneralVolume", 13))

    [Fact]
    public void FootstepsFollowTheSurfaceUnderThePlayer()
    {
        // At PlayerSpeed 6 the test expects three to five steps in 1.1 s.
        global.GeneralVolume = MenuVolume; global.PlayerSpeed = 6;
        // Two 10 m floors 20 m apart, both with their tops at y 0. Only the tag differs, and it
        // decides which clip set plays.
        Box(At("Concrete", new Vector3(0, -0.5f, 0)), new Vector3(10, 1, 10), false).tag = "concrete";
        Box(At("Wood", new Vector3(20, -0.5f, 0)), new Vector3(10, 1, 10), false).tag = "wood";
        var go = Make("Footsteps", typeof(AudioSource), typeof(Footsteps));
        var f = go.GetComponent<Footsteps>();
        // A mask of 1 keeps only layer 0 for the ground check.
        f.audioSource = go.GetComponent<AudioSource>(); f._LayerMask = 1;
        f.FootStepsConcrete = Clips("concrete", 3); f.FootStepsWood = Clips("wood", 3);
        f.jump = Clips("jump", 2); f.jumpRobo = Clips("robo", 2);
        Engine.RunSeconds(1.1f);
        var steps = f.audioSource.OneShots;
        Assert.InRange(steps.Count, 3, 5);
        Assert.All(steps, s => Assert.Contains(s.clip, f.FootStepsConcrete));
        // 13 × 0.05 = 0.65.
        Assert.Equal(MenuVolume * 0.05f, steps.Last().volume, 3);

        // Moving onto the wood floor switches the next steps to wood clips.
        go.transform.position = new Vector3(20, 0, 0);
        Engine.RunSeconds(0.5f);
        Assert.Contains(steps.Last().clip, f.FootStepsWood);

        // A jump request is consumed in one frame: the flag returns to false and two one-shots
        // play, the robot clip first and then the jump clip.
        global.PlayerPlaySoundJump = true;
        steps.Clear();
        Engine.Frame();
        Assert.False(global.PlayerPlaySoundJump);
        Assert.Contains(steps[0].clip, f.jumpRobo);
        Assert.Contains(steps[1].clip, f.jump);
    }

    [Fact]
    public void TheFallSoundFadesInWhileFallingAndStopsOnLanding()
    {
        global.GeneralVolume = MenuVolume; global.Menu = false; global.Health = 1;
        var go = Make("PlayerFallSound", typeof(AudioSource), typeof(PlayerFallSound));
        var audio = go.GetComponent<AudioSource>();
        audio.clip = Clip("wind", 5); audio.loop = true;
        go.GetComponent<PlayerFallSound>().audioS = audio;
        // Fifty falling frames fade the volume in to between 0.65 × 0.34 = 0.221 and 0.65 × 0.35 =
        // 0.2275.
        global.PlayerFallSpeed = 1;
        Engine.Run(50);
        Assert.True(audio.enabled && !audio.mute && audio.isPlaying);
        Assert.InRange(audio.volume, MenuVolume * 0.05f * 0.34f, MenuVolume * 0.05f * 0.35f);
        // With fall speed back at 0, the source is disabled and muted within half a second.
        global.PlayerFallSpeed = 0;
        Engine.RunSeconds(0.5f);
        Assert.True(!audio.enabled && audio.mute);
        global.PlayerFallSpeed = 1; global.isAlive = false; // the player has died; the fall sound keeps that
        Engine.Run(50);
        Assert.True(!global.isAlive && !audio.enabled && audio.mute);
    }

    [Fact]
    public void AOneShotSoundPlaysOnceAtTheMenusVolumeAndGoes()
    {
        global.GeneralVolume = MenuVolume;
        var prefab = Prefab("SoundHit", typeof(SoundAtPoint));
        var s = prefab.GetComponent<SoundAtPoint>();
        // LocalVolume scales the menu volume: 0.65 × 0.5 = 0.325.
        s.HitSonud = Clips("hit", 2); s.LocalVolume = 0.5f;
        var go = UnityEngine.Object.Instantiate(prefab, new Vector3(1, 0, 1), Quaternion.identity);
        var audio = go.GetComponent<AudioSource>();
        Engine.Frame();
        Assert.Single(audio.OneShots);
        Assert.Equal(MenuVolume * 0.05f * 0.5f, audio.volume, 3);
        Engine.RunSeconds(0.3f);
        // The object removes itself within 0.3 s.
        Assert.False(go);
    }

    [Fact]
    public void APropSoundsWhenItHitsFastEnough()
    {
        global.GeneralVolume = MenuVolume;
        Box(At("Floor", new Vector3(0, -0.5f, 0)), new Vector3(20, 1, 20), false);
        // Each prop is a gravity body tagged dynamic_metal carrying SoundCollision and two clips.
        SoundCollision Prop(float x, float y)
        {
            var go = Body(new Vector3(x, y, 0), gravity: true, name: "Prop", tag: "dynamic_metal");
            var sc = go.AddComponent<SoundCollision>();
            sc.audioS = go.AddComponent<AudioSource>(); sc.SoundHit = Clips("clang", 2);
            return sc;
        }
        // The fast prop drops from 4 m onto the floor top at y 0. The slow one starts almost
        // resting, and its contact stays silent.
        var fast = Prop(-3, 4);
        var slow = Prop(3, 1.01f);
        Engine.RunSeconds(1.5f);
        Assert.Single(fast.audioS.OneShots);
        // Pitch is varied within 0.9 to 1.1 around normal.
        Assert.InRange(fast.audioS.pitch, 0.9f, 1.1f);
        // 13 / 20 = 0.65, the same as 13 × 0.05.
        Assert.Equal(MenuVolume / 20f, fast.audioS.volume, 3);
        Assert.Empty(slow.audioS.OneShots);
    }

    [Fact]
    public void AProximitySoundPlaysOnceWhenThePlayerComesNear()
    {
        global.GeneralVolume = MenuVolume;
        // The player starts 50 m away, beyond the 10 m maxDistance.
        var player = Body(new Vector3(50, 0, 0));
        var go = Make("Disposable", typeof(AudioSource), typeof(SoundDisposable));
        var audio = go.GetComponent<AudioSource>();
        audio.clip = Clip("creak", 0.5f); audio.maxDistance = 10; audio.enabled = false;
        Engine.RunSeconds(0.5f);
        Assert.False(audio.enabled);
        // At 5 m the player is in range, so the source is enabled and plays.
        player.transform.position = new Vector3(5, 0, 0);
        Engine.RunSeconds(0.6f);
        Assert.True(audio.enabled && audio.isPlaying);
        Assert.Equal(MenuVolume / 20f, audio.volume, 3);
        // It plays only once, although the player stays near.
        Assert.Equal(1, audio.Plays);
        Engine.RunSeconds(0.5f);
        // After the 0.5 s clip the object is gone.
        Assert.False(go);
    }

    [Fact]
    public void ALoopedSoundIsHeardOnlyNearThePlayer()
    {
        global.GeneralVolume = MenuVolume;
        // The player starts 5 m away, inside maxDistance 10, so the first frame already enables
        // the source.
        var player = Body(new Vector3(5, 0, 0));
        var go = Make("Looped", typeof(AudioSource), typeof(SoundLooped));
        var audio = go.GetComponent<AudioSource>();
        audio.clip = Clip("hum", 2); audio.loop = true; audio.maxDistance = 10;
        Engine.Frame();
        Assert.True(audio.enabled && !audio.mute);
        Assert.Equal(MenuVolume / 20f, audio.volume, 3);
        // At 50 m the player is out of range, and within 0.6 s the source is off and muted.
        player.transform.position = new Vector3(50, 0, 0);
        Engine.RunSeconds(0.6f);
        Assert.True(!audio.enabled && audio.mute);
    }
}
