/*
 * Localizes and updates the menu UI. Set_language copies strings from LANG into the menu's Text
 * components and into string fields that are used later. DrawLanguageCheck marks the selected
 * language by enabling one check image per language. The rest opens external pages in the browser,
 * or loads a PNG from StreamingAssets in a coroutine and puts it on this object's RawImage.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.IO;


public partial class Menu : MonoBehaviour
{
	/// <summary>
	/// The menu starts on the "Main" window.
	/// </summary>
	private string Window = "Main";
	private int _AnisoFiltering = 8;
	private int _TextureQuality = 2;
	private int _ShadowQuality = 3;
	private int _MotionBlur = 1;
	private int _Antialiasing = 1;
	private int _SSAO = 1;
	private int _Shadows = 1;
	private int _InvertYLook = 1;
	
	/// <summary>
	/// Each check image is enabled only when global.Language equals its exact name, so at most one
	/// is on at a time. If the language is none of these ten names, every check is hidden.
	/// </summary>
	void DrawLanguageCheck()
	{
		// English
		if (global.Language == "English") { this.English_button_chek.enabled = true; } else { this.English_button_chek.enabled = false; }
		
		// Russian
		if (global.Language == "Russian") { this.Russian_button_chek.enabled = true; } else { this.Russian_button_chek.enabled = false; }
		
		// Spanish
		if (global.Language == "Spanish") { this.Spanish_button_chek.enabled = true; } else { this.Spanish_button_chek.enabled = false; }
		
		// Turkish
		if (global.Language == "Turkish") { this.Turkish_button_chek.enabled = true; } else { this.Turkish_button_chek.enabled = false; }
		
		// French
		if (global.Language == "French") { this.French_button_chek.enabled = true; } else { this.French_button_chek.enabled = false; }

		// Italian
		if (global.Language == "Italian") { this.Italian_button_chek.enabled = true; } else { this.Italian_button_chek.enabled = false; }
		
		// ChineseSimplified
		if (global.Language == "ChineseSimplified") { this.ChineseSimplified_button_chek.enabled = true; } else { this.ChineseSimplified_button_chek.enabled = false; }
		
		// Belarusian
		if (global.Language == "Belarusian") { this.Belarusian_button_chek.enabled = true; } else { this.Belarusian_button_chek.enabled = false; }

		// Polish
		if (global.Language == "Polish") { this.Polish_button_chek.enabled = true; } else { this.Polish_button_chek.enabled = false; }

		// Ukrainian
		if (global.Language == "Ukrainian") { this.Ukrainian_button_chek.enabled = true; } else { this.Ukrainian_button_chek.enabled = false; }
	}

	void Set_language()
	{
		
		// Most labels are forced to upper case here. The thanks-for-playing texts and some
		// checkpoint texts below keep the case LANG gives them.
		LoadingText.text = LANG.STR2.ToUpper();
		PlayButtonText.text = LANG.STR4.ToUpper();
		ResumeButtonText.text = LANG.STR5.ToUpper();
		OpenOptionsButtonText.text = LANG.STR6.ToUpper();
		OpenAboutButtonText.text = LANG.STR7.ToUpper();
		OpenHowToPlayButtonText.text = LANG.STR88.ToUpper();
		Scene1ButtonText.text = LANG.STR41.ToUpper();
		QuitButtonText.text = LANG.STR8.ToUpper();
		OptionsHeaderText.text = LANG.STR6.ToUpper();
		VideoOptionsHeaderText.text = LANG.STR10.ToUpper();
		AudioOptionsHeaderText.text = LANG.STR11.ToUpper();
		BrightnessText.text = LANG.STR12.ToUpper();
		ScreenResolutionText.text = LANG.STR13.ToUpper();
		FullscreenText2.text = LANG.STR14.ToUpper();
		FramerateSliderText.text = LANG.STR15.ToUpper();
		FOVSliderText.text = LANG.STR16.ToUpper();
		AntialiasingText.text = LANG.STR17.ToUpper();
		ShadowsText.text = LANG.STR205.ToUpper();
		MotionBlurText.text = LANG.STR18.ToUpper();
		GeneralVolumeText.text = LANG.STR19.ToUpper();
		ControlsOptionsHeaderText1.text = LANG.STR20.ToUpper();
		KeyboardConfigButtonText.text = LANG.STR21.ToUpper();
		InvertYLookToggleText.text = LANG.STR22.ToUpper();
		LookSensitivitySliderText.text = LANG.STR23.ToUpper();
		DifficultySliderText.text = LANG.STR97.ToUpper();
		GameOptionsHeaderText.text = LANG.STR24.ToUpper();
		OpenLanguageOptionsButtonText.text = LANG.STR25.ToUpper();
		OpenDeleteDataButtonText.text = LANG.STR26.ToUpper();
		OptionsBackButtonText.text = LANG.STR28.ToUpper();
		LanguageOptionsHeaderText.text = LANG.STR25.ToUpper();
		LanguageOptionsBackButtonText.text = LANG.STR28.ToUpper();
		WeaponHUDText.text = LANG.STR29.ToUpper();
		CameraBobText.text = LANG.STR98.ToUpper();
		CameraTiltText.text = LANG.STR99.ToUpper();
		VideoOptionsBackButtonText.text = LANG.STR28.ToUpper();
		DeleteDataHeaderText.text = LANG.STR26.ToUpper();
		DeleteDataButtonText.text = LANG.STR27.ToUpper();
		DeleteDataBackButtonText.text = LANG.STR28.ToUpper();
		KeyboardConfigHeaderText.text = LANG.STR21.ToUpper();
		KeyAttack1_text.text = LANG.STR203.ToUpper();
		KeyAttack2_text.text = LANG.STR204.ToUpper();
		KeyForward_text.text = LANG.STR30.ToUpper();
		KeyBack_text.text = LANG.STR31.ToUpper();
		KeyLeft_text.text = LANG.STR32.ToUpper();
		KeyRight_text.text = LANG.STR33.ToUpper();
		KeyJump_text.text = LANG.STR34.ToUpper();
		KeyDash_text.text = LANG.STR35.ToUpper();
		KeySlowMo_text.text = LANG.STR36.ToUpper();
		KeyFlashlight_text.text = LANG.STR37.ToUpper();
		KeyAction_text.text = LANG.STR38.ToUpper();
		KeyWeapon1_text.text = LANG.STR48.ToUpper();
		KeyWeapon2_text.text = LANG.STR50.ToUpper();
		KeyWeapon3_text.text = LANG.STR51.ToUpper();
		KeyWeapon4_text.text = LANG.STR52.ToUpper();
		KeyWeapon5_text.text = LANG.STR54.ToUpper();
		KeyWeapon6_text.text = LANG.STR55.ToUpper();
		KeyWeapon7_text.text = LANG.STR56.ToUpper();
		KeyWeapon8_text.text = LANG.STR57.ToUpper();
		KeyWeapon9_text.text = LANG.STR58.ToUpper();
		KeyWeapon10_text.text = LANG.STR59.ToUpper();
		KeyboardConfigDefaultText.text = LANG.STR39.ToUpper();
		KeyboardConfigBackText.text = LANG.STR28.ToUpper();
		// Unlike the assignments above, this one and the difficulty names at the end store plain
		// strings rather than setting a Text component. That code reads them later, so they only
		// change when this method runs again.
		PressKeyText = LANG.STR40.ToUpper();

		// With no player name available, the LANG.STR132 string stands in for the name before the
		// shared LANG.STR130 suffix.
		if (global.SteamPlayerName == "") 
		{
            ThanksForPlayingText.text = LANG.STR132 + LANG.STR130;
        }
        else
		{
            ThanksForPlayingText.text = global.SteamPlayerName + LANG.STR130;
        }
		ThanksForPlayingHeaderText.text = LANG.STR129;
		ThanksForPlayingGoMenuText.text = LANG.STR131;

		// All checkpoint labels share one string, and all locked labels share another. Each
		// unlocked label has its own string, except 31, which reuses LANG.STR109.
		CheckpointText10.text = LANG.STR137;
		CheckpointText20.text = LANG.STR137;
		CheckpointText30.text = LANG.STR137;

		CheckpointLocked10Text.text = LANG.STR138;
		CheckpointLocked20Text.text = LANG.STR138;
		CheckpointLocked30Text.text = LANG.STR138;
		CheckpointLocked31Text.text = LANG.STR138;

		CheckpointUnlocked10Text.text = LANG.STR139.ToUpper();
		CheckpointUnlocked20Text.text = LANG.STR140.ToUpper();
		CheckpointUnlocked30Text.text = LANG.STR141.ToUpper();
		CheckpointUnlocked31Text.text = LANG.STR109.ToUpper();

		HowToPlayHeaderText.text = LANG.STR88.ToUpper();
		HowToPlayBackText.text = LANG.STR28.ToUpper();

		AboutHeaderText.text = LANG.STR7.ToUpper();
		AboutBackText.text = LANG.STR28.ToUpper();
		SpecialThanksText.text = LANG.STR103.ToUpper();
		AuthorText.text = LANG.STR104.ToUpper();

		VSyncText.text = LANG.STR9.ToUpper();
		AimHitText.text = LANG.STR43.ToUpper();

		GiveAllWeaponText.text = LANG.STR93.ToUpper();
		GiveAllAmmoText.text = LANG.STR94.ToUpper();
		GodModeText.text = LANG.STR95.ToUpper();
		BombsText.text = LANG.STR96.ToUpper();

		EasyText = LANG.STR100.ToUpper();
		MediumText = LANG.STR101.ToUpper();
		HardText = LANG.STR102.ToUpper();
	}

	/// <summary>
	/// The next three handlers open a fixed external page in the default browser through
	/// Application.OpenURL.
	/// </summary>
	public void OpenDiscord()
    {
        Application.OpenURL("https://discord.gg/exampleinvite");
    }

    public void OpenTwitter()
    {
        Application.OpenURL("https://twitter.com/ExampleStudio");
    }

    public void OpenWebSite()
    {
        Application.OpenURL("https://studio.example/");
    }

    #region Event Methods

    /// <summary>
    /// Path of the image to load, relative to StreamingAssets. It is public, so the Inspector value
    /// can replace this default.
    /// </summary>
    public string customTextureFilename = "lava.png";

    public static string GetFileLocation(string relativePath)
    {
        return "file://" + Path.Combine(Application.streamingAssetsPath, relativePath);
    }

    public void ChangeImage()
    {
        // The load runs as a coroutine so the menu keeps updating while the file is read.
        StartCoroutine(ChangeImageCo());
    }

    private IEnumerator ChangeImageCo()
    {
        // The www field is shared with WWWdone, which the wait below polls.
        www = new WWW(GetFileLocation(customTextureFilename));

        // WaitUntil calls WWWdone once per frame and resumes after the request finishes.
        yield return new WaitUntil(WWWdone);

        // The texture is read from www before Dispose releases the request. The RawImage must be
        // on this same GameObject, or GetComponent returns null.
        gameObject.GetComponent<RawImage>().texture = www.texture;
        www.Dispose();

        // Yields for one more frame before the coroutine ends.
        yield return null;
    }

    private bool WWWdone()
    {
        return www.isDone;
    }

    #endregion
	
}
