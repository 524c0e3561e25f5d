/*
 * Bonus, coin, dispenser, figurine and artifact behaviour is checked as xUnit facts that build
 * scenes with the BonusScene and EnemyScene helpers, advance time with Engine.Frame, Run and
 * RunSeconds, and then assert on the shared global statics. They also check clone counts from
 * Clones, animation names recorded in the stub Animation.Played, sounds recorded in
 * AudioSource.OneShots, and the save files under Application.persistentDataPath. InGame builds the
 * menu first, and Player comes after it, because Player overwrites global.Health and
 * GeneralVolume. The figurine fact calls ResetStatics between two InGame runs so that it can act
 * as a second start of the game. NoExceptions scans Engine.Log at the end of a fact.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class BonusTests : BonusScene
{
    /// <summary>
    /// GetHashCode returns 0 for every vector, so hashing never separates two vectors and Equals
    /// alone decides. Equality within d is not transitive, so this comparer suits one-to-one
    /// Assert.Equal checks such as the 0.11 tolerance used later, not sets or dictionaries.
    /// </summary>
    class Vec : System.Collections.Generic.IEqualityComparer<Vector3> // equal within d
    {
        readonly float d; public Vec(float d) { this.d = d; }
        public bool Equals(Vector3 a, Vector3 b) => Vector3.Distance(a, b) <= d;
        public int GetHashCode(Vector3 v) => 0;
    }

    /// <summary>The game running with its menu (Menu.Start makes the save files), resumed with Escape.</summary>
    static Menu InGame()
    {
        // The tests later read saves/save.txt and saves/figurines.txt under this same folder.
        MenuScene.SetPaths(Application.persistentDataPath);
        global.Menu = true; // as start/Program does
        var menu = MenuScene.Build();
        // Five frames let the menu's start-up run, which creates the save files before the game is
        // marked started.
        Engine.Run(5);
        global.GameStarted = true;
        Press("escape");
        Engine.RunSeconds(0.6f);
        return menu;
    }

    /// <summary>
    /// Null log entries are skipped. Any line containing "Exception", caught or not, fails the
    /// fact.
    /// </summary>
    static void NoExceptions() => Assert.DoesNotContain(Engine.Log, l => l != null && l.Contains("Exception"));

    [Fact]
    public void PlayerReachingBonusesGetsThemWithinTheMaximumsTheCoinMagnetPullsAndTheGobletOpensTheExit()
    {
        global.Health = 10;
        InGame();
        var player = Player(Vector3.zero);
        var magnet = Put<MagnetCoin>("CoinMagnet", Vector3.zero);
        magnet.transform.SetParent(player.transform, false);
        // 1 << 9 is the mask of layer 9 alone, matching coin.layer = 9 below. The radius of 10
        // covers that coin at z = 6.
        magnet.MagnetLayer = 1 << 9; magnet.FieldRadius = 10; magnet.FieldForce = 50;
        Make("CoinAcceptorDistancePoint").transform.position = new Vector3(0, 0, 60); // the arena's coin acceptor, far away
        // These values come after Player, which sets Health to 10. Each pickup is then visible as
        // a step of one, for example Health 5 → 6.
        global.Health = 5; global.EnergyMax = 3; global.SlowMoMax = 3; global.Energy = 0; global.SlowMo = 0; // the maximums are the player's
        var kinds = new[] { BonusPrefab<HealthBonus>("HealthBonus"), BonusPrefab<EnergyBonus>("EnergyBonus"), BonusPrefab<SlowMoBonus>("SlowMoBonus"), BonusPrefab<CoinBonus>("CoinBonus") };
        // Index i gives x = -0.75, -0.25, 0.25 and 0.75 at z = 1, so all four bonuses lie within
        // about 1.25 of the player at the origin.
        var bonuses = kinds.Select((k, i) => Object.Instantiate(k, new Vector3(i * 0.5f - 0.75f, 0, 1), Quaternion.identity)).ToList();
        // Each instantiated bonus adds one to its kind's total count, and the later assertion
        // expects every count back at 0 once the bonuses are taken.
        Assert.Equal((1, 1, 1, 1), (global.HealthTotalCount, global.EnergyTotalCount, global.SlowMoTotalCount, global.CoinsTotalCount));

        Engine.RunSeconds(0.5f);
        Assert.True(bonuses.All(b => b == null));
        Assert.Equal((6, 1, 1, 1), (global.Health, global.Energy, global.SlowMo, global.Coins));
        Assert.True(global.PlaySoundPickUpHealth && global.PlaySoundPickUpEnergy && global.PlaySoundPickUpSlowMo && global.PlaySoundPickUpCoin);
        Assert.Equal((0, 0, 0, 0), (global.HealthTotalCount, global.EnergyTotalCount, global.SlowMoTotalCount, global.CoinsTotalCount));

        // Energy now equals EnergyMax (3), so the assertions expect this energy bonus to stay in
        // place and Energy to stay at 3.
        global.Energy = 3; // full: an energy bonus is left lying
        var full = Object.Instantiate(kinds[1], new Vector3(0, 0, 1), Quaternion.identity);
        full.AddComponent<BonusSetCoinTagForCow>(); // no coins about: the cow may take it for one
        Engine.RunSeconds(0.5f);
        Assert.True(full != null);
        Assert.Equal(3, global.Energy);
        // While it lies untaken it carries the "coin" tag. After four more seconds the tag is
        // expected to be back to "Untagged".
        Assert.Equal("coin", full.tag);
        Engine.RunSeconds(4f);
        Assert.Equal("Untagged", full.tag);

        // This coin is 6 units away, farther than the first bonuses at z = 1, but inside
        // FieldRadius 10. Within one second it must be pulled in and counted, taking Coins from 1
        // to 2.
        var coin = Object.Instantiate(kinds[3], new Vector3(0, 0, 6), Quaternion.identity); // a coin on the magnet's layer
        coin.layer = 9; coin.GetComponent<Rigidbody>().useGravity = false;
        Engine.RunSeconds(1f);
        Assert.True(coin == null);
        Assert.Equal(2, global.Coins);

        var door = Put<DoorOpenAnim>("Door45", new Vector3(0, 0, 80)); // the arena's exit
        door._Animation.clip = new AnimationClip { name = "DoorOpen" };
        var arrows = Put<ExitArrowsNavigation>("ExitArrowsNavigation", Vector3.zero);
        var at = Make("GobletCreatePoint").transform;
        at.position = new Vector3(5, 1, 5);
        Engine.Frame();
        // The skip pattern leaves the ExitArrowsNavigation and GobletCreatePoint fields empty. The
        // goblet must therefore use the scene's arrows and the point at (5, 1, 5), which the
        // GobletPrefab clone's position is compared with.
        var goblet = Put<GobletBonus>("Goblet", new Vector3(2, 0, 0), "ExitArrowsNavigation|GobletCreatePoint");
        Engine.RunSeconds(0.1f);
        Assert.True(goblet == null);
        // Coins goes from 2 to 3.
        Assert.Equal(3, global.Coins);
        Assert.True(global.GobletReceived && global.Ach21);
        Assert.Equal(new[] { "DoorOpen" }, door._Animation.Played);
        Assert.True(arrows.ExitArrowsNavigationBasis.activeSelf);
        Assert.Equal(at.position, Engine.Objects.Single(g => g.name == "GobletPrefab(Clone)").transform.position);
        // The fourth line (index 3) of save.txt is expected to hold the coin count, 3, written
        // when the goblet is taken.
        Assert.Equal("3", File.ReadAllLines(Path.Combine(Application.persistentDataPath, "saves", "save.txt"))[3]);
        NoExceptions();
    }

    [Fact]
    public void CoinIsPickedUpInALevelWithoutACoinAcceptor()
    {
        // No CoinAcceptorDistancePoint exists in this scene, so the coin is expected to be counted
        // directly and no CoinForAcceptorPrefab clone should appear.
        Player(Vector3.zero);
        var coin = Object.Instantiate(BonusPrefab<CoinBonus>("CoinBonus"), new Vector3(0, 0, 1), Quaternion.identity);
        Engine.RunSeconds(0.5f);
        Assert.True(coin == null);
        Assert.Equal(1, global.Coins);
        Assert.Equal(0, Clones("CoinForAcceptorPrefab"));
    }

    [Fact] // frames pass before a coin goes, yet each becomes one coin for the acceptor
    public void CoinsNearTheCoinAcceptorBecomeOneCoinForTheAcceptorEach()
    {
        // The player at z = -30 is far from the ten coins at z = 0, while the acceptor point at z
        // = 5 is near them. None may be counted as picked up: each of the 10 must be replaced by
        // exactly one coin for the acceptor.
        Player(new Vector3(0, 0, -30));
        Make("CoinAcceptorDistancePoint").transform.position = new Vector3(0, 0, 5);
        var prefab = BonusPrefab<CoinBonus>("CoinBonus");
        for (int i = 0; i < 10; i++) Object.Instantiate(prefab, new Vector3(i * 0.5f, 0, 0), Quaternion.identity);
        Engine.RunSeconds(0.5f);
        Assert.Equal((0, 0, 10), (global.Coins, Clones("CoinBonus"), Clones("CoinForAcceptorPrefab")));
    }

    [Fact]
    public void DispenserButtonDropsItsBonusWhileStockLastsComboRewardRainsCoinsAndLootDropsAtThePoints()
    {
        var player = Player(new Vector3(20, 0, 0)); // in the weapon tube
        // Each kind gets a SpherePoint and a RoundButton at the same x: slow-mo at 0, energy at 3
        // and health at 6.
        foreach (var (kind, x) in new[] { ("SlowMo", 0), ("Energy", 3), ("Health", 6) }) // the floor buttons
        {
            Make("SpherePoint" + kind).transform.position = new Vector3(x, 0, 0);
            Make("RoundButton" + kind, typeof(Animation)).transform.position = new Vector3(x, 0, 0);
        }
        var bonus = Make("DispenserBonus").AddComponent<DispenserBonus>();
        bonus.SlowMoBonusPrefab = BonusPrefab<SlowMoBonus>("SlowMoBonus");
        bonus.EnergyBonusPrefab = BonusPrefab<EnergyBonus>("EnergyBonus");
        bonus.HealthBonusPrefab = BonusPrefab<HealthBonus>("HealthBonus");
        // 1 is the mask of layer 0 only.
        bonus._LayerMaskButton = 1; bonus.colorGreen = Color.green; bonus.colorRed = Color.red;
        // Fill runs after the three prefabs are set, and it skips any field that already holds a
        // live object. Only the remaining references receive placeholders, including the
        // CreatePoint moved here.
        Fill(bonus).CreatePoint.transform.position = new Vector3(0, 5, 5);
        var tube = Put<Dispenser>("Dispenser", new Vector3(20, 0, 0));
        var coins = Put<CoinDispenser>("CoinDispenser", new Vector3(-30, 0, 0));
        coins.CoinPrefab = BonusPrefab<CoinBonus>("CoinBonus");
        Put<SecretYardCreatePointSpawn>("SecretYardCreatePoint", new Vector3(0, 0, 200));
        Put<LootDropManager>("LootDropManager", Vector3.zero, "LootCreatingPoint");
        var points = new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 20, 21, 22 }.Select(i => Make("LootCreatingPoint" + i).transform).ToList();
        for (int i = 0; i < points.Count; i++) points[i].position = new Vector3(100 + 10 * i, 0, 0);
        // The slow-mo stock of 2 is what the assertions below count down: 2 → 1 after the first
        // press, then 0.
        global.SlowMoDispenserCount = 2; global.EnergyDispenserCount = 5; global.HealthDispenserCount = 5;
        Engine.Frame();
        Assert.Equal("Open", tube._Animation.Played.Last());
        // SendMessage invokes the method by name, as an animation event would. The drop is
        // expected at the tube's CreatePoint.
        tube.SendMessage("DropWeapon3Prefab"); // animation event
        Assert.Equal(tube.CreatePoint.transform.position, Engine.Objects.Single(g => g.name == "Weapon3Prefab(Clone)").transform.position);
        // A combo of 10 is later matched by 10 CoinBonus clones.
        GameObject.Find("CoinDispenser").SendMessage("ComboReward", 10); // as GameInterface does
        GameObject.Find("LootDropManager").SendMessage("DropBox"); // the Timeline's cues
        GameObject.Find("LootDropManager").SendMessage("DropBarrel");

        // The origin is where SpherePointSlowMo and RoundButtonSlowMo stand.
        player.transform.position = Vector3.zero; // on the slow-mo button
        Engine.RunSeconds(0.12f);
        var button = GameObject.Find("RoundButtonSlowMo").GetComponent<Animation>();
        Assert.Equal(1, Clones("SlowMoBonus"));
        Assert.Equal((1, 5, 5), (global.SlowMoDispenserCount, global.EnergyDispenserCount, global.HealthDispenserCount));
        Assert.Equal("Pressed", button.Played.Last());
        Assert.Equal("DispenserBonus", bonus._Animation.Played.Last());
        Engine.RunSeconds(2.1f);
        Assert.Equal(2, Clones("SlowMoBonus"));
        Assert.Equal(0, global.SlowMoDispenserCount); // the stock is out
        // One more frame is given before the button lights are read: red marks the emptied slow-mo
        // stock, while green remains on the energy one, which still holds 5.
        Engine.Frame();
        Assert.Equal(Color.red, bonus.LightSlowMo.color);
        Assert.Equal(Color.green, bonus.LightEnergy.color);
        Assert.Equal("0", bonus.DispenserSlowMoText.text);

        Assert.Equal(10, Clones("CoinBonus"));
        var box = Engine.Objects.Single(g => g.name == "BoxPrefab(Clone)");
        // The box must land on one of points 1 to 9, never on 20, 21 or 22.
        Assert.Contains(points.Take(9), p => p.position == box.transform.position);
        Engine.RunSeconds(2.4f);
        Assert.Equal(5 + 2, Clones("BarrelPrefab")); // 5 dropped in the arena and 2 in the secret yard
        Assert.Equal(4, Clones("ArtifactPrefab"));
        // Still two, because the stock ran out, so no third slow-mo bonus drops while the player
        // keeps standing on the button.
        Assert.Equal(2, Clones("SlowMoBonus"));
        NoExceptions();
    }

    /// <summary>
    /// This builds prefix1 to prefix3 at first, first + step and first + 2·step, and returns
    /// prefix1. For example, (0, 1.5, 2) with step (0, -0.5, 0) gives y = 1.5, 1 and 0.5.
    /// </summary>
    static GameObject Points(string prefix, Vector3 first, Vector3 step) // the points a coin flies through
    {
        for (int i = 1; i <= 3; i++) Make(prefix + i).transform.position = first + step * (i - 1);
        return GameObject.Find(prefix + "1");
    }

    [Fact]
    public void PlayerPaysCoinsIntoTheAcceptorsShootingSpillsACoinTheMiniArmsItsTurret()
    {
        var player = Player(Vector3.zero);
        var fly = Prefab("CoinForAcceptor", typeof(CoinForAcceptor));
        // The pattern leaves empty any field whose name contains "Point" or ends in
        // "CoinAcceptor", so the flying coin has to use the scene's points and acceptor.
        Fill(fly.GetComponent<CoinForAcceptor>(), "Point|CoinAcceptor$");
        var acceptor = Put<CoinAcceptor>("CoinAcceptor", new Vector3(0, 0, 2), "CoinForAcceptorPrefab|CoinBonusPrefab");
        // The distance point at z = 1 puts the player at the origin within one unit of the
        // acceptor.
        acceptor.CoinAcceptorDistancePoint.transform.position = new Vector3(0, 0, 1);
        acceptor.CoinForAcceptorPrefab = fly; acceptor.CoinBonusPrefab = BonusPrefab<CoinBonus>("CoinBonus");
        acceptor.MaterialNormal.name = "normal";
        Points("CoinAcceptorPoint", new Vector3(0, 1.5f, 2), Vector3.down * 0.5f);
        Make("CoinAcceptorCreatePoint").transform.position = new Vector3(0, 0, 5);
        var bas = Put<CoinAcceptorBasAnimation>("CoinAcceptorBas", new Vector3(0, 0, 3));
        bas._Animation.clip = new AnimationClip { name = "CoinAcceptorBas" };
        var mini = Put<CoinAcceptorMini>("CoinAcceptorMini1", new Vector3(40, 0, 0), "CoinForAcceptorPrefab|TurretGO");
        // The mini acceptor needs 3 coins paid in and opens once 4 coins have been collected in
        // all.
        mini.CoinForAcceptorPrefab = fly; mini.NeedCoins = 3; mini.CoinAcceptorMiniType = 1; mini.NeedCollectedCoins = 4;
        mini.CoinAcceptorDistancePoint2.transform.position = new Vector3(40, 0, 8);
        var turret = Put<TurretSystem>("Turret", new Vector3(40, 0, -4));
        mini.TurretGO = turret.gameObject;
        Points("CoinAcceptorMini1Point", new Vector3(40, 1.5f, 1), Vector3.down * 0.5f);
        var pad = Put<CrownPoint>("CrowningPad", new Vector3(0, 0, -30));
        pad.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        var number = Put<DamagePowerNumber>("DamagePowerNumber", new Vector3(0, 2, 10)); // as an enemy spawns it when hit
        number.Value = 42;
        GameObject.Find("MainCamera").transform.rotation = Quaternion.Euler(10, 30, 0);
        var sphere = Put<DeadSphere>("DeadSphere", new Vector3(-20, 0, 0));
        var cowMouth = Points("CowCoinAcceptorPoint", new Vector3(20, 1, 0), Vector3.down);
        var cowCoin = Put<CoinForCow>("CoinForCow", new Vector3(20, 1, 3), "Point");
        // The 9 coins must all end in the acceptor: Coins 9 → 0 and CollectedCoins 0 → 9.
        global.Coins = 9; global.CollectedCoins = 0;
        Engine.Frame();
        Assert.Equal("00:10", bas.TimerTextMeshPro.text);
        Assert.Equal(("-42", Quaternion.Euler(10, 30, 0)), (number.DamageText.text, number.transform.rotation));

        Engine.RunSeconds(0.5f); // at the acceptor: the coins go in one by one, fly in and count
        // After half a second the transfer is expected to be under way but not finished: between 1
        // and 8 coins remain.
        Assert.InRange(global.Coins, 1, 8);
        Assert.True(sphere.TriggerSphere.activeSelf);
        Assert.Same(cowMouth.transform, cowCoin.transform.parent); // the cow's coin went into its mouth
        Assert.Contains(cowCoin.audioS.OneShots, s => s.clip == cowCoin.DroppingCoinSound);
        Engine.RunSeconds(2.5f);
        Assert.True(number == null && cowCoin == null);
        Assert.Equal((0, 9), (global.Coins, global.CollectedCoins));
        Assert.Equal(0, Clones("CoinForAcceptor"));
        Assert.Equal("9", acceptor.CoinsTextMeshPro.text);
        Assert.True(global.SetSave); // a second after the last coin
        Assert.Contains("open", mini._Animation.Played); // 4 coins collected in all: the mini acceptor opens

        acceptor.SendMessage("Damage", 1); // a shot spills a coin
        // One hit takes one collected coin back (9 → 8) and sets a 2-second pause on collecting.
        Assert.Equal((8, 2f), (global.CollectedCoins, global.ImpossibilityOfCollectingCoinsTimer));
        // The spilled coin is expected at CoinAcceptorCreatePoint (0, 0, 5), compared within 0.11
        // by Vec.
        Assert.Equal(new Vector3(0, 0, 5), Engine.Objects.Single(g => g.name == "CoinBonus(Clone)").transform.position, new Vec(0.11f));
        Engine.RunSeconds(0.3f);
        // After 0.3 s the first renderer's material is expected to be the one named "normal"
        // again.
        Assert.Equal("normal", acceptor.EnemyRenderers[0].material.name);
        Assert.False(sphere.TriggerSphere.activeSelf); // the hazard is off after 3 s

        global.Coins = 5;
        player.transform.position = new Vector3(40, 0, 1); // at the mini acceptor
        Engine.RunSeconds(2.2f); // it looks for the player every 1.5 s when far
        // Three coins go into the mini acceptor: Coins 5 → 2 and its text reads "3/3", which
        // matches NeedCoins.
        Assert.Equal((2, "3/3"), (global.Coins, mini.CoinsTextMeshPro.text));
        Assert.Contains(mini.audioS.OneShots, s => s.clip == mini.LastCoinSound);
        Assert.Equal(new[] { "open" }, turret.TurretAnimation.Played); // the full mini opens its turret
        Engine.RunSeconds(2.5f);
        Assert.Equal(8, global.CollectedCoins); // the mini's coins are not counted

        player.transform.position = new Vector3(0, 0, -30); // the player steps on the crowning pad
        Engine.Frame();
        Assert.Equal("CrowningPadStackError", pad._Animation.Played.Last());
        Assert.Single(pad.audioS.OneShots);
        Assert.True(sphere == null); // gone after blinking
        Engine.RunSeconds(3.2f); // the acceptor's opening countdown (11 s) runs out
        Assert.Equal(("00:00", 0f), (bas.TimerTextMeshPro.text, global.TimerCoinAcceptorOpen));
        Assert.Equal(new[] { "CoinAcceptorBas" }, bas._Animation.Played);
        // With 3 collected coins, one explosion must spill exactly 3 new CoinBonus clones and
        // leave CollectedCoins at 0.
        global.CollectedCoins = 3; int spilled = Clones("CoinBonus"); // an explosion spills only the coins collected
        acceptor.SendMessage("ExplosionDamage", 1);
        Assert.Equal((0, spilled + 3), (global.CollectedCoins, Clones("CoinBonus")));
        NoExceptions();
    }

    static Figurines Figurine(int number, Vector3 at)
    {
        // The "^GO$" pattern skips only a field named exactly GO, which is then pointed at the
        // figurine's own object rather than at a child.
        var f = Put<Figurines>("Figurine" + number, at, "^GO$");
        f.FigurinesNumber = number; f.GO = f.gameObject;
        return f;
    }

    [Fact]
    public void FoundFigurineGivesACoinIsSavedThroughTheMenuAndIsHiddenOnTheNextStart()
    {
        InGame();
        var player = Player(new Vector3(50, 0, 0));
        var figurine = Figurine(3, new Vector3(0, 0, 2));
        Engine.Frame();
        Assert.True(figurine.gameObject.activeSelf);
        player.transform.position = Vector3.zero;
        Engine.RunSeconds(0.6f);
        Assert.True(figurine == null);
        Assert.Equal((1, 1), (global.Coins, global.FigurinesCount));
        Assert.True(global.Figurines3WasFound && global.Ach20 && global.PlaySoundPickUpFigurines);
        Assert.Equal(1, Clones("PSPrefab"));
        var file = Path.Combine(Application.persistentDataPath, "saves", "figurines.txt");
        // The line at index 3 reads "Ok", matching FigurinesNumber 3, while the other four lines
        // stay "Not found".
        Assert.Equal(new[] { "Not found", "Not found", "Not found", "Ok", "Not found" }, File.ReadAllLines(file).Take(5));

        ResetStatics(); // the next start of the game
        InGame();
        // The found flag is expected to be true again after ResetStatics and a new InGame run,
        // which means it is read back from the saves.
        Assert.True(global.Figurines3WasFound);
        player = Player(new Vector3(50, 0, 0));
        figurine = Figurine(3, new Vector3(0, 0, 2));
        var other = Figurine(4, new Vector3(60, 0, 0));
        Engine.Frame();
        // Figurine 3 must be hidden after the first frame, while figurine 4, not yet found, stays
        // active.
        Assert.False(figurine.gameObject.activeSelf);
        Assert.True(other.gameObject.activeSelf);
        player.transform.position = Vector3.zero;
        Engine.RunSeconds(0.6f);
        // Coins stays 0 and the count stays 1: the hidden figurine gives nothing, and figurine 4
        // at x = 60 is out of the player's reach.
        Assert.Equal((0, 1), (global.Coins, global.FigurinesCount));
        NoExceptions();
    }
}

public class ArtifactTests : EnemyScene
{
    [Fact]
    public void ArtifactCrownsTheEnemyThatTouchesIt()
    {
        Arena(new Vector3(0, 0, 80));
        var enemy = Object.Instantiate(FlyingEnemyPrefab(5), new Vector3(0, 10, 0), Quaternion.identity).GetComponent<FlyingEnemy>();
        enemy.CrownSpark1 = enemy.CrownSpark2 = enemy.CrownSpark3 = enemy.SparkParticleSystem1; // the crown's sparks, left empty in the prefab
        Engine.Frame();
        // The health is read after a frame so that the enemy's own set-up has run before the
        // artifact touches it.
        int hp = enemy.maxHealth;
        var artifact = Make("Artifact", typeof(BoxCollider), typeof(AudioSource), typeof(ArtifactTrigger));
        artifact.GetComponent<BoxCollider>().isTrigger = true;
        artifact.GetComponent<ArtifactTrigger>().audioS = artifact.GetComponent<AudioSource>();
        artifact.transform.position = enemy.transform.position;
        Engine.Frame();
        Assert.True(enemy.Crown.activeSelf);
        // Touching the artifact triples both the maximum and the current health, for example 5 →
        // 15 when hp is 5.
        Assert.Equal((hp * 3, hp * 3), (enemy.maxHealth, enemy.Health));
        Assert.Equal(1, Clones("CrownSound"));
        NoExceptions();
    }
}
