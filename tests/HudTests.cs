/*
 * Runs one HUD through a whole play sequence: the test sets globals, lets frames pass, and reads
 * the canvas by object name through Txt and On.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HudTests : HudScene
{
    static Text Txt(string name) => GameObject.Find(name).GetComponent<Text>();
    /// <summary>
    /// Image and Text both derive from MaskableGraphic, so one check reads the enabled flag of
    /// either kind.
    /// </summary>
    static bool On(string name) => GameObject.Find(name).GetComponent<MaskableGraphic>().enabled;

    [Fact]
    public void HudDrawsTheRunInTheLoadedLanguage()
    {
        LoadEnglish();
        Hud();
        global.Health = 3; global.HealthMax = 5;
        global.WeaponSelect = 2; global.Weapon2Available = true; global.Weapon2Ammo = 1234; global.AlphaWeaponSelect = 1;
        global.WaveNumber = 7; global.WaveNumberTextAlpha = 3;
        Engine.Run(5);
        // Health 3 should light Heart1 to Heart3 only, while gray hearts stay on up to HealthMax
        // 5.
        Assert.Equal(new[] { true, true, true, false }, Names("Heart#").Take(4).Select(On));
        Assert.True(On("GrayHeart5")); Assert.False(On("GrayHeart6"));
        // The HUD is expected to cap 1234 ammo at 999 and write the capped value back to the
        // global.
        Assert.Equal(999, global.Weapon2Ammo);
        Assert.Equal("999", Txt("AmmoText").text); Assert.True(On("Ammo2Image"));
        Assert.True(On("Weapon2PanelSelected")); Assert.True(On("Weapon2NameText"));
        Assert.Equal("SUBMACHINE GUN", Txt("Weapon2NameText").text);
        Assert.True(On("Aim2")); Assert.False(On("Aim1"));
        Assert.Equal("WAVE 7", Txt("WaveNumberText").text); Assert.True(On("WaveNumberText"));
        Assert.Equal("[LSHIFT]", Txt("SlowMoKeyText").text);
        // Five frames are expected to add 0.1 seconds to the arena timer.
        Assert.Equal(0.1f, global.ArenaTimer, 3);

        global.Weapon2Ammo = 5; Engine.Frame();
        Assert.True(On("LowAmmoText")); Assert.Equal("LOW AMMO", Txt("LowAmmoText").text);
        global.Weapon2Ammo = 0; Engine.Frame();
        Assert.True(On("NoAmmoText")); Assert.False(On("LowAmmoText"));

        global.DrawAmmo3Plus = true; global.Weapon3BaseAmmo = 10;
        Engine.Run(2);
        var popup = GameObject.Find("AmmoMessagePanelImage").transform.GetChild(0);
        Assert.Equal("Ammo3PlusImage(Clone)", popup.name);
        Assert.Equal("+10", popup.GetChild(1).GetComponent<Text>().text);
        Assert.Equal("SHOTGUN SHELLS", Txt("WeaponNameAndAmmoText").text);

        global.ComboCount = 12; global.ComboFillValue = 0;
        Engine.Frame();
        Assert.Equal("COMBO 12X", Txt("ComboTextMessage").text); Assert.True(On("ComboTextMessage"));
        // A 12× combo is expected to grant Ach8, reset the count and log a payout of 39 coins,
        // which exist as clones 1.5 seconds later.
        Assert.True(global.Ach8); Assert.Equal(0, global.ComboCount);
        Assert.Contains("Count 39", Engine.Log);
        Engine.RunSeconds(1.5f);
        Assert.Equal(39, Clones("Coin"));

        global.Health = 0; global.CurrentScene = "Arena"; global.CollectedCoins = 42; global.Wave10Visited = true;
        float timer = global.ArenaTimer;
        Engine.Run(3);
        Assert.True(Names("GameOverText1 GameOverText2 GameOverText3 GameOverText4").All(On));
        Assert.Equal("COINS COLLECTED: 42", Txt("GameOverText2").text);
        Assert.Equal("YOU DIED", Txt("GameOverText1").text);
        // Once the player is dead, the arena timer must stop advancing.
        Assert.Equal(timer, global.ArenaTimer);
        Assert.DoesNotContain(Engine.Log, l => l.Contains("Exception"));
    }
}
