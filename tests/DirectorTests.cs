/*
 * Exercises the level directors and their displays: the arena and tutorial timelines, the arena
 * statistics boards, speech points, the victory exit, the end-game trigger, the slow-motion
 * material glow and the laser dot. Each test builds its scene with inherited helpers, sets fields
 * on the shared global object, advances frames and reads back clones, animations, text and global
 * fields. The timeline tests send the clip's event names themselves and set
 * global.EnemiesTotalCount by hand, so pausing and resuming follow the test's steps rather than
 * real enemy deaths.
 */
using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DirectorTests : HudScene
{
    /// <summary>
    /// True when every clone named clone plus (Clone) stands exactly on one of the listed points.
    /// With no such clones All is vacuously true, so each use is paired with a Clones count. A
    /// listed point that GameObject.Find cannot find yields null and throws here.
    /// </summary>
    static bool At(string clone, string points) =>
        Engine.Objects.Where(g => g.name == clone + "(Clone)").All(g => Names(points).Any(p => GameObject.Find(p).transform.position == g.transform.position));
    static Animation AnimOf(string name) => GameObject.Find(name).GetComponent<Animation>();

    [Fact]
    public void ArenaTimelineStartsAtDoor1SpawnsEachWaveAndWaitsUntilItIsCleared()
    {
        var timeline = Arena();
        // This state's speed is what the asserts read as play or pause: 0 while waiting, 2 while
        // the timeline runs.
        var state = timeline._Animation["Arena3TimelineAnimation"];
        global.Health = 5; global.Weapon2Available = true;
        Engine.Run(2);
        Assert.Equal(0f, state.speed);
        // Moving the player here must flip StartTimelineTumbler and raise the speed from 0 to 2.
        GameObject.Find("Player").transform.position = new Vector3(0, 1, -10);
        Engine.Run(2);
        Assert.True(timeline.StartTimelineTumbler); Assert.Equal(2f, state.speed);

        timeline.SendMessage("Wave4"); // the clip's animation events, as the clip calls them
        timeline.SendMessage("TimelinePause");
        // Set by hand after the pause so the wave has 14 enemies left to wait for; the count text
        // later shows the same 14.
        global.EnemiesTotalCount = 14;
        Assert.Equal(4, global.WaveNumber); Assert.Equal(3f, global.WaveNumberTextAlpha); Assert.Equal(3f, global.DropWeaponTextAlpha);
        Assert.Equal(timeline.WaveSound, timeline.audioS.OneShots.Single().clip);
        Assert.Equal(1, Clones("Weapon2S")); Assert.True(At("Weapon2S", "WeaponSpawnPoint"));
        Assert.Equal(1, Clones("Box")); Assert.True(At("Box", "LootCreatingPoint#"));
        // 7.5 seconds let the wave's timed spawns run. The speed stays 0 because the enemy count
        // is still above zero.
        Engine.RunSeconds(7.5f);
        Assert.Equal(0f, state.speed);
        // The 13 teleport effects match 3 Enemy0 plus 10 Enemy1 clones. Enemy3 instead appears at
        // one of the three spawner points.
        Assert.Equal(3, Clones("Enemy0")); Assert.Equal(10, Clones("Enemy1")); Assert.Equal(13, Clones("TeleportParticleSystemStack"));
        Assert.Equal(1, Clones("Enemy3")); Assert.True(At("Enemy3", "EnemySpawnerPoint1 EnemySpawnerPoint2 EnemySpawnerPoint3"));
        Assert.Contains(new[] { 1, 2, 3 }, i => AnimOf("EnemyGateway" + i).Played.Contains("Gateway1Open1"));
        Assert.Equal(1, Clones("Arrow")); Assert.True(At("Arrow", "ArrowPoint1"));
        Assert.Single(Engine.All<AmmoDispenser>(), d => d.TimeDrop == 17); Assert.Equal(4, Clones("Weapon2"));
        Assert.Equal(3, Clones("PuzzleBox"));
        Assert.Equal("4", timeline.WavesText.text); Assert.Equal("14", timeline.EnemyCountText.text);

        // Clearing the count does not resume at once. After 1.5 seconds the timeline is still
        // paused with the victory sound played, and only 2 seconds later is it back at speed 2, so
        // the resume falls between 1.5 and 3.5 seconds after clearing.
        global.EnemiesTotalCount = 0;
        Engine.RunSeconds(1.5f);
        Assert.Equal(0f, state.speed); Assert.Equal(timeline.VictorySound, timeline.audioS.OneShots.Last().clip);
        Engine.RunSeconds(2f);
        Assert.Equal(2f, state.speed);

        timeline.SendMessage("Wave30");
        Assert.True(global.SetSave); Assert.True(global.Wave30Visited); Assert.Equal(7f, global.CheckpointTextAlpha);
        timeline.SendMessage("Wave31");
        Engine.Frame();
        Assert.Equal(31, global.WaveNumber); Assert.Equal(5f, global.VictoryTextAlpha);
        Assert.True(global.Ach24); Assert.True(global.Wave31Visited); Assert.Equal("/", timeline.WavesText.text);
        Assert.DoesNotContain(Engine.Log, l => l.Contains("Exception") || l.Contains("Error"));
    }

    [Fact] // wave 10's flyers from the teleports (FlyingEnemy, not EnemyControl) start for the player at once
    public void Wave10FlyersFromTheTeleportsSkipTheirWanderAtTheStart()
    {
        var timeline = Arena();
        // Starting the prefab's timer at 5 means a 0 on the spawned clones shows that the spawn
        // reset it.
        timeline.Enemy16Prefab.GetComponent<FlyingEnemy>().StartMoveToRandomPointTimer = 5f; // as the flyer's Start sets it
        global.Health = 5;
        Engine.Run(2);
        timeline.SendMessage("Wave10");
        Engine.RunSeconds(1.5f);
        var flyers = Engine.Objects.Where(g => g.name == "Enemy16(Clone)").Select(g => g.GetComponent<FlyingEnemy>()).ToList();
        Assert.Equal(2, flyers.Count);
        Assert.All(flyers, f => Assert.Equal(0f, f.StartMoveToRandomPointTimer));
        Assert.DoesNotContain(Engine.Log, l => l.Contains("Exception"));
    }

    [Fact]
    public void TutorialTimelineDropsOnItsScheduleAndKeepsTheSceneClock()
    {
        var t = Tutorial();
        global.Health = 5; global.Weapon2Available = true;
        Engine.Frame();
        Assert.Equal(1, Clones("SlowMoBonus")); Assert.Equal(1, Clones("EnergyBonus")); Assert.True(global.SetLoad);
        Engine.RunSeconds(5f);
        Assert.Equal(2, Clones("Weapon1S")); Assert.Equal(3f, global.DropWeaponTextAlpha);
        Assert.True(Clones("Enemy0") >= 1 && Clones("Enemy1") >= 2);
        // Each Enemy0 and Enemy1 clone needs at least one teleport effect, so their sum is a lower
        // bound on the effects.
        Assert.True(Clones("TeleportParticleSystemStack") >= Clones("Enemy0") + Clones("Enemy1"));
        Assert.Equal(1, Clones("PuzzleBox")); Assert.True(At("PuzzleBox", "BarrelDispenserCreatingPoint1 BarrelDispenserCreatingPoint2"));
        Assert.Equal(0, Clones("Weapon2")); Assert.Equal(0, Clones("HealthBonus"));
        Engine.RunSeconds(15.1f);
        Assert.Equal(1, Clones("Weapon2")); Assert.Equal(1, Clones("HealthBonus")); Assert.Equal(1, Clones("Barrel"));
        Assert.Equal(7, Clones("EnergyBonus"));

        // Just under 300, so ten frames carry the timer past 300 before the achievement fields are
        // read.
        t.TimelineTimer = 299.9f;
        Engine.Run(10);
        Assert.True(global.Ach25); Assert.Equal(4f, global.AchTimerTextAlpha); Assert.True(global.PlaySoundAchievement500);
        // 3725 seconds is 3600 + 120 + 5, that is one hour, two minutes and five seconds, shown as
        // 01:02:05 on both scene timers.
        global.ArenaTimer = 3725f;
        Engine.Frame();
        Assert.Equal("01:02:05", t.SceneTimerText1.text); Assert.Equal("01:02:05", t.SceneTimerText4.text);
        // With health at 0 the timer must not advance: five frames later it still holds the value
        // saved in at.
        global.Health = 0;
        float at = t.TimelineTimer;
        Engine.Run(5);
        Assert.Equal(at, t.TimelineTimer);
        Assert.DoesNotContain(Engine.Log, l => l.Contains("Exception") || l.Contains("Error"));
    }

    [Fact] // the single enemy 8 (60-90 s) and enemy 4 (90-150 s) leave their timers short, so later waves spawn them again
    public void TutorialWavesSpawnEnemies8And4AgainAfterTheirSingleSpawn()
    {
        var t = Tutorial();
        global.Health = 5;
        // 85 seconds places the timeline inside enemy 8's 60 to 90 window, and 5.5 seconds later
        // each enemy has spawned once.
        t.TimelineTimer = 85f;
        Engine.RunSeconds(5.5f);
        Assert.Equal((1, 1), (Clones("Enemy8"), Clones("Enemy4")));
        // 151 is past both windows, and twelve more seconds must bring each enemy a second time.
        t.TimelineTimer = 151f;
        Engine.RunSeconds(12f);
        Assert.True(Clones("Enemy8") >= 2 && Clones("Enemy4") >= 2, $"Enemy8 {Clones("Enemy8")}, Enemy4 {Clones("Enemy4")}");
    }

    [Fact]
    public void ArenaBoardsShowTheStatisticsRoomAtVictory()
    {
        LoadEnglish();
        var stat = Make("StatTextParent");
        // The arena texts stay outside StatTextParent. The statistics texts are its children, so
        // hiding that parent hides the whole room.
        foreach (var n in Names("WaveArenaText EnemyCountArenaText ComboRewardsArenaText InsertCoinArenaText Ammo1ArenaText Ammo2ArenaText " +
            "Ammo3ArenaText BonusesArenaText ExitArenaText ErrorArenaText1")) Ui(n, typeof(Text));
        foreach (var n in Names("PlayerNameText WinnerText TotalCoinsCollectedText TotalCoinsCollectedNText DestroyedRobotsTotalText " +
            "DestroyedRobotsTotalNText PlayerDeathTotalText PlayerDeathTotalNText GraphWaveText GraphDeathText GraphPlayerDeathText DestroyedRobotsText " +
            "Enemy0KillCountTotalNText Enemy#KillCountTotalNText Enemy11KillCountTotalNText FinalBossKillCountTotalNText PillarBossKillCountTotalNText JumpCountsText " +
            "JumpCountsNText LavaBathingCountsText LavaBathingCountsNText Weapon#ShotsCountsNText ShotsCountsText DestroyedBoxesText " +
            "DestroyedBoxesNText PlayerBonusesCollectedCounts PlayerBonusesCollectedNCounts StatRoomExitText StatRoomText")) Ui(n, typeof(Text), stat.transform);
        foreach (var i in Enumerable.Range(1, 30)) Ui("PlayerDeathColumn" + i, typeof(Image), stat.transform);
        Make("CanvasArena", typeof(CanvasArena));
        global.WaveNumber = 5; global.CollectedCoins = 42; global.TotalKillCount = 100; global.Enemy5KillCount = 7;
        // 45 deaths in wave 3 must give column 3 a y scale of 30, while 2 deaths in wave 4 give a
        // scale of 2.
        global.PlayerDeathWave3 = 45; global.PlayerDeathWave4 = 2;
        Engine.Run(2);
        Assert.False(stat.activeSelf);
        Assert.Equal("WAVE", GameObject.Find("WaveArenaText").GetComponent<Text>().text);
        Assert.False(GameObject.Find("ErrorArenaText1").GetComponent<Text>().enabled);
        global.WaveNumber = 31;
        Engine.Frame();
        Assert.True(stat.activeSelf);
        Text T(string n) => GameObject.Find(n).GetComponent<Text>();
        Assert.Equal("42", T("TotalCoinsCollectedNText").text); Assert.Equal("100", T("DestroyedRobotsTotalNText").text);
        Assert.Equal("7", T("Enemy5KillCountTotalNText").text); Assert.Equal("Player", T("PlayerNameText").text);
        Assert.Equal("TOTAL COINS COLLECTED", T("TotalCoinsCollectedText").text); Assert.Equal("PLAYER DEATHS PER WAVE", T("GraphPlayerDeathText").text);
        Assert.Equal(new Vector3(1, 30, 1), GameObject.Find("PlayerDeathColumn3").transform.localScale);
        Assert.Equal(new Vector3(1, 2, 1), GameObject.Find("PlayerDeathColumn4").transform.localScale);
        // Putting the goblet in lava must turn on the error text within 1.1 seconds.
        global.GobletInLava = true;
        Engine.RunSeconds(1.1f);
        Assert.True(T("ErrorArenaText1").enabled); Assert.StartsWith("ERROR ERROR", T("ErrorArenaText1").text);
        Assert.DoesNotContain(Engine.Log, l => l.Contains("Exception"));
    }

    [Fact]
    public void SpeechPointShowsItsHintWhenThePlayerComesNearUnderItsQuestStage()
    {
        LoadEnglish();
        Hud();
        Player(Vector3.zero);
        // Builds a speech point of the given type at x on the axis that reacts within 3 units of
        // the player.
        SpeechPoint Point(int type, float x)
        {
            var p = Wire(Make("SpeechPoint" + type, typeof(SpeechPoint)).GetComponent<SpeechPoint>());
            p.Type = type; p.ActivationDistance = 3; p.transform.position = new Vector3(x, 0, 0);
            return p;
        }
        // The near and lava points sit 1 unit from the player, inside the distance, and the far
        // one 10 units away, outside it.
        var near = Point(1, 1); var far = Point(2, 10); var lava = Point(8, 1);
        global.Health = 5; global.WaveNumber = 0; global.GobletInHand = true;
        Engine.Run(2);
        // Unity's overloaded == makes the shown point false once it is destroyed. The far point
        // stays out of range, and the lava point, though near, stays too with its alpha at 0.
        Assert.False(near); Assert.True(far); Assert.True(lava);
        Assert.Equal(1, Clones("SpeechIcon"));
        Assert.True(global.SpeechAlpha1 > 5.9f); Assert.True(global.SpeechPanelAlpha > 5.9f);
        Assert.Equal(0f, global.SpeechAlpha2); Assert.Equal(0f, global.SpeechAlpha8);
        Assert.True(GameObject.Find("Speech1").GetComponent<Text>().enabled);
        Assert.Equal("Hearts are your health", GameObject.Find("Speech1").GetComponent<Text>().text);
        Assert.True(GameObject.Find("SpeechPanel").GetComponent<Image>().enabled);
    }

    [Fact]
    public void VictoryOpensTheDoorsAndAreasAndTheGobletShowsTheWayOut()
    {
        var timeline = Arena();
        Points("MechatronikaRoom PlayerBody1 Personal SecretYard");
        Make("Wave31ObjectsActivator", typeof(Wave31ObjectsActivator));
        var arrows = Make("ExitArrowsNavigation", typeof(ExitArrowsNavigation)).GetComponent<ExitArrowsNavigation>();
        var basis = arrows.ExitArrowsNavigationBasis = Make("ExitArrows");
        timeline.GobletBonusPrefab = Wire(Prefab("GobletBonus", typeof(GobletBonus)).GetComponent<GobletBonus>()).gameObject;
        // The saves folder must exist for the goblet pickup to write save.txt.
        Directory.CreateDirectory(Path.Combine(Dir, "saves"));
        var areas = Names("MechatronikaRoom PlayerBody1 Personal SecretYard").Select(GameObject.Find).ToArray();
        global.Health = 5; global.WaveNumber = 30;
        Engine.Run(2);
        Assert.All(areas, a => Assert.False(a.activeSelf)); Assert.False(basis.activeSelf);

        timeline.SendMessage("Wave31");
        Engine.Frame();
        Assert.All(areas, a => Assert.True(a.activeSelf));
        // Doors 46 to 49 each play only their own name plus Anim; door 45 stays shut until the
        // goblet is taken.
        Assert.All(Names("Door46 Door47 Door48 Door49"), n => Assert.Equal(new[] { n + "Anim" }, AnimOf(n).Played));
        Assert.Empty(AnimOf("Door45").Played);
        Engine.RunSeconds(3.1f);
        var goblet = GameObject.Find("GobletBonus(Clone)");
        Assert.Equal(GameObject.Find("GobletSpherePoint").transform.position, goblet.transform.position);

        GameObject.Find("Player").transform.position = goblet.transform.position;
        // Within 0.6 seconds of touching it, the goblet is gone, the achievement is set, the save
        // is written and door 45 has opened.
        Engine.RunSeconds(0.6f);
        Assert.False(goblet); Assert.True(global.Ach21); Assert.True(File.Exists(Path.Combine(Dir, "saves", "save.txt")));
        Assert.Single(AnimOf("Door45").Played);
        Assert.True(basis.activeSelf); Assert.InRange(arrows.ShowTimer, 59f, 60f);
        // The arrows count down from their timer. With ShowTimer at 59.5 the test runs 57 seconds
        // and the arrows still show, then one more second and they are hidden.
        Engine.RunSeconds(arrows.ShowTimer - 2.5f);
        Assert.True(basis.activeSelf);
        Engine.RunSeconds(1f);
        Assert.False(basis.activeSelf);
        Assert.DoesNotContain(Engine.Log, l => l.Contains("Exception") || l.Contains("Error"));
    }

    [Fact]
    public void ExitEndsTheGameForThePlayerButNotForAnEnemy()
    {
        var exit = Make("EndGameTrigger", typeof(BoxCollider), typeof(EndGameTrigger));
        exit.GetComponent<BoxCollider>().isTrigger = true; exit.GetComponent<BoxCollider>().size = new Vector3(4, 4, 4);
        exit.transform.position = new Vector3(0, 0, 10);
        var enemy = Make("Enemy1", typeof(Rigidbody), typeof(BoxCollider));
        enemy.tag = "Enemy"; enemy.GetComponent<Rigidbody>().isKinematic = true;
        var player = Player(new Vector3(0, 0, -10));
        global.Menu = false; global.GameStarted = true;
        Engine.Run(2);
        enemy.transform.position = exit.transform.position;
        Engine.Run(2);
        Assert.False(global.OpenThanksForPlaying); Assert.True(global.GameStarted); Assert.False(global.Menu);
        // The player in the trigger ends the game, returns to the menu and starts the fade at
        // alpha 2, which the enemy before it did not do.
        player.transform.position = exit.transform.position;
        Engine.Run(2);
        Assert.True(global.OpenThanksForPlaying); Assert.False(global.GameStarted); Assert.True(global.Menu);
        Assert.Equal(2f, global.BlackPanelFadeAlpha);
    }

    [Fact]
    public void SlowMotionMakesTheListedMaterialsGlowWhileThePlayerLives()
    {
        var m = Wire(Make("MaterialsSlowMoManager", typeof(MaterialsSlowMoManager)).GetComponent<MaterialsSlowMoManager>());
        global.Health = 5; global.timeScaleG = 0.25f;
        Engine.Frame();
        foreach (var mat in new[] { m.MaterialEnemy0, m.MaterialAmmo, m.MaterialAirBomb })
        {
            var c = mat.GetColor("_EmissionColor");
            // Rounded to four decimals before comparing, so float noise cannot fail the expected
            // emission of 0, 0.225, 0.75, 0.75.
            Assert.Equal(new[] { 0f, 0.225f, 0.75f, 0.75f }, new[] { c.r, c.g, c.b, c.a }.Select(v => MathF.Round(v, 4)));
        }
        // MaterialWeapon1 is not among the glowing materials and stays white.
        Assert.Equal(Color.white, m.MaterialWeapon1.GetColor("_EmissionColor"));
        // Once health is 0 the glow goes back to black, although time is still slow.
        global.Health = 0;
        Engine.Frame();
        Assert.Equal(Color.black, m.MaterialEnemy0.GetColor("_EmissionColor"));
        global.Health = 5; global.timeScaleG = 1f;
        Engine.Frame();
        Assert.Equal(Color.black, m.MaterialBarrel.GetColor("_EmissionColor"));
    }

    [Fact]
    public void LaserDotSitsWhereTheScreenCentreRayHitsWithWeapon8()
    {
        var dot = Make("LaserPoint");
        var def = Make("LaserPointDef", typeof(Renderer)).GetComponent<Renderer>();
        // The camera at height 1 looks along +z, the direction the screen-centre ray takes.
        Make("MainCamera", typeof(Camera)).transform.position = new Vector3(0, 1, 0);
        var wall = Make("Wall", typeof(BoxCollider));
        // The wall is 1 unit deep at z 10, so its near face is at 10 - 0.5 = 9.5, where the dot
        // must land.
        wall.transform.position = new Vector3(0, 1, 10); wall.GetComponent<BoxCollider>().size = new Vector3(10, 10, 1);
        // Mask 1 covers only the Default layer, so a wall moved to layer 8 is not hit.
        Make("LaserPointManager", typeof(LaserPointManager)).GetComponent<LaserPointManager>()._LayerMask = 1;
        global.WeaponSelect = 8;
        Engine.Frame();
        Assert.Equal(new Vector3(0, 1, 9.5f), dot.transform.position);
        Assert.True(def.enabled);
        Assert.True(Vector3.Distance(Vector3.back, dot.transform.forward) < 1e-4f);
        global.WeaponSelect = 1;
        Engine.Frame();
        Assert.False(def.enabled);
        // On layer 8 the nearer wall at z 5 is ignored by the ray, so the dot must stay at 9.5 and
        // not move to 4.5.
        wall.layer = 8; global.WeaponSelect = 8;
        wall.transform.position = new Vector3(0, 1, 5);
        Engine.Frame();
        Assert.Equal(new Vector3(0, 1, 9.5f), dot.transform.position);
    }
}
