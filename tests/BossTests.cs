/*
 * Plays each boss through a whole fight in the simulated engine and checks what it leaves on the
 * shared global counters, animations, sounds and spawned clones. Each test wires the boss by hand,
 * hangs BossPartDamage children on it through Part, then advances time with Engine.RunSeconds or
 * Engine.Frame and sends hits and animation events in fight order. Damage results are asserted
 * straight after the sends, while spawns and attack choices are asserted only after frames have
 * run.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class BossTests : BonusScene
{
    /// <summary>
    /// Builds one breakable part at the parent's position and keeps that world position when
    /// reparenting. Enemy points the part back at the boss so its damage lands there, and heart
    /// marks the part the final test hits last.
    /// </summary>
    static BossPartDamage Part(string name, GameObject boss, Transform parent, bool heart = false)
    {
        var p = Put<BossPartDamage>(name, parent.position, "^Enemy$");
        p.transform.SetParent(parent, true);
        p.Enemy = boss; p.PlayWeakSound = true; p.Heart = heart;
        return p;
    }

    [Fact]
    public void FinalBossAttacksByDistanceLosesArmourToPartHitsAndDiesOnTheHeart()
    {
        var player = Player(Vector3.zero);
        var path = Put<BossFinalAnimPathSpeed>("BossPath", new Vector3(0, 0, 100));
        var boss = Make("BossFinal").AddComponent<BossFinal>();
        // As the path's child the boss rides its animation, so height is measured on the path
        // against startY.
        boss.transform.SetParent(path.transform, false);
        var magnet = Put<MagnetFinalBoss>("MagnetFinalBoss", Vector3.zero);
        magnet.transform.SetParent(boss.transform, false);
        magnet.MagnetLayer = 1; magnet.FieldRadius = 30; magnet.FieldForce = 100;
        magnet.gameObject.SetActive(false);
        boss.BossPath = path.gameObject; boss.MagnetFinalBoss = magnet.gameObject; boss.TurnSpeed = 2;
        Fill(boss);
        // Eight weak points hit once for 10 each must leave the boss at exactly 1 health, so only
        // the heart can finish it.
        var parts = Enumerable.Range(1, 8).Select(i => Part("WeakPoint" + i, boss.gameObject, boss.transform)).ToList();
        var heart = Part("HeartPoint", boss.gameObject, boss.Heart.transform, heart: true);
        float startY = path.transform.position.y;

        Engine.RunSeconds(5.1f); // far above: the ranged attacks
        Assert.Equal(1, global.EnemiesTotalCount);
        Assert.True(path.transform.position.y > startY + 20);
        Assert.Contains("Loop", path._Animation.Played);
        Assert.Contains(boss._Animation.Played, a => new[] { "Attack1", "Attack3", "Attack5", "Attack6" }.Contains(a));
        Assert.DoesNotContain("Attack2", boss._Animation.Played);

        for (int i = 0; i < 30; i++) // the player keeps close to the descending boss: the melee attack
        {
            // Re-placed 5 units behind the pelvis every frame because the boss keeps moving; 30
            // frames give it time to switch to melee.
            player.transform.position = boss.EnemyPelvis.transform.position + new Vector3(0, 0, -5);
            Engine.Frame();
        }
        Assert.Equal("Attack2", boss._Animation.Played.Last());
        boss.SendMessage("MagnetOn"); // animation event
        Engine.Frame();
        // A positive dot product means the player's velocity points toward the magnet, so the
        // player is being pulled in; the speed itself is not checked.
        Assert.True(Vector3.Dot(player.GetComponent<Rigidbody>().velocity, magnet.transform.position - player.transform.position) > 0);

        foreach (var p in parts) p.SendMessage("Damage", 10); // weapon hits break the eight weak points
        Assert.Equal(1, boss.Health);
        Assert.Equal(40, Clones("CoinPrefab"));
        Assert.True(boss.Heart.activeSelf);
        Assert.Null(boss.EnemyColliderArmor.transform.parent);
        Assert.Contains(boss.audioSUnscaled.OneShots, s => s.clip == boss.BossArmorDropSound);
        Assert.Contains(boss.audioSUnscaled.OneShots, s => s.clip == boss.DamageWeakPointSound);
        Engine.RunSeconds(1f);
        Assert.Contains("Attack4", boss._Animation.Played); // it defends the heart
        // Unity's overloaded == makes destroyed objects compare equal to null, so this checks that
        // all eight parts were destroyed during the second.
        Assert.True(parts.All(p => p == null));
        Assert.True(path._Animation.isPlaying);

        heart.SendMessage("Damage", 10); // the bared heart
        Assert.Equal(0, boss.Health);
        Assert.True(global.Ach5);
        Assert.Equal((1, 1, 0), (global.FinalBossKillCount, global.TotalKillCount, global.EnemiesTotalCount));
        Assert.False(boss.Jet1.activeSelf || boss.Jet2.activeSelf || magnet.gameObject.activeSelf);
        Assert.False(path._Animation.isPlaying);
        // The minimap and death icon change on the next frame, not inside the Damage call.
        Engine.Frame();
        Assert.False(boss.MiniMapBas.activeSelf);
        Assert.Equal(1, Clones("MiniMapDeathIconPrefab"));
        Assert.False(boss.EnemyRigidBodyHead.isKinematic);
        Assert.Equal("dynamic_metal", boss.EnemyRigidBodyHead.tag);
        Assert.DoesNotContain(Engine.Log, l => l.Contains("Exception"));
    }

    [Fact]
    public void PillarBossStartsOnItsCueDiesAfterItsHitsSpillsCoinsAndItsMagnetPulls()
    {
        var player = Player(Vector3.zero);
        var boss = Make("BossPillar").AddComponent<BossPillar>();
        boss.transform.position = new Vector3(0, 0, 10);
        foreach (var n in new[] { "Magnet", "MagnetDown" })
        {
            var m = Put<MagnetBoss1>(n, boss.transform.position);
            m.MagnetLayer = 1; m.FieldRadius = 30; m.FieldForce = 100;
            m.transform.SetParent(boss.transform, true);
            m.gameObject.SetActive(false);
            // Reflection writes the public field named like the object, so one loop fills both
            // Magnet and MagnetDown. A renamed field makes GetField return null and SetValue
            // throw.
            typeof(BossPillar).GetField(n).SetValue(boss, m.gameObject);
        }
        Fill(boss);
        var parts = Enumerable.Range(1, 24).Select(i => Part("WeakPoint" + i, boss.gameObject, boss.transform)).ToList();
        Engine.Frame();

        // Found by name, so the object must be called BossPillar. DontRequireReceiver stops a
        // missing handler from raising an error.
        GameObject.Find("BossPillar").SendMessage("BossPillarStart", SendMessageOptions.DontRequireReceiver); // the Timeline's cue
        Assert.Equal(1, global.EnemiesTotalCount);
        Assert.Equal("open", boss._Animation.Played.Last());
        boss.SendMessage("MagnetOn"); // animation event
        Engine.Frame();
        Assert.True(boss.Magnet.activeSelf && boss.MagnetDown.activeSelf);
        // The magnets sit at z 10 and the player at the origin, so a positive z velocity is a pull
        // toward the boss.
        Assert.True(player.GetComponent<Rigidbody>().velocity.z > 0);

        foreach (var p in parts) p.SendMessage("Damage", 10);
        Assert.Equal(0, boss.Health);
        Assert.Equal((1, 1, 1, 0), (global.PillarBossKillCount, global.TotalKillCount, global.ComboCount, global.EnemiesTotalCount));
        Assert.Equal("close", boss._Animation.Played.Last());
        Assert.False(boss.MiniMapBas.activeSelf || boss.Magnet.activeSelf || boss.MagnetDown.activeSelf);
        Assert.Equal(1, Clones("MiniMapDeathIconPrefab"));
        Assert.Contains(boss.audioS.OneShots, s => s.clip == boss.BossDeathSound);

        // Coins dropped by the hits are counted first, so only the coins from SpawnFinalCoins are
        // compared.
        int coins = Clones("CoinPrefab");
        boss.SendMessage("SpawnFinalCoins"); // animation event
        Engine.RunSeconds(6.1f);
        Assert.Equal(150, Clones("CoinPrefab") - coins);
        Assert.DoesNotContain(Engine.Log, l => l.Contains("Exception"));
    }
}
