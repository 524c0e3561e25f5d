/*
 * Stores the arena statistics and the figurine flags on disk, and handles small menu chores:
 * starting the game, save and load requests raised by flags, the testers' message and key polling.
 * Statistics go through one ordered sequence, StatValues, whose effect depends on which static
 * stream is open. With the writer open it writes each header and value as a line. With the reader
 * open it skips the headers and parses the values into @global. With neither open it sets every
 * value to zero.
 */
using UnityEngine;
using System.IO;

public partial class Menu : MonoBehaviour
{
	//<----------------------------------------------->
	// статистика для комнаты статистики (CanvasArena): saves/stat.txt, по значению в строке
	static StreamWriter statSw;
	/// <summary>
	/// Only one of these is set at a time, and only while SaveStat or LoadStat runs StatValues;
	/// both are null otherwise, which is what puts StatValues in reset mode.
	/// </summary>
	static StreamReader statSr;

	/// <summary>
	/// When reading, the header line is consumed and dropped without being compared, so it only
	/// keeps the reader aligned with the values that follow.
	/// </summary>
	static void StatLine(string header) {
		if (statSw != null) statSw.WriteLine(header);
		else if (statSr != null) statSr.ReadLine();
	}
	/// <summary>
	/// When reading, a line that is not an integer makes int.Parse throw, and so does a missing
	/// line at the end of a short file, since ReadLine then returns null.
	/// </summary>
	static void StatValue(ref int v) {
		if (statSw != null) statSw.WriteLine(v);
		else if (statSr != null) v = int.Parse(statSr.ReadLine());
		else v = 0;
	}
	// один порядок строк для записи, чтения и сброса
	static void StatValues() {
		// The file is 65 lines: a header, 30 per-wave deaths and their total, a header, total
		// kills, 12 enemy and 2 boss kills, a header, 4 player counters, a header, 10 weapon shot
		// counts and a closing line; inserting a value shifts every later line, so an older file
		// is then read one line off.
		StatLine("======= player deaths ======");
		StatValue(ref @global.PlayerDeathWave1); StatValue(ref @global.PlayerDeathWave2); StatValue(ref @global.PlayerDeathWave3);
		StatValue(ref @global.PlayerDeathWave4); StatValue(ref @global.PlayerDeathWave5); StatValue(ref @global.PlayerDeathWave6);
		StatValue(ref @global.PlayerDeathWave7); StatValue(ref @global.PlayerDeathWave8); StatValue(ref @global.PlayerDeathWave9);
		StatValue(ref @global.PlayerDeathWave10); StatValue(ref @global.PlayerDeathWave11); StatValue(ref @global.PlayerDeathWave12);
		StatValue(ref @global.PlayerDeathWave13); StatValue(ref @global.PlayerDeathWave14); StatValue(ref @global.PlayerDeathWave15);
		StatValue(ref @global.PlayerDeathWave16); StatValue(ref @global.PlayerDeathWave17); StatValue(ref @global.PlayerDeathWave18);
		StatValue(ref @global.PlayerDeathWave19); StatValue(ref @global.PlayerDeathWave20); StatValue(ref @global.PlayerDeathWave21);
		StatValue(ref @global.PlayerDeathWave22); StatValue(ref @global.PlayerDeathWave23); StatValue(ref @global.PlayerDeathWave24);
		StatValue(ref @global.PlayerDeathWave25); StatValue(ref @global.PlayerDeathWave26); StatValue(ref @global.PlayerDeathWave27);
		StatValue(ref @global.PlayerDeathWave28); StatValue(ref @global.PlayerDeathWave29); StatValue(ref @global.PlayerDeathWave30);
		StatValue(ref @global.PlayerDeathTotalCount);
		StatLine("======= kills ======");
		StatValue(ref @global.TotalKillCount);
		StatValue(ref @global.Enemy0KillCount); StatValue(ref @global.Enemy1KillCount); StatValue(ref @global.Enemy2KillCount);
		StatValue(ref @global.Enemy3KillCount); StatValue(ref @global.Enemy4KillCount); StatValue(ref @global.Enemy5KillCount);
		StatValue(ref @global.Enemy6KillCount); StatValue(ref @global.Enemy7KillCount); StatValue(ref @global.Enemy8KillCount);
		StatValue(ref @global.Enemy9KillCount); StatValue(ref @global.Enemy10KillCount); StatValue(ref @global.Enemy11KillCount);
		StatValue(ref @global.FinalBossKillCount); StatValue(ref @global.PillarBossKillCount);
		StatLine("======= player ======");
		StatValue(ref @global.PlayerJumpCounts); StatValue(ref @global.PlayerLavaBathingCounts);
		StatValue(ref @global.PlayerDestroyedBoxesCounts); StatValue(ref @global.PlayerBonusesCollectedCounts);
		StatLine("======= shots ======");
		StatValue(ref @global.Weapon1ShotsCounts); StatValue(ref @global.Weapon2ShotsCounts); StatValue(ref @global.Weapon3ShotsCounts);
		StatValue(ref @global.Weapon4ShotsCounts); StatValue(ref @global.Weapon5ShotsCounts); StatValue(ref @global.Weapon6ShotsCounts);
		StatValue(ref @global.Weapon7ShotsCounts); StatValue(ref @global.Weapon8ShotsCounts); StatValue(ref @global.Weapon9ShotsCounts);
		StatValue(ref @global.Weapon10ShotsCounts);
		StatLine("=========================");
	}

	static void SaveStat() {
		// StreamWriter replaces any existing file, and the saves folder must already exist.
		statSw = new StreamWriter(Application.persistentDataPath + "/saves/stat.txt");
		StatValues();
		statSw.Close();
		// Clearing the writer lets a later StatValues call zero the values instead of writing to a
		// closed stream.
		statSw = null;
	}

	static void LoadStat() {
		statSr = new StreamReader(Application.persistentDataPath + "/saves/stat.txt");
		// The finally clears the reader even when parsing throws, so the next StatValues call
		// still runs in reset mode.
		try { StatValues(); }
		finally { statSr.Close(); statSr = null; }
	}

	//здесь происходит проверка на наличие файла статистики
	void StatFileRequest() {
		// A missing file is created from whatever @global holds at that moment; an existing file
		// is left as it is.
		if (!File.Exists(Application.persistentDataPath + "/saves/stat.txt"))
			SaveStat();
	}

	void StatReset() {
		// With no stream open this zeroes every statistic, and only then is the zeroed set
		// written; the reverse order would save the old values.
		StatValues();
		SaveStat();
	}

	//<----------------------------------------------->
	//здесь происходит проверка на наличие файла фигурок
	void FigurinesFileRequest() {
		if (!File.Exists(Application.persistentDataPath + "/saves/figurines.txt"))
			SaveFigurines();
	}

	void FigurinesReset() {
		@global.Figurines0WasFound = @global.Figurines1WasFound = @global.Figurines2WasFound = @global.Figurines3WasFound =
		@global.Figurines4WasFound = @global.Figurines5WasFound = @global.Figurines6WasFound = @global.Figurines7WasFound =
		@global.Figurines8WasFound = @global.Figurines9WasFound = @global.Figurines10WasFound = @global.Figurines11WasFound =
		@global.Figurines12WasFound = @global.Figurines13WasFound = @global.Figurines14WasFound = @global.Figurines15WasFound = false;
		// Writes the cleared flags, then reads back the file just written.
		SaveFigurines();
		LoadFigurines();
	}

	//<----------------------------------------------->
	// кнопка ИГРАТЬ: игра начата, меню закрывается в игру
	public void PlayGame() {
		@global.GameStarted = true;
		BackToGame();
	}

	//<----------------------------------------------->
	// сохранение/загрузка по флагам (Timeline, CoinAcceptor, Barrel)
	void SetSaveLoad() {
		// Each flag is cleared before its action so a request runs once; if both are set, progress
		// is saved first and then loaded.
		if (@global.SetSave) {
			@global.SetSave = false;
			SaveProgress();
		}
		if (@global.SetLoad) {
			@global.SetLoad = false;
			LoadProgress();
		}
	}

	// сообщение для тестеров: в меню при DevMode, с именем игрока
	void MessageForTestersSetText() {
		// The name text is set even while both objects are hidden; an empty player name is
		// replaced by the localized string LANG.STR132.
		bool show = @global.Menu && @global.DevMode;
		MessageForTesters.SetActive(show);
		MessageForTestersName.SetActive(show);
		if (@global.SteamPlayerName == "")
			MessageForTestersNameText.text = LANG.STR132;
		else
			MessageForTestersNameText.text = @global.SteamPlayerName;
	}

	//<----------------------------------------------->
	void off_all_keys_toggle() {
		// Turns off all 21 key-binding toggles.
		KeyForward_toggle.isOn = false; KeyBack_toggle.isOn = false; KeyLeft_toggle.isOn = false; KeyRight_toggle.isOn = false;
		KeyJump_toggle.isOn = false; KeyDash_toggle.isOn = false; KeySlowMo_toggle.isOn = false; KeyFlashlight_toggle.isOn = false;
		KeyAction_toggle.isOn = false; KeyAttack1_toggle.isOn = false; KeyAttack2_toggle.isOn = false;
		KeyWeapon1_toggle.isOn = false; KeyWeapon2_toggle.isOn = false; KeyWeapon3_toggle.isOn = false; KeyWeapon4_toggle.isOn = false;
		KeyWeapon5_toggle.isOn = false; KeyWeapon6_toggle.isOn = false; KeyWeapon7_toggle.isOn = false; KeyWeapon8_toggle.isOn = false;
		KeyWeapon9_toggle.isOn = false; KeyWeapon10_toggle.isOn = false;
	}

	// имена клавиш Unity для переназначения (escape не входит: он закрывает окно)
	static readonly string[] KeyNames = {
		"a", "b", "c", "d", "e", "f", "g", "h", "i", "j", "k", "l", "m", "n", "o", "p", "q", "r", "s", "t", "u", "v", "w", "x", "y", "z",
		"1", "2", "3", "4", "5", "6", "7", "8", "9", "0",
		"space", "tab", "return", "backspace", "left shift", "right shift", "left ctrl", "right ctrl", "left alt", "right alt",
		"up", "down", "left", "right",
		"f1", "f2", "f3", "f4", "f5", "f6", "f7", "f8", "f9", "f10", "f11", "f12",
		"mouse 0", "mouse 1", "mouse 2", "mouse 3", "mouse 4", "mouse 5", "mouse 6"
	};

	// клавиша, нажатая в этом кадре, или ""
	string ReturnKey() {
		// Keys are tried in array order and the first one pressed this frame wins, so with a and
		// space pressed together the result is a; escape is never returned.
		foreach (string key in KeyNames)
			if (Input.GetKeyDown(key))
				return key;
		return "";
	}
}
