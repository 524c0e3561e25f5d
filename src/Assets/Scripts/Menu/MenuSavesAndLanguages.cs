/*
 * Saves and restores game progress as plain-text files under the persistent data path, and loads
 * the interface text for the chosen language. The figurine file and the progress file are each
 * written and read one line at a time in a fixed order, and values are matched only by their
 * position in the file, so every writer and its reader must keep the same line order.
 * SaveProgressFileRequest creates the saves folder and, on first run, writes an initial progress
 * file using the system language. Each language button sets @global.Language, calls load_language
 * to fill the LANG strings from a .lang file, calls Set_language, and then saves progress so the
 * choice is kept.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using System.IO;
using TMPro;
using UnityEngine.UI;

public partial class Menu : MonoBehaviour
{
	/// <summary>
	/// Writes one line for each figurine flag from 0 to 15 in index order: "Ok" when the flag is
	/// true, otherwise "Not found". The file is always sixteen lines long, and LoadFigurines reads
	/// it back in the same order. The StreamWriter replaces any existing file, and the saves folder
	/// must already exist (SaveProgressFileRequest creates it), otherwise the constructor throws.
	/// </summary>
	public static void SaveFigurines() { 
		// This is set before the file is opened, so it is already set even if the write then
		// throws. SaveProgress and ResetProgress set the same value.
		@global.GameSavedImageAlpha = 3.2f;
		StreamWriter sw = new StreamWriter(Application.persistentDataPath + "/saves/figurines.txt");
        if (@global.Figurines0WasFound == true) {
            sw.WriteLine("Ok");
		} else {
			sw.WriteLine("Not found");
		}
        if(@global.Figurines1WasFound == true) {
            sw.WriteLine("Ok");
		} else {
			sw.WriteLine("Not found");
		}
		if (@global.Figurines2WasFound == true) {
			sw.WriteLine("Ok");
		} else {
			sw.WriteLine("Not found");
		}
		if (@global.Figurines3WasFound == true) {
			sw.WriteLine("Ok");
		} else {
			sw.WriteLine("Not found");
		}
		if (@global.Figurines4WasFound == true) {
			sw.WriteLine("Ok");
		} else {
			sw.WriteLine("Not found");
		}
		if (@global.Figurines5WasFound == true) {
			sw.WriteLine("Ok");
		} else {
			sw.WriteLine("Not found");
		}
		if (@global.Figurines6WasFound == true) {
			sw.WriteLine("Ok");
		} else {
			sw.WriteLine("Not found");
		}
		if (@global.Figurines7WasFound == true) {
			sw.WriteLine("Ok");
		} else {
			sw.WriteLine("Not found");
		}
		if (@global.Figurines8WasFound == true) {
			sw.WriteLine("Ok");
		} else {
			sw.WriteLine("Not found");
		}
		if (@global.Figurines9WasFound == true) {
			sw.WriteLine("Ok");
		} else {
			sw.WriteLine("Not found");
		}
		//----------------
		if (@global.Figurines10WasFound == true) {
			sw.WriteLine("Ok");
		} else {
			sw.WriteLine("Not found");
		}
		if (@global.Figurines11WasFound == true) {
			sw.WriteLine("Ok");
		} else {
			sw.WriteLine("Not found");
		}
		if (@global.Figurines12WasFound == true) {
			sw.WriteLine("Ok");
		} else {
			sw.WriteLine("Not found");
		}
		if (@global.Figurines13WasFound == true) {
			sw.WriteLine("Ok");
		} else {
			sw.WriteLine("Not found");
		}
		if (@global.Figurines14WasFound == true) {
			sw.WriteLine("Ok");
		} else {
			sw.WriteLine("Not found");
		}
		if (@global.Figurines15WasFound == true) {
			sw.WriteLine("Ok");
		} else {
			sw.WriteLine("Not found");
		}
		//----------------


		sw.Flush ();
		sw.Close ();
		// This message is logged only after the writer has been flushed and closed without
		// throwing.
		Debug.Log ("Figurines has been saved."); 
	}



	/// <summary>
	/// Reads the sixteen flags in the order SaveFigurines writes them and counts the found ones
	/// into FigurinesCount, which ends between 0 and 16. Any line that is not exactly "Ok" clears
	/// its flag. This includes "Not found", text with extra spaces, and the null that ReadLine
	/// returns past the end of a short file. For example, a file holding only "Ok", "Not found",
	/// "Ok" sets flags 0 and 2, clears 1 and 3 to 15, and leaves the count at 2. There is no
	/// existence check here, so a missing file throws from the StreamReader constructor.
	/// </summary>
	public static void LoadFigurines() { 
		StreamReader sr = new StreamReader(Application.persistentDataPath + "/saves/figurines.txt");
		// The count is zeroed before tallying, so calling this more than once recounts from the
		// file instead of adding to an earlier total.
		@global.FigurinesCount = 0;
		if (sr.ReadLine () == "Ok") { 
			@global.Figurines0WasFound = true;
			@global.FigurinesCount = @global.FigurinesCount + 1;
		} else {
			@global.Figurines0WasFound = false; 
		}
		if (sr.ReadLine () == "Ok") { 
			@global.Figurines1WasFound = true;
			@global.FigurinesCount = @global.FigurinesCount + 1;
		} else { 
			@global.Figurines1WasFound = false; 
		}
		if (sr.ReadLine () == "Ok") { 
			@global.Figurines2WasFound = true;
			@global.FigurinesCount = @global.FigurinesCount + 1;
		} else {
			@global.Figurines2WasFound = false; 
		}
		if (sr.ReadLine () == "Ok") { 
			@global.Figurines3WasFound = true;
			@global.FigurinesCount = @global.FigurinesCount + 1;
		} else {
			@global.Figurines3WasFound = false; 
		}
		if (sr.ReadLine () == "Ok") { 
			@global.Figurines4WasFound = true;
			@global.FigurinesCount = @global.FigurinesCount + 1;
		} else {
			@global.Figurines4WasFound = false; 
		}
		if (sr.ReadLine () == "Ok") { 
			@global.Figurines5WasFound = true;
			@global.FigurinesCount = @global.FigurinesCount + 1;
		} else {
			@global.Figurines5WasFound = false; 
		}
		if (sr.ReadLine () == "Ok") { 
			@global.Figurines6WasFound = true;
			@global.FigurinesCount = @global.FigurinesCount + 1;
		} else {
			@global.Figurines6WasFound = false; 
		}
		if (sr.ReadLine () == "Ok") { 
			@global.Figurines7WasFound = true;
			@global.FigurinesCount = @global.FigurinesCount + 1;
		} else {
			@global.Figurines7WasFound = false; 
		}

		if (sr.ReadLine () == "Ok") { 
			@global.Figurines8WasFound = true;
			@global.FigurinesCount = @global.FigurinesCount + 1;
		} else {
			@global.Figurines8WasFound = false; 
		}
		if (sr.ReadLine () == "Ok") { 
			@global.Figurines9WasFound = true;
			@global.FigurinesCount = @global.FigurinesCount + 1;
		} else {
			@global.Figurines9WasFound = false; 
		}
		//--------------
		if (sr.ReadLine () == "Ok") { 
			@global.Figurines10WasFound = true;
			@global.FigurinesCount = @global.FigurinesCount + 1;
		} else {
			@global.Figurines10WasFound = false; 
		}
		if (sr.ReadLine () == "Ok") { 
			@global.Figurines11WasFound = true;
			@global.FigurinesCount = @global.FigurinesCount + 1;
		} else {
			@global.Figurines11WasFound = false; 
		}
		if (sr.ReadLine () == "Ok") { 
			@global.Figurines12WasFound = true;
			@global.FigurinesCount = @global.FigurinesCount + 1;
		} else {
			@global.Figurines12WasFound = false; 
		}
		if (sr.ReadLine () == "Ok") { 
			@global.Figurines13WasFound = true;
			@global.FigurinesCount = @global.FigurinesCount + 1;
		} else {
			@global.Figurines13WasFound = false; 
		}
		if (sr.ReadLine () == "Ok") { 
			@global.Figurines14WasFound = true;
			@global.FigurinesCount = @global.FigurinesCount + 1;
		} else {
			@global.Figurines14WasFound = false; 
		}
		if (sr.ReadLine () == "Ok") { 
			@global.Figurines15WasFound = true;
			@global.FigurinesCount = @global.FigurinesCount + 1;
		} else {
			@global.Figurines15WasFound = false; 
		}
		//--------------

		print ("global.FigurinesCount " + @global.FigurinesCount);

		// Closes the reader once all sixteen lines have been consumed.
		sr.Close (); }
	


	//<----------------------------------------------->
	//здесь происходит проверка на наличие файла сейва
	void SaveProgressFileRequest(){
		// CreateDirectory does nothing if the folder already exists, so this runs safely on every
		// call and guarantees the folder for the writers that follow.
		Directory.CreateDirectory(Application.persistentDataPath + "/saves");
		// Only save.txt is checked and created here; figurines.txt is not written by this method.
		if(!File.Exists(Application.persistentDataPath + "/saves/save.txt"))
		{
			Debug.Log("Missing Save file.");
			// On first run the language comes from the system language enum name, for example
			// "Russian" or "German". LoadProgress later turns any name outside its supported list
			// into "English".
			@global.Language = Application.systemLanguage.ToString ();
			SaveProgress ();
			Debug.Log("SaveProgress file created.");
		}
	}
	//<----------------------------------------------->
	public void ResetProgress()
	{
		// Puts the progress state back to its starting values and then saves, so the file on disk
		// matches the reset state.
		StatReset ();
		FigurinesReset ();
		@global.BlackPanelFadeAlpha = 3f;
		@global.GameSavedImageAlpha = 3.2f;
		@global.DestroyedPuzzleBoxes = 0;
		@global.CollectedCoins = 0;
		@global.Coins = 0;
		@global.Wave10Visited = false;
		@global.Wave20Visited = false;
		@global.Wave30Visited = false;
		@global.Wave31Visited = false;

		@global.GameStarted = false;

		// The language is not kept across a reset; it goes back to the system language, just as on
		// first run.
		@global.Language = Application.systemLanguage.ToString ();

		// Saving last writes every value set above, including the refreshed language, into
		// save.txt.
		SaveProgress ();
		print ("Progress has been reset");
		
	}
	//<----------------------------------------------->
	public static void SaveProgress () {
		@global.GameSavedImageAlpha = 3.2f;
		// This replaces the whole file and needs the saves folder to exist already.
		StreamWriter sw = new StreamWriter(Application.persistentDataPath + "/saves/save.txt");
        sw.WriteLine("======= box & coins ======");
        // The integers are written as their text form, one per line, which int.Parse in
        // LoadProgress turns back into numbers.
        sw.WriteLine(@global.DestroyedPuzzleBoxes);
		sw.WriteLine(@global.CollectedCoins);
		sw.WriteLine(@global.Coins);
        sw.WriteLine("======= checkpoints ======");
        // Each checkpoint becomes "1" or "0". LoadProgress treats only an exact "1" as visited.
        if(@global.Wave10Visited == true){
			sw.WriteLine("1");
		}else{
			sw.WriteLine("0");
		}

		if(@global.Wave20Visited == true){
			sw.WriteLine("1");
		}else{
			sw.WriteLine("0");
		}

		if(@global.Wave30Visited == true){
			sw.WriteLine("1");
		}else{
			sw.WriteLine("0");
		}
		
		if(@global.Wave31Visited == true){
			sw.WriteLine("1");
		}else{
			sw.WriteLine("0");
		}
		sw.WriteLine("======= language ========");
		// The language is written as plain text; LoadProgress checks it against its supported list
		// when reading it back.
		sw.WriteLine(@global.Language);

		sw.WriteLine("=========================");

		sw.Flush();
		sw.Close();
		print ("Progress saved");
	}
	//<----------------------------------------------->
	static void LoadProgress () {
		print ("global.Language = " + @global.Language);
		using StreamReader sr = new StreamReader(Application.persistentDataPath + "/saves/save.txt");
		sr.ReadLine();
		@global.DestroyedPuzzleBoxes = int.Parse(sr.ReadLine());
		@global.CollectedCoins = int.Parse(sr.ReadLine());
		@global.Coins = int.Parse(sr.ReadLine());
		sr.ReadLine();
		// Only the exact text "1" sets a checkpoint; "0", anything else or a missing line clears
		// it.
		if(sr.ReadLine() == "1"){
			@global.Wave10Visited = true;
		} else {
			@global.Wave10Visited = false;
		}
		if(sr.ReadLine() == "1"){
			@global.Wave20Visited = true;
		} else {
			@global.Wave20Visited = false;
		}
		if(sr.ReadLine() == "1"){
			@global.Wave30Visited = true;
		} else {
			@global.Wave30Visited = false;
		}
		if(sr.ReadLine() == "1"){
			@global.Wave31Visited = true;
		} else {
			@global.Wave31Visited = false;
		}
		
		sr.ReadLine();
		// If the file ends before this line, ReadLine returns null, and the check below then
		// replaces it with "English".
		@global.Language = sr.ReadLine();
		
		// Ten names other than English are kept as they are, and every other value is stored as
		// "English". For example, "German" saved on first run from the system language is loaded
		// as "English", while "ChineseTraditional" is kept.
		if (
			@global.Language != "Russian" 
			&& @global.Language != "Spanish" 
			&& @global.Language != "Turkish" 
			&& @global.Language != "French" 
			&& @global.Language != "Italian" 
			&& @global.Language != "Belarusian" 
			&& @global.Language != "ChineseSimplified" 
			&& @global.Language != "ChineseTraditional" 
			&& @global.Language != "Polish" 
			&& @global.Language != "Ukrainian"
		)
		{
			@global.Language = "English";
		}
		sr.Close();
		print ("Progress loaded");
		print ("global.Languagex = " + @global.Language);
	}

	void load_language()
	{
		// Any name not listed below, for example "Arabic", falls back to the English file.
		lang_name = "English";

		if(@global.Language == "German") { lang_name = "German"; }
    	if(@global.Language == "Danish") { lang_name = "Danish"; }
		if(@global.Language == "Dutch") { lang_name = "Dutch"; }
		if(@global.Language == "Finnish") { lang_name = "Finnish"; }
		if(@global.Language == "Italian") { lang_name = "Italian"; }
		if(@global.Language == "Japanese") { lang_name = "Japanese"; }
        if(@global.Language == "English") { lang_name = "English"; }
        if(@global.Language == "Norwegian") { lang_name = "Norwegian"; }
        if(@global.Language == "Polish") { lang_name = "Polish"; }
        if(@global.Language == "Portuguese") { lang_name = "Portuguese"; }
        if(@global.Language == "Ukrainian") { lang_name = "Ukrainian"; }
        if(@global.Language == "ChineseSimplified") { lang_name = "ChineseSimplified"; }
        if(@global.Language == "Spanish") { lang_name = "Spanish"; }
        if(@global.Language == "Belarusian") { lang_name = "Belarusian"; }
        if(@global.Language == "Swedish") { lang_name = "Swedish"; }
        // Traditional Chinese has no file of its own in this mapping and uses the
        // ChineseSimplified strings.
        if(@global.Language == "ChineseTraditional") { lang_name = "ChineseSimplified"; }
        if(@global.Language == "French") { lang_name = "French"; }
        if(@global.Language == "Korean") { lang_name = "Korean"; }
        if(@global.Language == "Russian") { lang_name = "Russian"; }
        if(@global.Language == "Turkish") { lang_name = "Turkish"; }
        if(@global.Language == "French") { lang_name = "French"; }

		
		// Language files are read from Application.dataPath, not the persistent data path used for
		// saves, so they must be present in the game's data folder. A missing file throws here,
		// before DrawLanguageCheck runs.
		StreamReader sr = new StreamReader( Application.dataPath + "/Languages/" + lang_name + ".lang");
		print ("global.Language = " + @global.Language);
		
		DrawLanguageCheck();
        // Line N of the file fills STRN. A file with fewer than 220 lines leaves the remaining
        // strings null, because ReadLine returns null at the end of the file.
        LANG.STR1 = sr.ReadLine();
LANG.STR2 = sr.ReadLine();
LANG.STR3 = sr.ReadLine();
LANG.STR4 = sr.ReadLine();
LANG.STR5 = sr.ReadLine();
LANG.STR6 = sr.ReadLine();
LANG.STR7 = sr.ReadLine();
LANG.STR8 = sr.ReadLine();
LANG.STR9 = sr.ReadLine();
LANG.STR10 = sr.ReadLine();
LANG.STR11 = sr.ReadLine();
LANG.STR12 = sr.ReadLine();
LANG.STR13 = sr.ReadLine();
LANG.STR14 = sr.ReadLine();
LANG.STR15 = sr.ReadLine();
LANG.STR16 = sr.ReadLine();
LANG.STR17 = sr.ReadLine();
LANG.STR18 = sr.ReadLine();
LANG.STR19 = sr.ReadLine();
LANG.STR20 = sr.ReadLine();
LANG.STR21 = sr.ReadLine();
LANG.STR22 = sr.ReadLine();
LANG.STR23 = sr.ReadLine();
LANG.STR24 = sr.ReadLine();
LANG.STR25 = sr.ReadLine();
LANG.STR26 = sr.ReadLine();
LANG.STR27 = sr.ReadLine();
LANG.STR28 = sr.ReadLine();
LANG.STR29 = sr.ReadLine();
LANG.STR30 = sr.ReadLine();
LANG.STR31 = sr.ReadLine();
LANG.STR32 = sr.ReadLine();
LANG.STR33 = sr.ReadLine();
LANG.STR34 = sr.ReadLine();
LANG.STR35 = sr.ReadLine();
LANG.STR36 = sr.ReadLine();
LANG.STR37 = sr.ReadLine();
LANG.STR38 = sr.ReadLine();
LANG.STR39 = sr.ReadLine();
LANG.STR40 = sr.ReadLine();
LANG.STR41 = sr.ReadLine();
LANG.STR42 = sr.ReadLine();
LANG.STR43 = sr.ReadLine();
LANG.STR44 = sr.ReadLine();
LANG.STR45 = sr.ReadLine();
LANG.STR46 = sr.ReadLine();
LANG.STR47 = sr.ReadLine();
LANG.STR48 = sr.ReadLine();
LANG.STR49 = sr.ReadLine();
LANG.STR50 = sr.ReadLine();
LANG.STR51 = sr.ReadLine();
LANG.STR52 = sr.ReadLine();
LANG.STR53 = sr.ReadLine();
LANG.STR54 = sr.ReadLine();
LANG.STR55 = sr.ReadLine();
LANG.STR56 = sr.ReadLine();
LANG.STR57 = sr.ReadLine();
LANG.STR58 = sr.ReadLine();
LANG.STR59 = sr.ReadLine();
LANG.STR60 = sr.ReadLine();
LANG.STR61 = sr.ReadLine();
LANG.STR62 = sr.ReadLine();
LANG.STR63 = sr.ReadLine();
LANG.STR64 = sr.ReadLine();
LANG.STR65 = sr.ReadLine();
LANG.STR66 = sr.ReadLine();
LANG.STR67 = sr.ReadLine();
LANG.STR68 = sr.ReadLine();
LANG.STR69 = sr.ReadLine();
LANG.STR70 = sr.ReadLine();
LANG.STR71 = sr.ReadLine();
LANG.STR72 = sr.ReadLine();
LANG.STR73 = sr.ReadLine();
LANG.STR74 = sr.ReadLine();
LANG.STR75 = sr.ReadLine();
LANG.STR76 = sr.ReadLine();
LANG.STR77 = sr.ReadLine();
LANG.STR78 = sr.ReadLine();
LANG.STR79 = sr.ReadLine();
LANG.STR80 = sr.ReadLine();
LANG.STR81 = sr.ReadLine();
LANG.STR82 = sr.ReadLine();
LANG.STR83 = sr.ReadLine();
LANG.STR84 = sr.ReadLine();
LANG.STR85 = sr.ReadLine();
LANG.STR86 = sr.ReadLine();
LANG.STR87 = sr.ReadLine();
LANG.STR88 = sr.ReadLine();
LANG.STR89 = sr.ReadLine();
LANG.STR90 = sr.ReadLine();
LANG.STR91 = sr.ReadLine();
LANG.STR92 = sr.ReadLine();
LANG.STR93 = sr.ReadLine();
LANG.STR94 = sr.ReadLine();
LANG.STR95 = sr.ReadLine();
LANG.STR96 = sr.ReadLine();
LANG.STR97 = sr.ReadLine();
LANG.STR98 = sr.ReadLine();
LANG.STR99 = sr.ReadLine();
LANG.STR100 = sr.ReadLine();
LANG.STR101 = sr.ReadLine();
LANG.STR102 = sr.ReadLine();
LANG.STR103 = sr.ReadLine();
LANG.STR104 = sr.ReadLine();
LANG.STR105 = sr.ReadLine();
LANG.STR106 = sr.ReadLine();
LANG.STR107 = sr.ReadLine();
LANG.STR108 = sr.ReadLine();
LANG.STR109 = sr.ReadLine();
LANG.STR110 = sr.ReadLine();
LANG.STR111 = sr.ReadLine();
LANG.STR112 = sr.ReadLine();
LANG.STR113 = sr.ReadLine();
LANG.STR114 = sr.ReadLine();
LANG.STR115 = sr.ReadLine();
LANG.STR116 = sr.ReadLine();
LANG.STR117 = sr.ReadLine();
LANG.STR118 = sr.ReadLine();
LANG.STR119 = sr.ReadLine();
LANG.STR120 = sr.ReadLine();
LANG.STR121 = sr.ReadLine();
LANG.STR122 = sr.ReadLine();
LANG.STR123 = sr.ReadLine();
LANG.STR124 = sr.ReadLine();
LANG.STR125 = sr.ReadLine();
LANG.STR126 = sr.ReadLine();
LANG.STR127 = sr.ReadLine();
LANG.STR128 = sr.ReadLine();
LANG.STR129 = sr.ReadLine();
LANG.STR130 = sr.ReadLine();
LANG.STR131 = sr.ReadLine();
LANG.STR132 = sr.ReadLine();
LANG.STR133 = sr.ReadLine();
LANG.STR134 = sr.ReadLine();
LANG.STR135 = sr.ReadLine();
LANG.STR136 = sr.ReadLine();
LANG.STR137 = sr.ReadLine();
LANG.STR138 = sr.ReadLine();
LANG.STR139 = sr.ReadLine();
LANG.STR140 = sr.ReadLine();
LANG.STR141 = sr.ReadLine();
LANG.STR142 = sr.ReadLine();
LANG.STR143 = sr.ReadLine();
LANG.STR144 = sr.ReadLine();
LANG.STR145 = sr.ReadLine();
LANG.STR146 = sr.ReadLine();
LANG.STR147 = sr.ReadLine();
LANG.STR148 = sr.ReadLine();
LANG.STR149 = sr.ReadLine();
LANG.STR150 = sr.ReadLine();
LANG.STR151 = sr.ReadLine();
LANG.STR152 = sr.ReadLine();
LANG.STR153 = sr.ReadLine();
LANG.STR154 = sr.ReadLine();
LANG.STR155 = sr.ReadLine();
LANG.STR156 = sr.ReadLine();
LANG.STR157 = sr.ReadLine();
LANG.STR158 = sr.ReadLine();
LANG.STR159 = sr.ReadLine();
LANG.STR160 = sr.ReadLine();
LANG.STR161 = sr.ReadLine();
LANG.STR162 = sr.ReadLine();
LANG.STR163 = sr.ReadLine();
LANG.STR164 = sr.ReadLine();
LANG.STR165 = sr.ReadLine();
LANG.STR166 = sr.ReadLine();
LANG.STR167 = sr.ReadLine();
LANG.STR168 = sr.ReadLine();
LANG.STR169 = sr.ReadLine();
LANG.STR170 = sr.ReadLine();
LANG.STR171 = sr.ReadLine();
LANG.STR172 = sr.ReadLine();
LANG.STR173 = sr.ReadLine();
LANG.STR174 = sr.ReadLine();
LANG.STR175 = sr.ReadLine();
LANG.STR176 = sr.ReadLine();
LANG.STR177 = sr.ReadLine();
LANG.STR178 = sr.ReadLine();
LANG.STR179 = sr.ReadLine();
LANG.STR180 = sr.ReadLine();
LANG.STR181 = sr.ReadLine();
LANG.STR182 = sr.ReadLine();
LANG.STR183 = sr.ReadLine();
LANG.STR184 = sr.ReadLine();
LANG.STR185 = sr.ReadLine();
LANG.STR186 = sr.ReadLine();
LANG.STR187 = sr.ReadLine();
LANG.STR188 = sr.ReadLine();
LANG.STR189 = sr.ReadLine();
LANG.STR190 = sr.ReadLine();
LANG.STR191 = sr.ReadLine();
LANG.STR192 = sr.ReadLine();
LANG.STR193 = sr.ReadLine();
LANG.STR194 = sr.ReadLine();
LANG.STR195 = sr.ReadLine();
LANG.STR196 = sr.ReadLine();
LANG.STR197 = sr.ReadLine();
LANG.STR198 = sr.ReadLine();
LANG.STR199 = sr.ReadLine();
LANG.STR200 = sr.ReadLine();
LANG.STR201 = sr.ReadLine();
LANG.STR202 = sr.ReadLine();
LANG.STR203 = sr.ReadLine();
LANG.STR204 = sr.ReadLine();
LANG.STR205 = sr.ReadLine();
LANG.STR206 = sr.ReadLine();
LANG.STR207 = sr.ReadLine();
LANG.STR208 = sr.ReadLine();
LANG.STR209 = sr.ReadLine();
LANG.STR210 = sr.ReadLine();
LANG.STR211 = sr.ReadLine();
LANG.STR212 = sr.ReadLine();
LANG.STR213 = sr.ReadLine();
LANG.STR214 = sr.ReadLine();
LANG.STR215 = sr.ReadLine();
LANG.STR216 = sr.ReadLine();
LANG.STR217 = sr.ReadLine();
LANG.STR218 = sr.ReadLine();
LANG.STR219 = sr.ReadLine();
LANG.STR220 = sr.ReadLine();

		// The reader is closed only after all 220 reads; an exception during reading skips this
		// call.
		sr.Close();
	}

	/// <summary>
	/// Each language handler runs the same steps. load_language runs before Set_language so that
	/// LANG already holds the new strings when Set_language is called. SaveProgress then writes the
	/// full save file, including the current coins and checkpoints, and not just the language.
	/// </summary>
	public void lang_English()
	{
		@global.Language = "English";
        load_language();
        Set_language();
        SaveProgress();
	}

    /// <summary>
    /// The handlers below repeat the same steps; only the language name differs.
    /// </summary>
    public void lang_russian()
	{
        @global.Language = "Russian";
        load_language();
        Set_language();
        SaveProgress();
	}

    public void lang_spanish()
	{
        @global.Language = "Spanish";
        load_language();
        Set_language();
        SaveProgress();
	}

    public void lang_Turkish()
	{
        @global.Language = "Turkish";
        load_language();
        Set_language();
        SaveProgress();
	}
    public void lang_French()
	{
        @global.Language = "French";
        load_language();
        Set_language();
        SaveProgress();
	}
    public void lang_Italian()
	{
        @global.Language = "Italian";
        load_language();
        Set_language();
        SaveProgress();
	}
    /// <summary>
    /// Set to "ChineseSimplified", which passes the LoadProgress check and maps to its own file in
    /// load_language.
    /// </summary>
    public void lang_ChineseSimplified()
	{
        @global.Language = "ChineseSimplified";
        load_language();
        Set_language();
        SaveProgress();
	}
    public void lang_Belarusian()
	{
        @global.Language = "Belarusian";
        load_language();
        Set_language();
        SaveProgress();
	}
	public void lang_Polish()
	{
        @global.Language = "Polish";
        load_language();
        Set_language();
        SaveProgress();
	}
	/// <summary>
	/// "Ukrainian" is in both the LoadProgress list and the load_language mapping, so the choice
	/// survives a reload.
	/// </summary>
	public void lang_Ukrainian()
	{
        @global.Language = "Ukrainian";
        load_language();
        Set_language();
        SaveProgress();
	}
}
