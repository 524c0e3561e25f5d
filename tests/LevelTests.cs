/*
 * Exercises one level script per test on scenes built by hand. Each test creates the objects a
 * component expects, sets its fields directly, drives frames or messages through Engine, and then
 * checks played animations, globals, positions and clones. Coin-gated objects are fed through
 * DeliverCoins. Falls are staged by moving bodies into trigger boxes. The terminal test serves its
 * CSV from a local HTTP listener. Most tests end with NoExceptions, which fails if the engine log
 * mentions an exception.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : LevelScene
{
    [Fact]
    public void Door1OpensClosesBehindThePlayerAndStartsTheTimelineOnce()
    {
        global.Health = 10;
        var timeline = Timeline3();
        var door = At("Door1", Vector3.zero, typeof(Animation), typeof(AudioSource), typeof(Door1));
        var d = door.GetComponent<Door1>();
        d._Animation = door.GetComponent<Animation>(); d.audioS = door.GetComponent<AudioSource>();
        // The 4 × 4 × 1 trigger at the origin spans z from -0.5 to 0.5, so the player is outside
        // it at z = -6 and inside at z = 0.
        Box(door, new Vector3(4, 4, 1), true);
        var player = Body(new Vector3(0, 1, -6));
        // Standing near the trigger but outside it, the door is expected to open without starting
        // the timeline.
        Engine.RunSeconds(1.6f);
        Assert.Equal(new[] { "open" }, d._Animation.Played);
        Assert.False(timeline.StartTimelineTumbler);

        player.transform.position = new Vector3(0, 1, 0);
        Engine.Frame();
        // Entering the trigger should start the timeline at speed 2, close the door and set
        // global.Run.
        Assert.True(timeline.StartTimelineTumbler);
        Assert.Equal(2f, timeline._Animation["Arena3TimelineAnimation"].speed);
        Assert.Equal("close", d._Animation.Played.Last());
        Assert.True(global.Run);

        // Clearing the tumbler and walking back in checks the once-only rule: no second start and
        // no new animation.
        timeline.StartTimelineTumbler = false;
        player.transform.position = new Vector3(0, 1, -6); Engine.Frame();
        player.transform.position = new Vector3(0, 1, 0); Engine.Frame();
        Assert.False(timeline.StartTimelineTumbler);
        Assert.Equal(new[] { "open", "close" }, d._Animation.Played);
        NoExceptions();
    }

    [Fact]
    public void DoorOpenAnimPlaysItsAnimationOnlyOnce()
    {
        var door = Make("Door46", typeof(Animation), typeof(DoorOpenAnim));
        var anim = door.GetComponent<Animation>();
        anim.clip = new AnimationClip { name = "Door46Open" };
        door.GetComponent<DoorOpenAnim>()._Animation = anim;
        Engine.Frame();
        // Two DoorOpen messages must still play Door46Open only once.
        door.SendMessage("DoorOpen");
        door.SendMessage("DoorOpen");
        Assert.Equal(new[] { "Door46Open" }, anim.Played);
    }

    [Fact]
    public void ManholeOpensOnceEnoughCoinsAreCollected()
    {
        var go = At("Manhole", Vector3.zero, typeof(Animation), typeof(AudioSource), typeof(ManholeScript));
        var m = go.GetComponent<ManholeScript>();
        m._Animation = go.GetComponent<Animation>(); m.audioS = go.GetComponent<AudioSource>();
        m.ArrowPoint = At("ArrowPoint", new Vector3(1, 2, 3)).transform;
        m.ArrowPoint.rotation = Quaternion.Euler(0, 90, 0);
        m.ArrowPrefab = Prefab("Arrow");
        // With two coins needed, one delivered coin leaves the manhole shut. The second coin opens
        // it and drops an arrow at ArrowPoint with its 90-degree yaw.
        m.NeedCollectedCoins = 2;
        DeliverCoins(1);
        Engine.RunSeconds(1.6f);
        Assert.Equal(1, global.CollectedCoins);
        Assert.Empty(m._Animation.Played);

        DeliverCoins(1);
        Engine.RunSeconds(1.6f);
        Assert.Equal(2, global.CollectedCoins);
        Assert.Equal(new[] { "open" }, m._Animation.Played);
        var arrow = Clone(m.ArrowPrefab);
        Assert.Equal(m.ArrowPoint.position, arrow.transform.position);
        Assert.Equal(90f, arrow.transform.eulerAngles.y, 2);
        NoExceptions();
    }

    [Fact]
    public void BlackPortalReturnsTheBodyAndTheThirdFallFindsTheSecretPlace()
    {
        var hole = At("BlackPortal", new Vector3(0, -10, 0), typeof(AudioSource), typeof(ManholeTeleportation));
        Box(hole, new Vector3(4, 1, 4), true);
        var mt = hole.GetComponent<ManholeTeleportation>();
        mt.audioS = hole.GetComponent<AudioSource>(); mt.BlackTeleportSound = Clip("whoosh");
        mt.TeleportPoint = At("TeleportPoint", new Vector3(0, 5, 20)).transform;
        mt.TeleportAnotherPoint = At("SecretPlace", new Vector3(100, 5, 100)).transform;
        var body = Body(new Vector3(0, 5, 20), gravity: true);
        var rb = body.GetComponent<Rigidbody>();
        // Falls one and two return the body to TeleportPoint at z = 20; the third sends it to
        // SecretPlace at z = 100. The contact count reads 1, 2, then 0, as fall % 3 gives.
        for (int fall = 1; fall <= 3; fall++)
        {
            Engine.RunSeconds(0.2f);
            body.transform.position = new Vector3(0, -9, 0);
            rb.velocity = new Vector3(3, -20, 1);
            Engine.Frame();
            Assert.Equal(fall < 3 ? 20f : 100f, body.transform.position.z);
            Assert.Equal(0f, rb.velocity.x);
            Assert.Equal(fall % 3, global.BlackPortalContactCount);
        }
        // The third fall also grants Ach18 and shows the secret-place text at alpha 2. The whoosh
        // plays once per fall.
        Assert.True(global.Ach18);
        Assert.Equal(2f, global.FoundSecretPlaceTextAlpha);
        Assert.Equal(new[] { "whoosh", "whoosh", "whoosh" }, mt.audioS.OneShots.Select(s => s.clip.name));

        // The crate, tagged dynamic_metal and carrying TeleportEnabled, is returned to
        // TeleportPoint. The untagged stone without it stays near y = -9.
        var crate = Body(new Vector3(0, -9, 0), name: "Crate", tag: "dynamic_metal");
        crate.AddComponent<TeleportEnabled>();
        var stone = Body(new Vector3(1, -9, 0), name: "Stone", tag: "Untagged");
        Engine.Frame();
        Assert.Equal(mt.TeleportPoint.position, crate.transform.position);
        Assert.Equal(-9f, stone.transform.position.y, 1);
        NoExceptions();
    }

    [Fact]
    public void Scene1PortalReturnsThePlayerAndASpawnTeleportShowsItsEffect()
    {
        var hole = At("BlackPortal", new Vector3(0, -10, 0), typeof(AudioSource), typeof(ManholeTeleportationScene1));
        Box(hole, new Vector3(4, 1, 4), true);
        var mt = hole.GetComponent<ManholeTeleportationScene1>();
        mt.audioS = hole.GetComponent<AudioSource>(); mt.BlackTeleportSound = Clip("whoosh");
        mt.TeleportPoint = At("TeleportPoint", new Vector3(0, 5, 20)).transform;
        var body = Body(new Vector3(0, 5, 20));
        Engine.Frame();
        body.transform.position = new Vector3(0, -9, 0);
        Engine.Frame();
        Assert.Equal(mt.TeleportPoint.position, body.transform.position);
        Assert.Single(mt.audioS.OneShots);

        var tp = At("TeleportPoint1", new Vector3(5, 0, 5), typeof(Teleport)).GetComponent<Teleport>();
        tp.TeleportParticleSystemStack = Prefab("TeleportPS");
        tp.Teleport3dSound = Prefab("Teleport3dSound");
        // PlayAnimation arrives as a message, and the particle stack and the 3D sound must be
        // cloned at the teleport's position.
        tp.SendMessage("PlayAnimation");
        Assert.Equal(tp.transform.position, Clone(tp.TeleportParticleSystemStack).transform.position);
        Assert.Equal(tp.transform.position, Clone(tp.Teleport3dSound).transform.position);
        NoExceptions();
    }

    [Fact]
    public void JumperOpensAfterItsCoinsAndThrowsThePlayerUpToItsTarget()
    {
        var pad = At("Jumper", Vector3.zero, typeof(Animation), typeof(AudioSource), typeof(ParticleSystem), typeof(Jumper), typeof(JumperSound));
        var j = pad.GetComponent<Jumper>();
        j._Animation = pad.GetComponent<Animation>(); j.audioS = pad.GetComponent<AudioSource>();
        j.JumperParticleSystem = pad.GetComponent<ParticleSystem>();
        j.JumpCollider = Box(pad, new Vector3(2, 0.5f, 2), false);
        j.JumperSound = Clip("jump"); j.JumperReloadSound = Clip("reload");
        j.newPosTransform = At("JumperTarget", new Vector3(0, 1.5f, 0)).transform;
        j.ArrowPoint = At("ArrowPoint", new Vector3(0, 3, 0)).transform;
        j.ArrowPoint2 = At("ArrowPoint2", new Vector3(0, 4, 0)).transform;
        j.ArrowPrefab = Prefab("Arrow"); j.ReloadArrowsPrefab = Prefab("ReloadArrows");
        // One coin is needed. After 3.2 seconds without coins the pad is still shut, and the
        // single delivery opens it at once.
        j.NeedCollectedCoins = 1;
        Engine.RunSeconds(3.2f);
        Assert.Empty(j._Animation.Played);

        DeliverCoins(1);
        Assert.Equal(new[] { "open" }, j._Animation.Played);
        Engine.RunSeconds(1.6f);
        Assert.Equal(j.ArrowPoint.position, Clone(j.ArrowPrefab).transform.position);
        // After 1.6 seconds the arrow is at ArrowPoint and the solid jump collider is enabled.
        Assert.True(j.JumpCollider.enabled);

        var body = Body(new Vector3(0, 3, 0), gravity: true);
        var rb = body.GetComponent<Rigidbody>();
        // The body drops onto the pad, and the loop runs up to 100 frames until a second
        // animation, the close, has played.
        for (int i = 0; i < 100 && j._Animation.Played.Count == 1; i++) Engine.Frame();
        Assert.Equal("close", j._Animation.Played.Last());
        Assert.Equal(j.newPosTransform.position, body.transform.position);
        Assert.Equal(j.ArrowPoint2.position, Clone(j.ReloadArrowsPrefab).transform.position);
        // The jump is expected to move the body to the target, spawn reload arrows at ArrowPoint2
        // and restore the ground, dash and double-jump flags.
        Assert.True(global.PlayerIsGrounded && global.AvaliableDash && global.AvaliableDoubleJump);
        Engine.Frame();
        // The next frame's vertical velocity matches 625 applied over one 0.02 s step minus one
        // step of gravity: 12.5 − 0.196 ≈ 12.30.
        Assert.Equal(625f * 0.02f - 9.81f * 0.02f, rb.velocity.y, 2);
        Engine.RunSeconds(0.5f);
        Assert.True(body.transform.position.y > 4f);
        Assert.True(j.JumperParticleSystem.isPlaying);

        pad.GetComponent<JumperSound>().audioS = j.audioS;
        pad.GetComponent<JumperSound>().JumperFlapSound = Clip("flap");
        pad.SendMessage("JumperPlayFlapSound");
        // One-shots with a null clip are filtered out; the named ones must come in the order jump,
        // reload, flap.
        Assert.Equal(new[] { "jump", "reload", "flap" }, j.audioS.OneShots.Where(s => s.clip != null).Select(s => s.clip.name));
        NoExceptions();
    }

    [Fact]
    public void LavaCountsThePlayersBathAndBurnsCoinsAndBarrels()
    {
        global.Health = 10; global.Menu = false;
        var lava = At("LavaZone", new Vector3(0, -20, 0), typeof(LavaZone));
        // The 50 × 1 × 50 trigger at y = -20 holds the coin and the barrel from the start, while
        // the player at y = 5 is outside it.
        Box(lava, new Vector3(50, 1, 50), true);
        var lz = lava.GetComponent<LavaZone>();
        lz.FireInLavaMiniOneShotParticleSystemPrefab = Prefab("FireMini");
        lz.FireInLavaOneShotParticleSystemPrefab = Prefab("Fire");
        var player = Body(new Vector3(0, 5, 0));
        var coin = Body(new Vector3(3, -20, 0), name: "Coin", tag: "coin");
        var barrelPrefab = BarrelPrefab();
        var barrel = UnityEngine.Object.Instantiate(barrelPrefab, new Vector3(-3, -20, 0), Quaternion.identity);
        // Instantiating the barrel counts it in global.BarrelCount before any frame runs.
        Assert.Equal(1, global.BarrelCount);
        Engine.Frame();
        // In the first frame the coin is destroyed with a small fire at its position and one large
        // fire is cloned, while the barrel survives.
        Assert.False(coin);
        Assert.Equal(new Vector3(3, -20, 0), Clone(lz.FireInLavaMiniOneShotParticleSystemPrefab).transform.position);
        Assert.Equal(1, Clones(lz.FireInLavaOneShotParticleSystemPrefab));
        Assert.True(barrel);

        player.transform.position = new Vector3(0, -20, 0);
        Engine.Frame();
        // Entering lava counts one bath and grants Ach2. Within 0.6 s the barrel must explode,
        // leaving one explosion clone and a barrel count of 0.
        Assert.Equal(1, global.PlayerLavaBathingCounts);
        Assert.True(global.Ach2);
        Engine.RunSeconds(0.6f);
        Assert.False(barrel);
        Assert.Equal(1, Clones(barrelPrefab.GetComponent<Barrel>().ExplosionPrefab.gameObject));
        Assert.Equal(0, global.BarrelCount);
        NoExceptions();
    }

    [Fact]
    public void FallingOutOfTheLevelKillsThePlayerAndDestroysWhatFalls()
    {
        global.Health = 10; global.Menu = false;
        var zone = At("DeadZone", new Vector3(0, -60, 0), typeof(DeadZone));
        // The 500 × 10 × 500 trigger centred at y = -60 spans y from -65 to -55.
        Box(zone, new Vector3(500, 10, 500), true);
        var player = Body(Vector3.zero, gravity: true);
        var coin = Body(new Vector3(-5, 0, 0), gravity: true, name: "Coin", tag: "coin");
        var barrelPrefab = BarrelPrefab();
        var barrel = UnityEngine.Object.Instantiate(barrelPrefab, new Vector3(5, 0, 0), Quaternion.identity);
        Engine.RunSeconds(2f);
        // After 2 s of free fall at 9.81 the bodies have dropped about 19.6 units, far above the
        // zone, so health is untouched. By 4 s they have dropped about 78 units and are inside it.
        Assert.Equal(10, global.Health);
        Engine.RunSeconds(2f);
        Assert.True(player.transform.position.y < -55f);
        // The fall takes 100 health, so 10 − 100 = -90 with the damage flags set. The coin and the
        // barrel are destroyed, the barrel through one explosion.
        Assert.Equal(-90, global.Health);
        Assert.True(global.InitializationDamage && global.PlayPlayerDamageSound);
        Assert.False(coin);
        Assert.False(barrel);
        Assert.Equal(1, Clones(barrelPrefab.GetComponent<Barrel>().ExplosionPrefab.gameObject));
        NoExceptions();
    }

    [Fact]
    public void ObjectsFloatOnTheLavaLevel()
    {
        // With LevelLava set, the crate starting at y = -19 must settle between -19.2 and -18.4,
        // drift toward +x and keep its fire playing.
        global.LevelLava = true;
        var crate = Body(new Vector3(-150, -19, 50), gravity: true, name: "Crate", tag: "dynamic_metal");
        var fo = crate.AddComponent<FloatingObject>();
        fo.FireInLavaParticleSystem = crate.AddComponent<ParticleSystem>();
        Engine.RunSeconds(3f);
        var p = crate.transform.position;
        Assert.InRange(p.y, -19.2f, -18.4f);
        Assert.True(p.x > -149f);
        Assert.True(fo.FireInLavaParticleSystem.isPlaying);
        NoExceptions();
    }

    [Fact]
    public void TheFlashlightKeySwitchesTheLantern()
    {
        global.Menu = false; global.Health = 1; global.KeyFlashlight = "f";
        var light = Make("Lantern", typeof(Light), typeof(Lantern)).GetComponent<Light>();
        light.GetComponent<Lantern>().LanternLight = light;
        // The lantern is dark before any key press; each press of f toggles it and sets the
        // matching sound flag.
        Engine.Frame();
        Assert.False(light.enabled);
        Press("f");
        Assert.True(global.LanternIsOn && global.PlaySoundLanternOn && light.enabled);
        // Switching on should flare to about 2.4 and settle near 1 within 0.5 s. Switching off
        // disables the light after the same delay.
        Assert.InRange(light.intensity, 2.3f, 2.5f);
        Engine.RunSeconds(0.5f);
        Assert.InRange(light.intensity, 0.9f, 1.1f);
        Press("f");
        Assert.False(global.LanternIsOn);
        Assert.True(global.PlaySoundLanternOff);
        Engine.RunSeconds(0.5f);
        Assert.False(light.enabled);
    }

    [Fact]
    public void AFloodlightBreaksWhenShot()
    {
        var go = Make("Floodlight", typeof(BoxCollider), typeof(Floodlight));
        var f = go.GetComponent<Floodlight>();
        f.LightGO = Make("Light"); f.LightPlaneGO = Make("LightPlane");
        var fx = new[] { "BrokenSound", "BrokenPS", "Sparks", "Sparks2", "Flash" }.Select(n => Prefab(n)).ToArray();
        f.FloodlightBrokenSoundPrefab = fx[0].transform; f.FloodlightBrokenParticlePrefab = fx[1].transform;
        f.SparkEmbersFloodlight = fx[2].transform; f.SparkEmbersFloodlight2 = fx[3].transform; f.ParticleOneLightFlashPrefab = fx[4].transform;
        Engine.Frame();
        // Both messages go to the collider's object, and DontRequireReceiver stops Unity from
        // logging an error when no handler exists. The second hit must not repeat the break, so
        // each effect prefab is cloned only once.
        go.GetComponent<Collider>().SendMessage("Damage", 1, SendMessageOptions.DontRequireReceiver);
        go.GetComponent<Collider>().SendMessage("ExplosionDamage", 5, SendMessageOptions.DontRequireReceiver);
        Assert.False(f.LightGO.activeSelf || f.LightPlaneGO.activeSelf);
        Assert.All(fx, p => Assert.Equal(1, Clones(p)));
    }

    [Fact]
    public void SmallMoversRunAndTurnTheUnscaledSpinnerWhilePaused()
    {
        global.GeneralVolume = 20;
        var torque = Make("Torque", typeof(TorqueLookAt)).GetComponent<TorqueLookAt>();
        torque.target = At("Target", new Vector3(3, 0, 3)).transform;
        var spin = Make("Spinner", typeof(TurnObjectUnscaled)).GetComponent<TurnObjectUnscaled>();
        spin.y_speed = 90;
        var head = Make("HeadInstallation", typeof(Animation), typeof(AudioSource), typeof(HeadInstallationAnim)).GetComponent<HeadInstallationAnim>();
        head._Animation = head.GetComponent<Animation>(); head.audioS = head.GetComponent<AudioSource>();
        head.SquareButton = Make("SquareButton", typeof(Animation));
        // With timeScale 0, scaled motion stops, so the torque object keeps its identity rotation.
        // The unscaled spinner at 90 °/s reaches 90° over 50 frames of 0.02 s.
        Time.timeScale = 0f;
        Engine.Run(50);
        Assert.Equal(90f, spin.transform.eulerAngles.y, 1);
        Assert.Equal(Quaternion.identity, torque.transform.rotation);
        Assert.Equal(0.25f, head._Animation["Start"].speed);
        Assert.Equal(2f, head.SquareButton.GetComponent<Animation>()["Pressed"].speed);
        // The head installation is expected to set its animation speeds and a volume of 1 at
        // GeneralVolume 20.
        Assert.Equal(1f, head.audioS.volume, 3);
        NoExceptions();
    }

    [Fact]
    public void TheClockShowsItsSecondsAndTheTKeySkipsAhead()
    {
        var clock = Make("Cloc", typeof(Cloc)).GetComponent<Cloc>();
        clock.ClocText = Make("ClocText", typeof(TextMeshPro)).GetComponent<TextMeshPro>();
        // 3725 s is 1 h 2 min 5 s, shown as 01:02:05.
        global.ClocSeconds = 3725;
        Engine.Frame();
        Assert.Equal("01:02:05", clock.ClocText.text);
        // Pressing t adds 1800 s: 3725 + 1800 = 5525, shown as 01:32:05.
        Press("t");
        Engine.Frame();
        Assert.Equal(5525f, global.ClocSeconds);
        Assert.Equal("01:32:05", clock.ClocText.text);
        // Past 86400 seconds the display is expected to read 00:00:00.
        global.ClocSeconds = 86401;
        Engine.Run(2);
        Assert.Equal("00:00:00", clock.ClocText.text);
    }

    [Fact]
    public void TheTerminalTypesTheSheetsCellWhenA1MatchesTheRandomId()
    {
        int port;
        var probe = new TcpListener(IPAddress.Loopback, 0);
        // Binding to port 0 lets the OS pick a free port, which is read and then released for the
        // HttpListener.
        probe.Start(); port = ((IPEndPoint)probe.LocalEndpoint).Port; probe.Stop();
        using var http = new HttpListener();
        http.Prefixes.Add($"http://127.0.0.1:{port}/");
        http.Start();
        string asked = null;
        // The background task answers exactly one request with a two-row CSV. The quoted third
        // cell of row two contains a comma and must be parsed as one field.
        _ = Task.Run(() =>
        {
            var ctx = http.GetContext();
            asked = ctx.Request.Url.PathAndQuery;
            var body = System.Text.Encoding.UTF8.GetBytes("ID42,a,b\r\n,,\"HELLO, USER\"\r\n");
            ctx.Response.OutputStream.Write(body, 0, body.Length);
            ctx.Response.Close();
        });
        // The base address comes from GOSHEETS_BASE. It points at the listener here and is cleared
        // in finally so later tests do not inherit it.
        Environment.SetEnvironmentVariable("GOSHEETS_BASE", $"http://127.0.0.1:{port}");
        try
        {
            global.RandomIDText = "ID42";
            var t = Make("Terminal", typeof(GoogleSheet)).GetComponent<GoogleSheet>();
            t.TerminalText = Make("TerminalText", typeof(Text)).GetComponent<Text>();
            t.RandomIDText = Make("RandomIDText", typeof(Text)).GetComponent<Text>();
            t.TerminalText.text = "Access denied.";
            Engine.Frame();
            // A1 matches RandomIDText ID42, so the terminal should type out cell C2: only H after
            // the first frame, the full text within 3 s.
            Assert.Equal("/spreadsheets/d/SPREADSHEET_ID/export?format=csv&gid=0", asked);
            Assert.Equal("ID42", t.RandomIDText.text);
            Assert.Equal("H", t.TerminalText.text);
            Engine.RunSeconds(3f);
            Assert.Equal("HELLO, USER", t.TerminalText.text);
            NoExceptions();
        }
        finally { Environment.SetEnvironmentVariable("GOSHEETS_BASE", null); }
    }

    [Fact]
    public void TheWalkingExampleMovesJumpsAndFallsBackToTheGround()
    {
        // The ground's top face is at y = 0. The walker starts at y = 1 and must be grounded after
        // five frames.
        Box(At("Ground", new Vector3(0, -0.5f, 0)), new Vector3(100, 1, 100), false);
        var walker = At("Walker", new Vector3(0, 1, 0), typeof(CharacterController), typeof(ExampleClass));
        var cc = walker.GetComponent<CharacterController>();
        Engine.Run(5);
        Assert.True(cc.isGrounded);
        Input.SetAxis("Horizontal", 1f);
        // Fifty frames of full Horizontal input are expected to move the walker 6 units along x
        // without it leaving the ground.
        Engine.Run(50);
        Input.SetAxis("Horizontal", 0f);
        Assert.Equal(6f, walker.transform.position.x, 1);
        Assert.InRange(walker.transform.position.y, 0.98f, 1.01f);
        Press("space");
        float top = 0;
        // The jump is sampled for 60 frames: the peak must reach 2.4 to 2.7, and the walker must
        // land back at about y = 1.
        for (int i = 0; i < 60; i++) { Engine.Frame(); top = Math.Max(top, walker.transform.position.y); }
        Assert.InRange(top, 2.4f, 2.7f);
        Assert.InRange(walker.transform.position.y, 0.98f, 1.01f);
        Assert.True(cc.isGrounded);
        NoExceptions();
    }
}
