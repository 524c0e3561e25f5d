/*
 * Drives the arena UI canvas by mirroring state held in global and strings from LANG. At Start it
 * looks up every label, counter and bar-graph Image by exact scene object name, caches them, then
 * hides the stats panel. Each frame Update rescales thirty bar columns from the per-wave player
 * death counts, capping heights at 30. TextUpdate meanwhile uses UpdateRate as a countdown so that
 * Set_language rewrites all labels and counters roughly once a second. When global.WaveNumber is
 * exactly 31, the stats panel is switched on once and stays on.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Keeps no game state of its own beyond cached component references, a countdown and a one-shot
/// flag. Every number it shows is read from static members of global and every label from LANG, so
/// it only reflects them.
/// </summary>
public class CanvasArena : MonoBehaviour
{
    /// <summary>
    /// These references are filled only by Start through GameObject.Find, so they are null until
    /// Start has run. Update, and through it TextUpdate and Set_language, relies on Start having
    /// completed without throwing.
    /// </summary>
    private Text WaveArenaText;
    private Text EnemyCountArenaText;
    private Text ComboRewardsArenaText;
    private Text InsertCoinArenaText;
    private Text Ammo1ArenaText;
    private Text Ammo2ArenaText;
    private Text Ammo3ArenaText;
    private Text BonusesArenaText;
    private Text ExitArenaText;
    /// <summary>
    /// Shown only while global.GobletInLava is true. TextUpdate toggles the component's enabled
    /// flag, not its GameObject, so Set_language keeps rewriting its text even while it is hidden.
    /// </summary>
    private Text ErrorArenaText1;
    /// <summary>
    /// Set from LANG.STR115 at every refresh; this class never hides or shows it.
    /// </summary>
    private Text WinnerText;

    /// <summary>
    /// Shows global.SteamPlayerName, or LANG.STR132 when that value is an empty string.
    /// </summary>
    private Text PlayerNameText;
    
    /// <summary>
    /// A countdown in seconds, not a rate. TextUpdate subtracts Time.deltaTime each frame,
    /// refreshes once the value drops below zero, then resets it to 1. The inspector value
    /// therefore sets only the delay before the first refresh: 0.5 at 60 fps gives about 31 frames
    /// of the scene's authored text first.
    /// </summary>
    public float UpdateRate;

    /// <summary>
    /// Bar-graph columns, one per wave from 1 to 30. GraphUpdate sets only their Y scale, so each
    /// bar's authored height, anchors and pivot decide how a scale of N looks; a RectTransform
    /// scales around its pivot.
    /// </summary>
    private Image PlayerDeathColumn1;
    private Image PlayerDeathColumn2;
    private Image PlayerDeathColumn3;
    private Image PlayerDeathColumn4;
    private Image PlayerDeathColumn5;
    private Image PlayerDeathColumn6;
    private Image PlayerDeathColumn7;
    private Image PlayerDeathColumn8;
    private Image PlayerDeathColumn9;
    private Image PlayerDeathColumn10;
    private Image PlayerDeathColumn11;
    private Image PlayerDeathColumn12;
    private Image PlayerDeathColumn13;
    private Image PlayerDeathColumn14;
    private Image PlayerDeathColumn15;
    private Image PlayerDeathColumn16;
    private Image PlayerDeathColumn17;
    private Image PlayerDeathColumn18;
    private Image PlayerDeathColumn19;
    private Image PlayerDeathColumn20;
    private Image PlayerDeathColumn21;
    private Image PlayerDeathColumn22;
    private Image PlayerDeathColumn23;
    private Image PlayerDeathColumn24;
    private Image PlayerDeathColumn25;
    private Image PlayerDeathColumn26;
    private Image PlayerDeathColumn27;
    private Image PlayerDeathColumn28;
    private Image PlayerDeathColumn29;
    private Image PlayerDeathColumn30;

    /// <summary>
    /// Scratch copies of global.PlayerDeathWave1 to PlayerDeathWave30, overwritten and capped every
    /// frame by GraphUpdate. Capping the copies leaves the counts in global untouched, and nothing
    /// outside GraphUpdate reads them.
    /// </summary>
    private int TempPlayerDeathWave1;
    private int TempPlayerDeathWave2;
    private int TempPlayerDeathWave3;
    private int TempPlayerDeathWave4;
    private int TempPlayerDeathWave5;
    private int TempPlayerDeathWave6;
    private int TempPlayerDeathWave7;
    private int TempPlayerDeathWave8;
    private int TempPlayerDeathWave9;
    private int TempPlayerDeathWave10;
    private int TempPlayerDeathWave11;
    private int TempPlayerDeathWave12;
    private int TempPlayerDeathWave13;
    private int TempPlayerDeathWave14;
    private int TempPlayerDeathWave15;
    private int TempPlayerDeathWave16;
    private int TempPlayerDeathWave17;
    private int TempPlayerDeathWave18;
    private int TempPlayerDeathWave19;
    private int TempPlayerDeathWave20;
    private int TempPlayerDeathWave21;
    private int TempPlayerDeathWave22;
    private int TempPlayerDeathWave23;
    private int TempPlayerDeathWave24;
    private int TempPlayerDeathWave25;
    private int TempPlayerDeathWave26;
    private int TempPlayerDeathWave27;
    private int TempPlayerDeathWave28;
    private int TempPlayerDeathWave29;
    private int TempPlayerDeathWave30;
    
    /// <summary>
    /// Each statistic pairs a label Text, filled from LANG, with an N Text that shows the matching
    /// counter from global as a string.
    /// </summary>
    private Text TotalCoinsCollectedText;
    private Text TotalCoinsCollectedNText;    
    
    private Text PlayerDeathTotalText;
    private Text PlayerDeathTotalNText;
    
    private Text DestroyedRobotsTotalText;
    private Text DestroyedRobotsTotalNText;
    
    /// <summary>
    /// Captions for the death graph, set from LANG.STR119 to LANG.STR121 on each refresh.
    /// </summary>
    private Text GraphWaveText;
    private Text GraphDeathText;
    private Text GraphPlayerDeathText;
    
    private Text DestroyedRobotsText;
    
    
    
    /// <summary>
    /// Kill counters for enemy types 0 to 11 plus two bosses. Set_language writes only their
    /// numbers; this class sets no caption for each of them.
    /// </summary>
    private Text Enemy0KillCountTotalNText;
    private Text Enemy1KillCountTotalNText;
    private Text Enemy2KillCountTotalNText;
    private Text Enemy3KillCountTotalNText;
    private Text Enemy4KillCountTotalNText;
    private Text Enemy5KillCountTotalNText;
    private Text Enemy6KillCountTotalNText;
    private Text Enemy7KillCountTotalNText;
    private Text Enemy8KillCountTotalNText;
    private Text Enemy9KillCountTotalNText;
    private Text Enemy10KillCountTotalNText;
    private Text Enemy11KillCountTotalNText;
    private Text FinalBossKillCountTotalNText;
    private Text PillarBossKillCountTotalNText;
    
    private Text JumpCountsText;
    private Text JumpCountsNText;
    
    
    private Text LavaBathingCountsText;
    private Text LavaBathingCountsNText;

    
    
    /// <summary>
    /// Shot counts for weapons 1 to 10; ShotsCountsText is the single caption this class sets for
    /// the group.
    /// </summary>
    private Text Weapon1ShotsCountsNText;
    private Text Weapon2ShotsCountsNText;
    private Text Weapon3ShotsCountsNText;
    private Text Weapon4ShotsCountsNText;
    private Text Weapon5ShotsCountsNText;
    private Text Weapon6ShotsCountsNText;
    private Text Weapon7ShotsCountsNText;
    private Text Weapon8ShotsCountsNText;
    private Text Weapon9ShotsCountsNText;
    private Text Weapon10ShotsCountsNText;

    private Text ShotsCountsText;
    private Text DestroyedBoxesText;
    private Text DestroyedBoxesNText;
    
    /// <summary>
    /// Despite the name, PlayerBonusesCollectedCounts receives the LANG.STR127 label and
    /// PlayerBonusesCollectedNCounts receives the number.
    /// </summary>
    private Text PlayerBonusesCollectedCounts;
    private Text PlayerBonusesCollectedNCounts;
    

    
    
    private Text StatRoomText;
    private Text StatRoomExitText;
    
    /// <summary>
    /// Root of the stats panel. Start deactivates it and Update reactivates it when the wave number
    /// is 31.
    /// </summary>
    private GameObject StatTextParent;
    /// <summary>
    /// Set once the panel has been activated, so SetActive(true) is called a single time. Nothing
    /// resets it, so this class never hides the panel again afterwards.
    /// </summary>
    private bool OneShotActivateStatTextParent;

    /// <summary>
    /// Resolves every UI reference by exact scene object name. GameObject.Find searches only active
    /// objects and returns null for a missing name, and the chained GetComponent then throws a
    /// NullReferenceException. That stops Start at that line and leaves every later field null, so
    /// each listed name must exist and be active when the scene loads. If two objects share a name,
    /// Find returns one of them with no guaranteed choice.
    /// </summary>
    private void Start()
    {
        // Top status labels. Their text is replaced from LANG at the first refresh, so what the
        // scene holds shows only until then.
        WaveArenaText = GameObject.Find("WaveArenaText").GetComponent<Text>();
        EnemyCountArenaText = GameObject.Find("EnemyCountArenaText").GetComponent<Text>();
        ComboRewardsArenaText = GameObject.Find("ComboRewardsArenaText").GetComponent<Text>();
        InsertCoinArenaText = GameObject.Find("InsertCoinArenaText").GetComponent<Text>();
        Ammo1ArenaText = GameObject.Find("Ammo1ArenaText").GetComponent<Text>();
        Ammo2ArenaText = GameObject.Find("Ammo2ArenaText").GetComponent<Text>();
        Ammo3ArenaText = GameObject.Find("Ammo3ArenaText").GetComponent<Text>();
        BonusesArenaText = GameObject.Find("BonusesArenaText").GetComponent<Text>();
        ExitArenaText = GameObject.Find("ExitArenaText").GetComponent<Text>();
        ErrorArenaText1 = GameObject.Find("ErrorArenaText1").GetComponent<Text>();
       
        PlayerNameText = GameObject.Find("PlayerNameText").GetComponent<Text>();
        
        WinnerText = GameObject.Find("WinnerText").GetComponent<Text>();
        
        //grid
        PlayerDeathColumn1 = GameObject.Find("PlayerDeathColumn1").GetComponent<Image>();
        // Column objects 1 to 30 pair one to one with PlayerDeathWave1 to PlayerDeathWave30 in
        // GraphUpdate, so renaming or reordering them in the scene shifts which wave a bar shows.
        PlayerDeathColumn2 = GameObject.Find("PlayerDeathColumn2").GetComponent<Image>();
        PlayerDeathColumn3 = GameObject.Find("PlayerDeathColumn3").GetComponent<Image>();
        PlayerDeathColumn4 = GameObject.Find("PlayerDeathColumn4").GetComponent<Image>();
        PlayerDeathColumn5 = GameObject.Find("PlayerDeathColumn5").GetComponent<Image>();
        PlayerDeathColumn6 = GameObject.Find("PlayerDeathColumn6").GetComponent<Image>();
        PlayerDeathColumn7 = GameObject.Find("PlayerDeathColumn7").GetComponent<Image>();
        PlayerDeathColumn8 = GameObject.Find("PlayerDeathColumn8").GetComponent<Image>();
        PlayerDeathColumn9 = GameObject.Find("PlayerDeathColumn9").GetComponent<Image>();
        PlayerDeathColumn10 = GameObject.Find("PlayerDeathColumn10").GetComponent<Image>();
        PlayerDeathColumn11 = GameObject.Find("PlayerDeathColumn11").GetComponent<Image>();
        PlayerDeathColumn12 = GameObject.Find("PlayerDeathColumn12").GetComponent<Image>();
        PlayerDeathColumn13 = GameObject.Find("PlayerDeathColumn13").GetComponent<Image>();
        PlayerDeathColumn14 = GameObject.Find("PlayerDeathColumn14").GetComponent<Image>();
        PlayerDeathColumn15 = GameObject.Find("PlayerDeathColumn15").GetComponent<Image>();
        PlayerDeathColumn16 = GameObject.Find("PlayerDeathColumn16").GetComponent<Image>();
        PlayerDeathColumn17 = GameObject.Find("PlayerDeathColumn17").GetComponent<Image>();
        PlayerDeathColumn18 = GameObject.Find("PlayerDeathColumn18").GetComponent<Image>();
        PlayerDeathColumn19 = GameObject.Find("PlayerDeathColumn19").GetComponent<Image>();
        PlayerDeathColumn20 = GameObject.Find("PlayerDeathColumn20").GetComponent<Image>();
        PlayerDeathColumn21 = GameObject.Find("PlayerDeathColumn21").GetComponent<Image>();
        PlayerDeathColumn22 = GameObject.Find("PlayerDeathColumn22").GetComponent<Image>();
        PlayerDeathColumn23 = GameObject.Find("PlayerDeathColumn23").GetComponent<Image>();
        PlayerDeathColumn24 = GameObject.Find("PlayerDeathColumn24").GetComponent<Image>();
        PlayerDeathColumn25 = GameObject.Find("PlayerDeathColumn25").GetComponent<Image>();
        PlayerDeathColumn26 = GameObject.Find("PlayerDeathColumn26").GetComponent<Image>();
        PlayerDeathColumn27 = GameObject.Find("PlayerDeathColumn27").GetComponent<Image>();
        PlayerDeathColumn28 = GameObject.Find("PlayerDeathColumn28").GetComponent<Image>();
        PlayerDeathColumn29 = GameObject.Find("PlayerDeathColumn29").GetComponent<Image>();
        PlayerDeathColumn30 = GameObject.Find("PlayerDeathColumn30").GetComponent<Image>();
        

       
        TotalCoinsCollectedText = GameObject.Find("TotalCoinsCollectedText").GetComponent<Text>();
        TotalCoinsCollectedNText = GameObject.Find("TotalCoinsCollectedNText").GetComponent<Text>();
        
        
        DestroyedRobotsTotalText = GameObject.Find("DestroyedRobotsTotalText").GetComponent<Text>();
        DestroyedRobotsTotalNText = GameObject.Find("DestroyedRobotsTotalNText").GetComponent<Text>();
        
        
        PlayerDeathTotalText = GameObject.Find("PlayerDeathTotalText").GetComponent<Text>();
        PlayerDeathTotalNText = GameObject.Find("PlayerDeathTotalNText").GetComponent<Text>();
        
        
        GraphWaveText = GameObject.Find("GraphWaveText").GetComponent<Text>();
        GraphDeathText = GameObject.Find("GraphDeathText").GetComponent<Text>();
        GraphPlayerDeathText = GameObject.Find("GraphPlayerDeathText").GetComponent<Text>();
        
        DestroyedRobotsText = GameObject.Find("DestroyedRobotsText").GetComponent<Text>();
        
        // The index in each object name matches the index of the global kill counter written to it
        // in Set_language.
        Enemy0KillCountTotalNText = GameObject.Find("Enemy0KillCountTotalNText").GetComponent<Text>();
        Enemy1KillCountTotalNText = GameObject.Find("Enemy1KillCountTotalNText").GetComponent<Text>();
        Enemy2KillCountTotalNText = GameObject.Find("Enemy2KillCountTotalNText").GetComponent<Text>();
        Enemy3KillCountTotalNText = GameObject.Find("Enemy3KillCountTotalNText").GetComponent<Text>();
        Enemy4KillCountTotalNText = GameObject.Find("Enemy4KillCountTotalNText").GetComponent<Text>();
        Enemy5KillCountTotalNText = GameObject.Find("Enemy5KillCountTotalNText").GetComponent<Text>();
        Enemy6KillCountTotalNText = GameObject.Find("Enemy6KillCountTotalNText").GetComponent<Text>();
        Enemy7KillCountTotalNText = GameObject.Find("Enemy7KillCountTotalNText").GetComponent<Text>();
        Enemy8KillCountTotalNText = GameObject.Find("Enemy8KillCountTotalNText").GetComponent<Text>();
        Enemy9KillCountTotalNText = GameObject.Find("Enemy9KillCountTotalNText").GetComponent<Text>();
        Enemy10KillCountTotalNText = GameObject.Find("Enemy10KillCountTotalNText").GetComponent<Text>();
        Enemy11KillCountTotalNText = GameObject.Find("Enemy11KillCountTotalNText").GetComponent<Text>();
        FinalBossKillCountTotalNText = GameObject.Find("FinalBossKillCountTotalNText").GetComponent<Text>();
        PillarBossKillCountTotalNText = GameObject.Find("PillarBossKillCountTotalNText").GetComponent<Text>();

        JumpCountsText = GameObject.Find("JumpCountsText").GetComponent<Text>();
        JumpCountsNText = GameObject.Find("JumpCountsNText").GetComponent<Text>();
        
        LavaBathingCountsText = GameObject.Find("LavaBathingCountsText").GetComponent<Text>();
        LavaBathingCountsNText = GameObject.Find("LavaBathingCountsNText").GetComponent<Text>();
        
        
        Weapon1ShotsCountsNText = GameObject.Find("Weapon1ShotsCountsNText").GetComponent<Text>();
        Weapon2ShotsCountsNText = GameObject.Find("Weapon2ShotsCountsNText").GetComponent<Text>();
        Weapon3ShotsCountsNText = GameObject.Find("Weapon3ShotsCountsNText").GetComponent<Text>();
        Weapon4ShotsCountsNText = GameObject.Find("Weapon4ShotsCountsNText").GetComponent<Text>();
        Weapon5ShotsCountsNText = GameObject.Find("Weapon5ShotsCountsNText").GetComponent<Text>();
        Weapon6ShotsCountsNText = GameObject.Find("Weapon6ShotsCountsNText").GetComponent<Text>();
        Weapon7ShotsCountsNText = GameObject.Find("Weapon7ShotsCountsNText").GetComponent<Text>();
        Weapon8ShotsCountsNText = GameObject.Find("Weapon8ShotsCountsNText").GetComponent<Text>();
        Weapon9ShotsCountsNText = GameObject.Find("Weapon9ShotsCountsNText").GetComponent<Text>();
        Weapon10ShotsCountsNText = GameObject.Find("Weapon10ShotsCountsNText").GetComponent<Text>();
        
        
        ShotsCountsText = GameObject.Find("ShotsCountsText").GetComponent<Text>();
        
        DestroyedBoxesText = GameObject.Find("DestroyedBoxesText").GetComponent<Text>();
        DestroyedBoxesNText = GameObject.Find("DestroyedBoxesNText").GetComponent<Text>();

        
        PlayerBonusesCollectedCounts = GameObject.Find("PlayerBonusesCollectedCounts").GetComponent<Text>();
        PlayerBonusesCollectedNCounts = GameObject.Find("PlayerBonusesCollectedNCounts").GetComponent<Text>();


            
            
        // These are found before StatTextParent is disabled below. If they sit under that parent,
        // moving these lookups after the SetActive(false) call would make Find return null and
        // throw.
        StatRoomExitText = GameObject.Find("StatRoomExitText").GetComponent<Text>();
        StatRoomText = GameObject.Find("StatRoomText").GetComponent<Text>();
        
        // Looked up as a GameObject, not a component, then hidden at once so the stats stay
        // invisible until wave 31. The deactivation must come after every Find of an object placed
        // under it.
        StatTextParent = GameObject.Find("StatTextParent");
        StatTextParent.SetActive(false);
        
       
    }

    /// <summary>
    /// Runs the throttled text refresh and the unthrottled graph rescale, then checks the wave
    /// number. Bar heights therefore follow global within a frame, while the numbers can lag by
    /// about a second.
    /// </summary>
    private void Update()
    {
            TextUpdate();

            GraphUpdate();

            // Exact equality: the panel opens only on a frame where WaveNumber is 31, not for any
            // larger value that was never 31 during a frame.
            if (global.WaveNumber == 31)
            {
                // The flag keeps SetActive(true) from running on every frame that the wave number
                // stays at 31.
                if (!OneShotActivateStatTextParent)
                {
                    StatTextParent.SetActive(true);
                    OneShotActivateStatTextParent = true;
                }
            }


    }


    /// <summary>
    /// Copies the thirty per-wave death counts from global, caps each at 30 and uses it as the Y
    /// scale of the matching column. For example, PlayerDeathWave4 = 12 gives column 4 a scale of
    /// (1, 12, 1), and PlayerDeathWave9 = 45 is capped to 30. A count of 0 gives a Y scale of 0,
    /// which collapses that bar. Only the upper bound is enforced, so a negative count passes
    /// through and would flip the bar.
    /// </summary>
    private void GraphUpdate()
    {

        // Reading into the Temp fields first means the cap below never writes back to global.
        TempPlayerDeathWave1 = global.PlayerDeathWave1;
        TempPlayerDeathWave2 = global.PlayerDeathWave2;
        TempPlayerDeathWave3 = global.PlayerDeathWave3;
        TempPlayerDeathWave4 = global.PlayerDeathWave4;
        TempPlayerDeathWave5 = global.PlayerDeathWave5;
        TempPlayerDeathWave6 = global.PlayerDeathWave6;
        TempPlayerDeathWave7 = global.PlayerDeathWave7;
        TempPlayerDeathWave8 = global.PlayerDeathWave8;
        TempPlayerDeathWave9 = global.PlayerDeathWave9;
        TempPlayerDeathWave10 = global.PlayerDeathWave10;
        TempPlayerDeathWave11 = global.PlayerDeathWave11;
        TempPlayerDeathWave12 = global.PlayerDeathWave12;
        TempPlayerDeathWave13 = global.PlayerDeathWave13;
        TempPlayerDeathWave14 = global.PlayerDeathWave14;
        TempPlayerDeathWave15 = global.PlayerDeathWave15;
        TempPlayerDeathWave16 = global.PlayerDeathWave16;
        TempPlayerDeathWave17 = global.PlayerDeathWave17;
        TempPlayerDeathWave18 = global.PlayerDeathWave18; 
        TempPlayerDeathWave19 = global.PlayerDeathWave19;
        TempPlayerDeathWave20 = global.PlayerDeathWave20;
        TempPlayerDeathWave21 = global.PlayerDeathWave21;
        TempPlayerDeathWave22 = global.PlayerDeathWave22;
        TempPlayerDeathWave23 = global.PlayerDeathWave23;
        TempPlayerDeathWave24 = global.PlayerDeathWave24;
        TempPlayerDeathWave25 = global.PlayerDeathWave25;
        TempPlayerDeathWave26 = global.PlayerDeathWave26;
        TempPlayerDeathWave27 = global.PlayerDeathWave27;
        TempPlayerDeathWave28 = global.PlayerDeathWave28;
        TempPlayerDeathWave29 = global.PlayerDeathWave29;
        TempPlayerDeathWave30 = global.PlayerDeathWave30;

        // Caps each height at 30; values of 30 and below, including zero and negatives, are left
        // as they are.
        if (TempPlayerDeathWave1 > 30)
        {
            TempPlayerDeathWave1 = 30;
        }
        if (TempPlayerDeathWave2 > 30)
        {
            TempPlayerDeathWave2 = 30;
        }
        if (TempPlayerDeathWave3 > 30)
        {
            TempPlayerDeathWave3 = 30;
        }
        if (TempPlayerDeathWave4 > 30)
        {
            TempPlayerDeathWave4 = 30;
        }
        if (TempPlayerDeathWave5 > 30)
        {
            TempPlayerDeathWave5 = 30;
        }
        if (TempPlayerDeathWave6 > 30)
        {
            TempPlayerDeathWave6 = 30;
        }
        if (TempPlayerDeathWave7 > 30)
        {
            TempPlayerDeathWave7 = 30;
        }
        if (TempPlayerDeathWave8 > 30)
        {
            TempPlayerDeathWave8 = 30;
        }
        if (TempPlayerDeathWave9 > 30)
        {
            TempPlayerDeathWave9 = 30;
        }
        if (TempPlayerDeathWave10 > 30)
        {
            TempPlayerDeathWave10 = 30;
        }
        if (TempPlayerDeathWave11 > 30)
        {
            TempPlayerDeathWave11 = 30;
        }
        if (TempPlayerDeathWave12 > 30)
        {
            TempPlayerDeathWave12 = 30;
        }
        if (TempPlayerDeathWave13 > 30)
        {
            TempPlayerDeathWave13 = 30;
        }
        if (TempPlayerDeathWave14 > 30)
        {
            TempPlayerDeathWave14 = 30;
        }
        if (TempPlayerDeathWave15 > 30)
        {
            TempPlayerDeathWave15 = 30;
        }
        if (TempPlayerDeathWave16 > 30)
        {
            TempPlayerDeathWave16 = 30;
        }
        if (TempPlayerDeathWave17 > 30)
        {
            TempPlayerDeathWave17 = 30;
        }
        if (TempPlayerDeathWave18 > 30)
        {
            TempPlayerDeathWave18 = 30;
        }
        if (TempPlayerDeathWave19 > 30)
        {
            TempPlayerDeathWave19 = 30;
        }
        if (TempPlayerDeathWave20 > 30)
        {
            TempPlayerDeathWave20 = 30;
        }
        if (TempPlayerDeathWave21 > 30)
        {
            TempPlayerDeathWave21 = 30;
        }
        if (TempPlayerDeathWave22 > 30)
        {
            TempPlayerDeathWave22 = 30;
        }
        if (TempPlayerDeathWave23 > 30)
        {
            TempPlayerDeathWave23 = 30;
        }
        if (TempPlayerDeathWave24 > 30)
        {
            TempPlayerDeathWave24 = 30;
        }
        if (TempPlayerDeathWave25 > 30)
        {
            TempPlayerDeathWave25 = 30;
        }
        if (TempPlayerDeathWave26 > 30)
        {
            TempPlayerDeathWave26 = 30;
        }
        if (TempPlayerDeathWave27 > 30)
        {
            TempPlayerDeathWave27 = 30;
        }
        if (TempPlayerDeathWave28 > 30)
        {
            TempPlayerDeathWave28 = 30;
        }
        if (TempPlayerDeathWave29 > 30)
        {
            TempPlayerDeathWave29 = 30;
        }
        if (TempPlayerDeathWave30 > 30)
        {
            TempPlayerDeathWave30 = 30;
        }

        // The int converts implicitly to float for Vector3, and X and Z stay at 1 so only the
        // height changes. The scale is assigned every frame even when unchanged, which keeps the
        // bars in step with global without any change tracking.
        PlayerDeathColumn1.transform.localScale = new Vector3(1f, TempPlayerDeathWave1, 1f);
        PlayerDeathColumn2.transform.localScale = new Vector3(1f, TempPlayerDeathWave2, 1f);
        PlayerDeathColumn3.transform.localScale = new Vector3(1f, TempPlayerDeathWave3, 1f);
        PlayerDeathColumn4.transform.localScale = new Vector3(1f, TempPlayerDeathWave4, 1f);
        PlayerDeathColumn5.transform.localScale = new Vector3(1f, TempPlayerDeathWave5, 1f);
        PlayerDeathColumn6.transform.localScale = new Vector3(1f, TempPlayerDeathWave6, 1f);
        PlayerDeathColumn7.transform.localScale = new Vector3(1f, TempPlayerDeathWave7, 1f);
        PlayerDeathColumn8.transform.localScale = new Vector3(1f, TempPlayerDeathWave8, 1f);
        PlayerDeathColumn9.transform.localScale = new Vector3(1f, TempPlayerDeathWave9, 1f);
        PlayerDeathColumn10.transform.localScale = new Vector3(1f, TempPlayerDeathWave10, 1f);
        PlayerDeathColumn11.transform.localScale = new Vector3(1f, TempPlayerDeathWave11, 1f);
        PlayerDeathColumn12.transform.localScale = new Vector3(1f, TempPlayerDeathWave12, 1f);
        PlayerDeathColumn13.transform.localScale = new Vector3(1f, TempPlayerDeathWave13, 1f);
        PlayerDeathColumn14.transform.localScale = new Vector3(1f, TempPlayerDeathWave14, 1f);
        PlayerDeathColumn15.transform.localScale = new Vector3(1f, TempPlayerDeathWave15, 1f);
        PlayerDeathColumn16.transform.localScale = new Vector3(1f, TempPlayerDeathWave16, 1f);
        PlayerDeathColumn17.transform.localScale = new Vector3(1f, TempPlayerDeathWave17, 1f);
        PlayerDeathColumn18.transform.localScale = new Vector3(1f, TempPlayerDeathWave18, 1f);
        PlayerDeathColumn19.transform.localScale = new Vector3(1f, TempPlayerDeathWave19, 1f);
        PlayerDeathColumn20.transform.localScale = new Vector3(1f, TempPlayerDeathWave20, 1f);
        PlayerDeathColumn21.transform.localScale = new Vector3(1f, TempPlayerDeathWave21, 1f);
        PlayerDeathColumn22.transform.localScale = new Vector3(1f, TempPlayerDeathWave22, 1f);
        PlayerDeathColumn23.transform.localScale = new Vector3(1f, TempPlayerDeathWave23, 1f);
        PlayerDeathColumn24.transform.localScale = new Vector3(1f, TempPlayerDeathWave24, 1f);
        PlayerDeathColumn25.transform.localScale = new Vector3(1f, TempPlayerDeathWave25, 1f);
        PlayerDeathColumn26.transform.localScale = new Vector3(1f, TempPlayerDeathWave26, 1f);
        PlayerDeathColumn27.transform.localScale = new Vector3(1f, TempPlayerDeathWave27, 1f);
        PlayerDeathColumn28.transform.localScale = new Vector3(1f, TempPlayerDeathWave28, 1f);
        PlayerDeathColumn29.transform.localScale = new Vector3(1f, TempPlayerDeathWave29, 1f);
        PlayerDeathColumn30.transform.localScale = new Vector3(1f, TempPlayerDeathWave30, 1f);
    }

    
    

        /// <summary>
        /// Throttles Set_language with the UpdateRate countdown and toggles ErrorArenaText1. While
        /// UpdateRate is 0 or more it only subtracts the frame time. The first frame where it is
        /// below zero resets it and does the work, so at a steady 60 fps a refresh runs about every
        /// 61 frames. A long frame still causes only one refresh, because the reset discards the
        /// overshoot rather than carrying it over.
        /// </summary>
        private void TextUpdate()
        {



            if (UpdateRate >= 0)
            {
                UpdateRate -= Time.deltaTime;

            }
            else
            {
                // Reset to a fixed 1 rather than added to, so the inspector value has no effect
                // after the first refresh.
                UpdateRate = 1;

                
                    


                // Labels and counters are rewritten before the error text's visibility is decided,
                // so both reflect global in the same frame.
                Set_language();


                // ErrorArenaText1 follows global.GobletInLava only at refresh time, so it can
                // appear or hide up to about a second late. The enabled checks skip assigning a
                // value the component already has.
                if (global.GobletInLava)
                {
                    if (ErrorArenaText1.enabled == false)
                    {
                        ErrorArenaText1.enabled = true;
                    }


                }
                else
                {
                    if (ErrorArenaText1.enabled == true)
                    {
                        ErrorArenaText1.enabled = false;
                    }

                }

            }
        }

    

 

    /// <summary>
    /// Rewrites every label from LANG and every counter from global, so a language switch or
    /// counter change shows up at the next refresh without other code calling in. Labels are
    /// upper-cased with string.ToUpper, which follows the current culture's casing rules. Counters
    /// become text by concatenation with an empty string, which uses the value's ToString.
    /// </summary>
    private void Set_language()
    {
        
      
        ComboRewardsArenaText.text = LANG.STR80.ToUpper();
        InsertCoinArenaText.text = LANG.STR81.ToUpper();
        Ammo1ArenaText.text = LANG.STR82.ToUpper();
        Ammo2ArenaText.text = LANG.STR82.ToUpper();
        Ammo3ArenaText.text = LANG.STR82.ToUpper();
        BonusesArenaText.text = LANG.STR83.ToUpper();
        ExitArenaText.text = LANG.STR84.ToUpper();
        WaveArenaText.text = LANG.STR77.ToUpper();
        EnemyCountArenaText.text = LANG.STR85.ToUpper();
        // One localized string repeated many times, with a single space between copies and none
        // after the last. The Text component's own wrapping and overflow settings decide how much
        // of it shows, and the string is rebuilt on every refresh.
        ErrorArenaText1.text =
            LANG.STR107 + " " + LANG.STR107 + " " + LANG.STR107 + " " + LANG.STR107 + " " + LANG.STR107 + " " +
            LANG.STR107 + " " + LANG.STR107 + " " + LANG.STR107 + " " + LANG.STR107 + " " + LANG.STR107 + " " +
            LANG.STR107 + " " + LANG.STR107 + " " + LANG.STR107 + " " + LANG.STR107 + " " + LANG.STR107 + " " +
            LANG.STR107 + " " + LANG.STR107 + " " + LANG.STR107 + " " + LANG.STR107 + " " + LANG.STR107 + " " +
            LANG.STR107 + " " + LANG.STR107 + " " + LANG.STR107 + " " + LANG.STR107 + " " + LANG.STR107 + " " +
            LANG.STR107 + " " + LANG.STR107 + " " + LANG.STR107 + " " + LANG.STR107 + " " + LANG.STR107 + " " + LANG.STR107 +
            " " + LANG.STR107 + " " + LANG.STR107 + " " + LANG.STR107 + " " + LANG.STR107 + " " + LANG.STR107 + " " +
            LANG.STR107 + " " + LANG.STR107 + " " + LANG.STR107 + " " + LANG.STR107 + " " + LANG.STR107 + " " +
            LANG.STR107 + " " + LANG.STR107 + " " + LANG.STR107 + " " + LANG.STR107 + " " + LANG.STR107 + " " +
            LANG.STR107 + " " + LANG.STR107 + " " + LANG.STR107 + " " + LANG.STR107 + " " + LANG.STR107 + " " +
            LANG.STR107 + " " + LANG.STR107 + " " + LANG.STR107 + " " + LANG.STR107 + " " + LANG.STR107;
        
        // Only an exactly empty string selects the LANG.STR132 fallback; any other value,
        // including whitespace, is shown as it is.
        if (global.SteamPlayerName == "")
        {
            PlayerNameText.text = LANG.STR132;
        }
        else
        {
            PlayerNameText.text = global.SteamPlayerName;
        }
        
        WinnerText.text = LANG.STR115.ToUpper();

       
        TotalCoinsCollectedText.text = LANG.STR117.ToUpper();
        // Each N text is the counter's ToString result; this class adds no padding, separators or
        // formatting.
        TotalCoinsCollectedNText.text = ""+global.CollectedCoins;
        
        DestroyedRobotsTotalText.text = LANG.STR118.ToUpper();
        DestroyedRobotsTotalNText.text = ""+global.TotalKillCount;
        
        PlayerDeathTotalText.text = LANG.STR118.ToUpper();
        PlayerDeathTotalNText.text = ""+global.PlayerDeathTotalCount;
        
        
        GraphWaveText.text = LANG.STR119.ToUpper();
        GraphDeathText.text = LANG.STR120.ToUpper();
        GraphPlayerDeathText.text = LANG.STR121.ToUpper();
        
        
        DestroyedRobotsText.text = LANG.STR122.ToUpper();
        
        // Enemy0KillCount to Enemy11KillCount go to the texts with the same index, followed by the
        // two boss counters.
        Enemy0KillCountTotalNText.text = ""+global.Enemy0KillCount;
        Enemy1KillCountTotalNText.text = ""+global.Enemy1KillCount;
        Enemy2KillCountTotalNText.text = ""+global.Enemy2KillCount;
        Enemy3KillCountTotalNText.text = ""+global.Enemy3KillCount;
        Enemy4KillCountTotalNText.text = ""+global.Enemy4KillCount;
        Enemy5KillCountTotalNText.text = ""+global.Enemy5KillCount;
        Enemy6KillCountTotalNText.text = ""+global.Enemy6KillCount;
        Enemy7KillCountTotalNText.text = ""+global.Enemy7KillCount;
        Enemy8KillCountTotalNText.text = ""+global.Enemy8KillCount;
        Enemy9KillCountTotalNText.text = ""+global.Enemy9KillCount;
        Enemy10KillCountTotalNText.text = ""+global.Enemy10KillCount;
        Enemy11KillCountTotalNText.text = ""+global.Enemy11KillCount;
        FinalBossKillCountTotalNText.text = ""+global.FinalBossKillCount;
        PillarBossKillCountTotalNText.text = ""+global.PillarBossKillCount;
        
        
        JumpCountsText.text = LANG.STR123.ToUpper();
        JumpCountsNText.text = ""+global.PlayerJumpCounts;
        
        
        LavaBathingCountsText.text = LANG.STR124.ToUpper();
        LavaBathingCountsNText.text = ""+global.PlayerLavaBathingCounts;
        
        
        // The Weapon N text shows global.WeaponNShotsCounts for each N from 1 to 10.
        Weapon1ShotsCountsNText.text = ""+global.Weapon1ShotsCounts;
        Weapon2ShotsCountsNText.text = ""+global.Weapon2ShotsCounts;
        Weapon3ShotsCountsNText.text = ""+global.Weapon3ShotsCounts;
        Weapon4ShotsCountsNText.text = ""+global.Weapon4ShotsCounts;
        Weapon5ShotsCountsNText.text = ""+global.Weapon5ShotsCounts;
        Weapon6ShotsCountsNText.text = ""+global.Weapon6ShotsCounts;
        Weapon7ShotsCountsNText.text = ""+global.Weapon7ShotsCounts;
        Weapon8ShotsCountsNText.text = ""+global.Weapon8ShotsCounts;
        Weapon9ShotsCountsNText.text = ""+global.Weapon9ShotsCounts;
        Weapon10ShotsCountsNText.text = ""+global.Weapon10ShotsCounts;
        
        
        ShotsCountsText.text = LANG.STR125.ToUpper();
        
        DestroyedBoxesText.text = LANG.STR126.ToUpper();
        DestroyedBoxesNText.text = ""+global.PlayerDestroyedBoxesCounts;
        
        
        // The label and count field names differ only by the N before Counts, so keep this pairing
        // when renaming either one.
        PlayerBonusesCollectedCounts.text = LANG.STR127.ToUpper();
        PlayerBonusesCollectedNCounts.text = ""+global.PlayerBonusesCollectedCounts;
        
        // The stat room texts are refreshed even while StatTextParent is inactive, so they already
        // hold current values when the panel opens at wave 31.
        StatRoomText.text = LANG.STR133.ToUpper();
        StatRoomExitText.text = LANG.STR134.ToUpper();
    }
}
