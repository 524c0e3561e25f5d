/*
 * Handles the controls side of the Menu options screen: rebinding keys through toggles, restoring
 * default bindings, catching duplicate bindings and colouring the binding labels, plus a
 * dropdown-closing countdown and a counter that triggers DrawMenu. Each binding is stored as a
 * lowercase key-name string in a @global Key* field and shown uppercased in its matching *_value
 * Text label. An on_*_toggle method switches a binding's toggle on. ControlsSet then shows a
 * prompt and reads ReturnKey until it yields a usable key, stores it, and passes it to
 * IdenticalKeys, which marks any other binding holding the same string as "?". SetColorKeyValue
 * later turns "?" labels red.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public partial class Menu : MonoBehaviour
{
	/// <summary>
	/// Counts DelayedClosingDropdownTimer down by one per call and, while it is still positive,
	/// hides the current window's dropdowns and calls TrueSelect again. The work repeats on every
	/// call until the timer hits zero: a timer set to 3 gives exactly three passes. A zero or
	/// negative timer does nothing. A window name other than the two checked only spends a tick.
	/// </summary>
	private void DelayedClosingDropdown()
	{
		if (DelayedClosingDropdownTimer > 0)
		{
			DelayedClosingDropdownTimer--;
			// The two window checks are separate ifs, not else-if, so both are tested, but Window
			// can match only one of the two literal names at a time.
			if (Window == "VideoOptions")
			{
				ScreenResolutionDropdown.Hide();
				TrueSelect(AdvancedVideoButton);
			}
			if (Window == "AdvancedVideoOptions")
			{
				AnisoFilteringDropdown.Hide();
				ShadowQualityDropdown.Hide();
				TextureQualityDropdown.Hide();
				TrueSelect(ShadowQualityDropdown);
			}
		}
	}

		/// <summary>
		/// Advances TumblerDrawMenu by one per call, stopping at 5. DrawMenu runs only on the call
		/// that makes the counter exactly 3. Starting from 0, the third call draws the menu, and
		/// later calls push the counter to 4 and then 5, where it stays. So DrawMenu fires once
		/// unless the counter is lowered again.
		/// </summary>
		public void SetTumblerDrawMenu()
	{
		if (TumblerDrawMenu < 5)
		{
			TumblerDrawMenu++;
		}
		if (TumblerDrawMenu == 3)
		{
			DrawMenu();
		}
	}

			/// <summary>
			/// Restores the default binding for all 21 actions and refreshes their labels.
			/// off_all_keys_toggle is called first, before any label text is written. The bindings
			/// are stored in lowercase, as in "left shift" or "mouse 0". The labels get the
			/// uppercase form, which MouseButtonNameFix then adjusts.
			/// </summary>
			public void SetDefaultControls()
	{
		off_all_keys_toggle();
		@global.KeyForward = "w";
		@global.KeyRight = "d";
		@global.KeyLeft = "a";
		@global.KeyDash = "left shift";
		@global.KeyBack = "s";
		@global.KeyJump = "space";
		@global.KeySlowMo = "q";
		@global.KeyFlashlight = "f";
		@global.KeyAction = "e";
		@global.KeyWeapon1 = "1";
		@global.KeyWeapon2 = "2";
		@global.KeyWeapon3 = "3";
		@global.KeyWeapon4 = "4";
		@global.KeyWeapon5 = "5";
		@global.KeyWeapon6 = "6";
		@global.KeyWeapon7 = "7";
		@global.KeyWeapon8 = "8";
		@global.KeyWeapon9 = "9";
		@global.KeyWeapon10 = "0";
		@global.KeyAttack1 = "mouse 0";
		@global.KeyAttack2 = "mouse 1";
		// Labels must be uppercased before MouseButtonNameFix runs, because that method matches
		// only "MOUSE n" in capitals. For example, KeyAttack1 "mouse 0" becomes "MOUSE 0" here and
		// is displayed as "MOUSE 1".
		KeyForward_value.text = @global.KeyForward.ToUpper();
		KeyBack_value.text = @global.KeyBack.ToUpper();
		KeyLeft_value.text = @global.KeyLeft.ToUpper();
		KeyRight_value.text = @global.KeyRight.ToUpper();
		KeyJump_value.text = @global.KeyJump.ToUpper();
		KeyDash_value.text = @global.KeyDash.ToUpper();
		KeySlowMo_value.text = @global.KeySlowMo.ToUpper();
		KeyFlashlight_value.text = @global.KeyFlashlight.ToUpper();
		KeyAction_value.text = @global.KeyAction.ToUpper();
		KeyWeapon1_value.text = @global.KeyWeapon1.ToUpper();
		KeyWeapon2_value.text = @global.KeyWeapon2.ToUpper();
		KeyWeapon3_value.text = @global.KeyWeapon3.ToUpper();
		KeyWeapon4_value.text = @global.KeyWeapon4.ToUpper();
		KeyWeapon5_value.text = @global.KeyWeapon5.ToUpper();
		KeyWeapon6_value.text = @global.KeyWeapon6.ToUpper();
		KeyWeapon7_value.text = @global.KeyWeapon7.ToUpper();
		KeyWeapon8_value.text = @global.KeyWeapon8.ToUpper();
		KeyWeapon9_value.text = @global.KeyWeapon9.ToUpper();
		KeyWeapon10_value.text = @global.KeyWeapon10.ToUpper();
		KeyAttack1_value.text = @global.KeyAttack1.ToUpper();
		KeyAttack2_value.text = @global.KeyAttack2.ToUpper();
		// The label colours are left unchanged here; a label still red from a duplicate stays red
		// until SetColorKeyValue runs.
		MouseButtonNameFix(KeyForward_value);
		MouseButtonNameFix(KeyBack_value);
		MouseButtonNameFix(KeyLeft_value);
		MouseButtonNameFix(KeyRight_value);
		MouseButtonNameFix(KeyJump_value);
		MouseButtonNameFix(KeyDash_value);
		MouseButtonNameFix(KeySlowMo_value);
		MouseButtonNameFix(KeyFlashlight_value);
		MouseButtonNameFix(KeyAction_value);
		MouseButtonNameFix(KeyWeapon1_value);
		MouseButtonNameFix(KeyWeapon2_value);
		MouseButtonNameFix(KeyWeapon3_value);
		MouseButtonNameFix(KeyWeapon4_value);
		MouseButtonNameFix(KeyWeapon5_value);
		MouseButtonNameFix(KeyWeapon6_value);
		MouseButtonNameFix(KeyWeapon7_value);
		MouseButtonNameFix(KeyWeapon8_value);
		MouseButtonNameFix(KeyWeapon9_value);
		MouseButtonNameFix(KeyWeapon10_value);
		MouseButtonNameFix(KeyAttack1_value);
		MouseButtonNameFix(KeyAttack2_value);
	}

			/// <summary>
			/// Recolours all 21 binding labels from their current text. Every label is first reset
			/// to white, and then any label whose text is exactly "?" is set to red. The reset has
			/// to come first: without it, a label that was red and has since been given a real key
			/// would keep the red colour.
			/// </summary>
			private void SetColorKeyValue()
	{
		KeyForward_value.color = Color.white;
		KeyBack_value.color = Color.white;
		KeyLeft_value.color = Color.white;
		KeyRight_value.color = Color.white;
		KeyJump_value.color = Color.white;
		KeyDash_value.color = Color.white;
		KeySlowMo_value.color = Color.white;
		KeyFlashlight_value.color = Color.white;
		KeyAction_value.color = Color.white;
		KeyWeapon1_value.color = Color.white;
		KeyWeapon2_value.color = Color.white;
		KeyWeapon3_value.color = Color.white;
		KeyWeapon4_value.color = Color.white;
		KeyWeapon5_value.color = Color.white;
		KeyWeapon6_value.color = Color.white;
		KeyWeapon7_value.color = Color.white;
		KeyWeapon8_value.color = Color.white;
		KeyWeapon9_value.color = Color.white;
		KeyWeapon10_value.color = Color.white;
		KeyAttack1_value.color = Color.white;
		KeyAttack2_value.color = Color.white;
		// "?" is the marker that IdenticalKeys writes into a binding when its key has been taken
		// by another action.
		if (KeyForward_value.text == "?")
		{
			KeyForward_value.color = Color.red;
		}
		if (KeyBack_value.text == "?")
		{
			KeyBack_value.color = Color.red;
		}
		if (KeyLeft_value.text == "?")
		{
			KeyLeft_value.color = Color.red;
		}
		if (KeyRight_value.text == "?")
		{
			KeyRight_value.color = Color.red;
		}
		if (KeyJump_value.text == "?")
		{
			KeyJump_value.color = Color.red;
		}
		if (KeyDash_value.text == "?")
		{
			KeyDash_value.color = Color.red;
		}
		if (KeySlowMo_value.text == "?")
		{
			KeySlowMo_value.color = Color.red;
		}
		if (KeyFlashlight_value.text == "?")
		{
			KeyFlashlight_value.color = Color.red;
		}
		if (KeyAction_value.text == "?")
		{
			KeyAction_value.color = Color.red;
		}
		if (KeyWeapon1_value.text == "?")
		{
			KeyWeapon1_value.color = Color.red;
		}
		if (KeyWeapon2_value.text == "?")
		{
			KeyWeapon2_value.color = Color.red;
		}
		if (KeyWeapon3_value.text == "?")
		{
			KeyWeapon3_value.color = Color.red;
		}
		if (KeyWeapon4_value.text == "?")
		{
			KeyWeapon4_value.color = Color.red;
		}
		if (KeyWeapon5_value.text == "?")
		{
			KeyWeapon5_value.color = Color.red;
		}
		if (KeyWeapon6_value.text == "?")
		{
			KeyWeapon6_value.color = Color.red;
		}
		if (KeyWeapon7_value.text == "?")
		{
			KeyWeapon7_value.color = Color.red;
		}
		if (KeyWeapon8_value.text == "?")
		{
			KeyWeapon8_value.color = Color.red;
		}
		if (KeyWeapon9_value.text == "?")
		{
			KeyWeapon9_value.color = Color.red;
		}
		if (KeyWeapon10_value.text == "?")
		{
			KeyWeapon10_value.color = Color.red;
		}
		if (KeyAttack1_value.text == "?")
		{
			KeyAttack1_value.color = Color.red;
		}
		if (KeyAttack2_value.text == "?")
		{
			KeyAttack2_value.color = Color.red;
		}
	}

		/// <summary>
		/// Clears every binding except the one named by ExKey whose stored string equals value,
		/// setting it to "?" and colouring its label red. Only the colour changes here. The label
		/// text is refreshed to "?" by the else branch of ControlsSet on its next pass, because
		/// "?".ToUpper() is still "?". The comparison is exact and case-sensitive. If ExKey is not
		/// one of the 21 names, all 21 bindings are checked, including the one just set. For
		/// example, rebinding Jump to "w" while Forward is "w" leaves Forward as "?" and keeps Jump
		/// as "w".
		/// </summary>
		private void IdenticalKeys(string value, string ExKey)
	{
		if (ExKey != "Forward" && value == @global.KeyForward)
		{
			@global.KeyForward = "?";
			KeyForward_value.color = Color.red;
		}
		if (ExKey != "Back" && value == @global.KeyBack)
		{
			@global.KeyBack = "?";
			KeyBack_value.color = Color.red;
		}
		if (ExKey != "Left" && value == @global.KeyLeft)
		{
			@global.KeyLeft = "?";
			KeyLeft_value.color = Color.red;
		}
		if (ExKey != "Right" && value == @global.KeyRight)
		{
			@global.KeyRight = "?";
			KeyRight_value.color = Color.red;
		}
		if (ExKey != "Jump" && value == @global.KeyJump)
		{
			@global.KeyJump = "?";
			KeyJump_value.color = Color.red;
		}
		if (ExKey != "Dash" && value == @global.KeyDash)
		{
			@global.KeyDash = "?";
			KeyDash_value.color = Color.red;
		}
		if (ExKey != "SlowMo" && value == @global.KeySlowMo)
		{
			@global.KeySlowMo = "?";
			KeySlowMo_value.color = Color.red;
		}
		if (ExKey != "Flashlight" && value == @global.KeyFlashlight)
		{
			@global.KeyFlashlight = "?";
			KeyFlashlight_value.color = Color.red;
		}
		if (ExKey != "Action" && value == @global.KeyAction)
		{
			@global.KeyAction = "?";
			KeyAction_value.color = Color.red;
		}
		if (ExKey != "Weapon1" && value == @global.KeyWeapon1)
		{
			@global.KeyWeapon1 = "?";
			KeyWeapon1_value.color = Color.red;
		}
		if (ExKey != "Weapon2" && value == @global.KeyWeapon2)
		{
			@global.KeyWeapon2 = "?";
			KeyWeapon2_value.color = Color.red;
		}
		if (ExKey != "Weapon3" && value == @global.KeyWeapon3)
		{
			@global.KeyWeapon3 = "?";
			KeyWeapon3_value.color = Color.red;
		}
		if (ExKey != "Weapon4" && value == @global.KeyWeapon4)
		{
			@global.KeyWeapon4 = "?";
			KeyWeapon4_value.color = Color.red;
		}
		if (ExKey != "Weapon5" && value == @global.KeyWeapon5)
		{
			@global.KeyWeapon5 = "?";
			KeyWeapon5_value.color = Color.red;
		}
		if (ExKey != "Weapon6" && value == @global.KeyWeapon6)
		{
			@global.KeyWeapon6 = "?";
			KeyWeapon6_value.color = Color.red;
		}
		if (ExKey != "Weapon7" && value == @global.KeyWeapon7)
		{
			@global.KeyWeapon7 = "?";
			KeyWeapon7_value.color = Color.red;
		}
		if (ExKey != "Weapon8" && value == @global.KeyWeapon8)
		{
			@global.KeyWeapon8 = "?";
			KeyWeapon8_value.color = Color.red;
		}
		if (ExKey != "Weapon9" && value == @global.KeyWeapon9)
		{
			@global.KeyWeapon9 = "?";
			KeyWeapon9_value.color = Color.red;
		}
		if (ExKey != "Weapon10" && value == @global.KeyWeapon10)
		{
			@global.KeyWeapon10 = "?";
			KeyWeapon10_value.color = Color.red;
		}
		if (ExKey != "Attack1" && value == @global.KeyAttack1)
		{
			@global.KeyAttack1 = "?";
			KeyAttack1_value.color = Color.red;
		}
		if (ExKey != "Attack2" && value == @global.KeyAttack2)
		{
			@global.KeyAttack2 = "?";
			KeyAttack2_value.color = Color.red;
		}
	}

		/// <summary>
		/// Processes all 21 bindings in a fixed order on each call, each with the same two-branch
		/// pattern. If a binding's toggle is on, its label shows PressKeyText in white,
		/// InputBlackPanel is enabled, and ReturnKey is read into the value field that the class
		/// shares. The binding is updated only when that result is neither "" nor "Null". Otherwise
		/// the toggle stays on and the prompt is written again on the next call. If the toggle is
		/// off, the label is rebuilt from the stored binding, which is how "?" marks from
		/// IdenticalKeys become visible.
		/// </summary>
		private void ControlsSet()
	{
		if (KeyForward_toggle.isOn)
		{
			KeyForward_value.text = PressKeyText;
			KeyForward_value.color = Color.white;
			InputBlackPanel.enabled = true;
			// value is a class field, not a local, so it still holds the last captured key after
			// this method returns.
			value = ReturnKey();
			// A key is accepted only when ReturnKey returns something other than "" or "Null";
			// anything else keeps the capture open for a later call.
			if (value != "" && value != "Null")
			{
				@global.KeyForward = value;
				// On the capture pass the label is uppercased without MouseButtonNameFix, so
				// "mouse 0" first shows as "MOUSE 0". It turns into "MOUSE 1" on the next call,
				// once the toggle is off and the else branch runs.
				KeyForward_value.text = value.ToUpper();
				// The toggle is switched off before IdenticalKeys runs. From then on this binding
				// takes the display branch, and the panel is hidden only after a key has been
				// accepted.
				KeyForward_toggle.isOn = false;
				// Passing "Forward" as ExKey keeps the binding just stored from being cleared as
				// its own duplicate.
				IdenticalKeys(value, "Forward");
				InputBlackPanel.enabled = false;
			}
		}
		else
		{
			// Shows the stored binding whenever no capture is in progress, so changes made
			// elsewhere, such as "?" from IdenticalKeys or SetDefaultControls, appear here on
			// every call.
			KeyForward_value.text = @global.KeyForward.ToUpper();
			MouseButtonNameFix(KeyForward_value);
		}
		if (KeyBack_toggle.isOn)
		{
			KeyBack_value.text = PressKeyText;
			KeyBack_value.color = Color.white;
			InputBlackPanel.enabled = true;
			// Each binding whose toggle is on calls ReturnKey separately within the same pass.
			value = ReturnKey();
			if (value != "" && value != "Null")
			{
				@global.KeyBack = value;
				KeyBack_value.text = value.ToUpper();
				KeyBack_toggle.isOn = false;
				IdenticalKeys(value, "Back");
				InputBlackPanel.enabled = false;
			}
		}
		else
		{
			KeyBack_value.text = @global.KeyBack.ToUpper();
			MouseButtonNameFix(KeyBack_value);
		}
		if (KeyLeft_toggle.isOn)
		{
			KeyLeft_value.text = PressKeyText;
			KeyLeft_value.color = Color.white;
			InputBlackPanel.enabled = true;
			value = ReturnKey();
			if (value != "" && value != "Null")
			{
				@global.KeyLeft = value;
				KeyLeft_value.text = value.ToUpper();
				KeyLeft_toggle.isOn = false;
				IdenticalKeys(value, "Left");
				InputBlackPanel.enabled = false;
			}
		}
		else
		{
			KeyLeft_value.text = @global.KeyLeft.ToUpper();
			MouseButtonNameFix(KeyLeft_value);
		}
		if (KeyRight_toggle.isOn)
		{
			KeyRight_value.text = PressKeyText;
			KeyRight_value.color = Color.white;
			InputBlackPanel.enabled = true;
			value = ReturnKey();
			if (value != "" && value != "Null")
			{
				@global.KeyRight = value;
				KeyRight_value.text = value.ToUpper();
				KeyRight_toggle.isOn = false;
				IdenticalKeys(value, "Right");
				InputBlackPanel.enabled = false;
			}
		}
		else
		{
			KeyRight_value.text = @global.KeyRight.ToUpper();
			MouseButtonNameFix(KeyRight_value);
		}
		if (KeyJump_toggle.isOn)
		{
			KeyJump_value.text = PressKeyText;
			KeyJump_value.color = Color.white;
			InputBlackPanel.enabled = true;
			value = ReturnKey();
			if (value != "" && value != "Null")
			{
				@global.KeyJump = value;
				KeyJump_value.text = value.ToUpper();
				KeyJump_toggle.isOn = false;
				IdenticalKeys(value, "Jump");
				InputBlackPanel.enabled = false;
			}
		}
		else
		{
			KeyJump_value.text = @global.KeyJump.ToUpper();
			MouseButtonNameFix(KeyJump_value);
		}
		if (KeyDash_toggle.isOn)
		{
			KeyDash_value.text = PressKeyText;
			KeyDash_value.color = Color.white;
			InputBlackPanel.enabled = true;
			value = ReturnKey();
			if (value != "" && value != "Null")
			{
				@global.KeyDash = value;
				KeyDash_value.text = value.ToUpper();
				KeyDash_toggle.isOn = false;
				IdenticalKeys(value, "Dash");
				InputBlackPanel.enabled = false;
			}
		}
		else
		{
			KeyDash_value.text = @global.KeyDash.ToUpper();
			MouseButtonNameFix(KeyDash_value);
		}
		if (KeySlowMo_toggle.isOn)
		{
			KeySlowMo_value.text = PressKeyText;
			KeySlowMo_value.color = Color.white;
			InputBlackPanel.enabled = true;
			value = ReturnKey();
			if (value != "" && value != "Null")
			{
				@global.KeySlowMo = value;
				KeySlowMo_value.text = value.ToUpper();
				KeySlowMo_toggle.isOn = false;
				IdenticalKeys(value, "SlowMo");
				InputBlackPanel.enabled = false;
			}
		}
		else
		{
			KeySlowMo_value.text = @global.KeySlowMo.ToUpper();
			MouseButtonNameFix(KeySlowMo_value);
		}
		if (KeyFlashlight_toggle.isOn)
		{
			KeyFlashlight_value.text = PressKeyText;
			KeyFlashlight_value.color = Color.white;
			InputBlackPanel.enabled = true;
			value = ReturnKey();
			if (value != "" && value != "Null")
			{
				@global.KeyFlashlight = value;
				KeyFlashlight_value.text = value.ToUpper();
				KeyFlashlight_toggle.isOn = false;
				IdenticalKeys(value, "Flashlight");
				InputBlackPanel.enabled = false;
			}
		}
		else
		{
			KeyFlashlight_value.text = @global.KeyFlashlight.ToUpper();
			MouseButtonNameFix(KeyFlashlight_value);
		}
		if (KeyAction_toggle.isOn)
		{
			KeyAction_value.text = PressKeyText;
			KeyAction_value.color = Color.white;
			InputBlackPanel.enabled = true;
			value = ReturnKey();
			if (value != "" && value != "Null")
			{
				@global.KeyAction = value;
				KeyAction_value.text = value.ToUpper();
				KeyAction_toggle.isOn = false;
				IdenticalKeys(value, "Action");
				InputBlackPanel.enabled = false;
			}
		}
		else
		{
			KeyAction_value.text = @global.KeyAction.ToUpper();
			MouseButtonNameFix(KeyAction_value);
		}
		if (KeyWeapon1_toggle.isOn)
		{
			KeyWeapon1_value.text = PressKeyText;
			KeyWeapon1_value.color = Color.white;
			InputBlackPanel.enabled = true;
			value = ReturnKey();
			if (value != "" && value != "Null")
			{
				@global.KeyWeapon1 = value;
				KeyWeapon1_value.text = value.ToUpper();
				KeyWeapon1_toggle.isOn = false;
				IdenticalKeys(value, "Weapon1");
				InputBlackPanel.enabled = false;
			}
		}
		else
		{
			KeyWeapon1_value.text = @global.KeyWeapon1.ToUpper();
			MouseButtonNameFix(KeyWeapon1_value);
		}
		if (KeyWeapon2_toggle.isOn)
		{
			KeyWeapon2_value.text = PressKeyText;
			KeyWeapon2_value.color = Color.white;
			InputBlackPanel.enabled = true;
			value = ReturnKey();
			if (value != "" && value != "Null")
			{
				@global.KeyWeapon2 = value;
				KeyWeapon2_value.text = value.ToUpper();
				KeyWeapon2_toggle.isOn = false;
				IdenticalKeys(value, "Weapon2");
				InputBlackPanel.enabled = false;
			}
		}
		else
		{
			KeyWeapon2_value.text = @global.KeyWeapon2.ToUpper();
			MouseButtonNameFix(KeyWeapon2_value);
		}
		if (KeyWeapon3_toggle.isOn)
		{
			KeyWeapon3_value.text = PressKeyText;
			KeyWeapon3_value.color = Color.white;
			InputBlackPanel.enabled = true;
			value = ReturnKey();
			if (value != "" && value != "Null")
			{
				@global.KeyWeapon3 = value;
				KeyWeapon3_value.text = value.ToUpper();
				KeyWeapon3_toggle.isOn = false;
				IdenticalKeys(value, "Weapon3");
				InputBlackPanel.enabled = false;
			}
		}
		else
		{
			KeyWeapon3_value.text = @global.KeyWeapon3.ToUpper();
			MouseButtonNameFix(KeyWeapon3_value);
		}
		if (KeyWeapon4_toggle.isOn)
		{
			KeyWeapon4_value.text = PressKeyText;
			KeyWeapon4_value.color = Color.white;
			InputBlackPanel.enabled = true;
			value = ReturnKey();
			if (value != "" && value != "Null")
			{
				@global.KeyWeapon4 = value;
				KeyWeapon4_value.text = value.ToUpper();
				KeyWeapon4_toggle.isOn = false;
				IdenticalKeys(value, "Weapon4");
				InputBlackPanel.enabled = false;
			}
		}
		else
		{
			KeyWeapon4_value.text = @global.KeyWeapon4.ToUpper();
			MouseButtonNameFix(KeyWeapon4_value);
		}
		if (KeyWeapon5_toggle.isOn)
		{
			KeyWeapon5_value.text = PressKeyText;
			KeyWeapon5_value.color = Color.white;
			InputBlackPanel.enabled = true;
			value = ReturnKey();
			if (value != "" && value != "Null")
			{
				@global.KeyWeapon5 = value;
				KeyWeapon5_value.text = value.ToUpper();
				KeyWeapon5_toggle.isOn = false;
				IdenticalKeys(value, "Weapon5");
				InputBlackPanel.enabled = false;
			}
		}
		else
		{
			KeyWeapon5_value.text = @global.KeyWeapon5.ToUpper();
			MouseButtonNameFix(KeyWeapon5_value);
		}
		if (KeyWeapon6_toggle.isOn)
		{
			KeyWeapon6_value.text = PressKeyText;
			KeyWeapon6_value.color = Color.white;
			InputBlackPanel.enabled = true;
			value = ReturnKey();
			if (value != "" && value != "Null")
			{
				@global.KeyWeapon6 = value;
				KeyWeapon6_value.text = value.ToUpper();
				KeyWeapon6_toggle.isOn = false;
				IdenticalKeys(value, "Weapon6");
				InputBlackPanel.enabled = false;
			}
		}
		else
		{
			KeyWeapon6_value.text = @global.KeyWeapon6.ToUpper();
			MouseButtonNameFix(KeyWeapon6_value);
		}
		if (KeyWeapon7_toggle.isOn)
		{
			KeyWeapon7_value.text = PressKeyText;
			KeyWeapon7_value.color = Color.white;
			InputBlackPanel.enabled = true;
			value = ReturnKey();
			if (value != "" && value != "Null")
			{
				@global.KeyWeapon7 = value;
				KeyWeapon7_value.text = value.ToUpper();
				KeyWeapon7_toggle.isOn = false;
				IdenticalKeys(value, "Weapon7");
				InputBlackPanel.enabled = false;
			}
		}
		else
		{
			KeyWeapon7_value.text = @global.KeyWeapon7.ToUpper();
			MouseButtonNameFix(KeyWeapon7_value);
		}
		if (KeyWeapon8_toggle.isOn)
		{
			KeyWeapon8_value.text = PressKeyText;
			KeyWeapon8_value.color = Color.white;
			InputBlackPanel.enabled = true;
			value = ReturnKey();
			if (value != "" && value != "Null")
			{
				@global.KeyWeapon8 = value;
				KeyWeapon8_value.text = value.ToUpper();
				KeyWeapon8_toggle.isOn = false;
				IdenticalKeys(value, "Weapon8");
				InputBlackPanel.enabled = false;
			}
		}
		else
		{
			KeyWeapon8_value.text = @global.KeyWeapon8.ToUpper();
			MouseButtonNameFix(KeyWeapon8_value);
		}
		if (KeyWeapon9_toggle.isOn)
		{
			KeyWeapon9_value.text = PressKeyText;
			KeyWeapon9_value.color = Color.white;
			InputBlackPanel.enabled = true;
			value = ReturnKey();
			if (value != "" && value != "Null")
			{
				@global.KeyWeapon9 = value;
				KeyWeapon9_value.text = value.ToUpper();
				KeyWeapon9_toggle.isOn = false;
				IdenticalKeys(value, "Weapon9");
				InputBlackPanel.enabled = false;
			}
		}
		else
		{
			KeyWeapon9_value.text = @global.KeyWeapon9.ToUpper();
			MouseButtonNameFix(KeyWeapon9_value);
		}
		if (KeyWeapon10_toggle.isOn)
		{
			KeyWeapon10_value.text = PressKeyText;
			KeyWeapon10_value.color = Color.white;
			InputBlackPanel.enabled = true;
			value = ReturnKey();
			if (value != "" && value != "Null")
			{
				@global.KeyWeapon10 = value;
				KeyWeapon10_value.text = value.ToUpper();
				KeyWeapon10_toggle.isOn = false;
				IdenticalKeys(value, "Weapon10");
				InputBlackPanel.enabled = false;
			}
		}
		else
		{
			KeyWeapon10_value.text = @global.KeyWeapon10.ToUpper();
			MouseButtonNameFix(KeyWeapon10_value);
		}
		if (KeyAttack1_toggle.isOn)
		{
			KeyAttack1_value.text = PressKeyText;
			KeyAttack1_value.color = Color.white;
			InputBlackPanel.enabled = true;
			value = ReturnKey();
			if (value != "" && value != "Null")
			{
				@global.KeyAttack1 = value;
				KeyAttack1_value.text = value.ToUpper();
				KeyAttack1_toggle.isOn = false;
				IdenticalKeys(value, "Attack1");
				InputBlackPanel.enabled = false;
			}
		}
		else
		{
			KeyAttack1_value.text = @global.KeyAttack1.ToUpper();
			MouseButtonNameFix(KeyAttack1_value);
		}
		// Attack2 is processed last, so a duplicate it clears in an earlier binding shows as "?"
		// only on the next call to this method.
		if (KeyAttack2_toggle.isOn)
		{
			KeyAttack2_value.text = PressKeyText;
			KeyAttack2_value.color = Color.white;
			InputBlackPanel.enabled = true;
			value = ReturnKey();
			if (value != "" && value != "Null")
			{
				@global.KeyAttack2 = value;
				KeyAttack2_value.text = value.ToUpper();
				KeyAttack2_toggle.isOn = false;
				IdenticalKeys(value, "Attack2");
				InputBlackPanel.enabled = false;
			}
		}
		else
		{
			KeyAttack2_value.text = @global.KeyAttack2.ToUpper();
			MouseButtonNameFix(KeyAttack2_value);
		}
	}

				private void MouseButtonNameFix(Text Key)
	{
		if (Key.text == "MOUSE 0")
		{
			Key.text = "MOUSE 1";
		}
		else if (Key.text == "MOUSE 1")
		{
			Key.text = "MOUSE 2";
		}
		else if (Key.text == "MOUSE 2")
		{
			Key.text = "MOUSE 3";
		}
		else if (Key.text == "MOUSE 3")
		{
			Key.text = "MOUSE 4";
		}
		else if (Key.text == "MOUSE 4")
		{
			Key.text = "MOUSE 5";
		}
		else if (Key.text == "MOUSE 5")
		{
			Key.text = "MOUSE 6";
		}
		else if (Key.text == "MOUSE 6")
		{
			Key.text = "MOUSE 7";
		}
	}

			/// <summary>
			/// These handlers only switch a binding's toggle on. The key capture itself happens on
			/// the next ControlsSet call, which shows the prompt and waits for ReturnKey. Calling a
			/// handler while its capture is already running has no extra effect.
			/// </summary>
			public void on_Forward_toggle()
	{
		KeyForward_toggle.isOn = true;
	}

		/// <summary>
		/// Starts capture for the Back binding on the next ControlsSet call.
		/// </summary>
		public void on_Back_toggle()
	{
		KeyBack_toggle.isOn = true;
	}

		/// <summary>
		/// Starts capture for the Left binding on the next ControlsSet call.
		/// </summary>
		public void on_Left_toggle()
	{
		KeyLeft_toggle.isOn = true;
	}

		/// <summary>
		/// Starts capture for the Right binding on the next ControlsSet call.
		/// </summary>
		public void on_Right_toggle()
	{
		KeyRight_toggle.isOn = true;
	}

		/// <summary>
		/// Starts capture for the Jump binding on the next ControlsSet call.
		/// </summary>
		public void on_Jump_toggle()
	{
		KeyJump_toggle.isOn = true;
	}
}
