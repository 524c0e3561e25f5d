/*
 * Runs the menu's per-frame loop. Each Update advances timers for the volume slider, periodic stat
 * saving and slow motion, and reads hotkeys. It then computes Time.timeScale from three factors
 * kept in global: timeScaleG, timeScaleF and timeScaleWeapon. The black, white, pain, death and
 * loading-text fades are driven by alpha values in global that other code raises; each frame this
 * code writes each alpha to its graphic, decays it and enables or disables the graphic. Navigation
 * between screens goes through the Window string: the Open methods set it and redraw, and Back
 * moves it up one level, saving options when leaving option screens.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;

public partial class Menu : MonoBehaviour
{
    /// <summary>
    /// The order of steps matters. Timers and slow-motion input first change timeScaleG and
    /// timeScaleF, then both are clamped. After that the fades and menu widgets are drawn and the
    /// Back input is handled. Time.timeScale is written last, so it is built from factors that have
    /// already been updated and clamped this frame.
    /// </summary>
    private void Update()
    {
        SetSaveLoad();

        //Время показа звука в слайдере
        if (SliderSoundRate > 0)
        {
            // Counts down in real time, so it keeps running while the open menu holds
            // Time.timeScale near zero.
            SliderSoundRate -= Time.unscaledDeltaTime;
        }

        // Сохранение статы
        if (SaveStatRate < 2)
        {
            // Accumulates scaled time, so the save interval follows the time scale. At timeScale 1
            // SaveStat runs about every 2 seconds, at 0.5 about every 4 real seconds, and with the
            // menu's 0.000001 it practically never runs.
            SaveStatRate += Time.deltaTime;
        }
        else
        {
            // Resets to 0 instead of subtracting 2, so any time past the 2-second mark is dropped
            // rather than carried into the next interval.
            SaveStatRate = 0;
            SaveStat();
        }

        //Секундомер
        global.ClocSeconds += Time.deltaTime;
        // Called every frame but does nothing until global.OpenThanksForPlaying is set; the method
        // clears that flag itself.
        OpenThanksForPlaying();


        // Пасхалка - включить полный доступ
        if (Input.GetKey(KeyCode.F1) && Input.GetKey(KeyCode.F3) && !global.GameIsAvailable)
        {
            // Holding F1 and F3 together unlocks the game. The !GameIsAvailable guard makes this
            // fire once, because the flag becomes true here. The black fade set to 1 hides the
            // redraw.
            global.BlackPanelFadeAlpha = 1;
            global.GameIsAvailable = true;
            DrawMenu();
            PlaySoundGameUnlocked();
        }

        // PC / KBM
        SetTumblerDrawMenu();
        // PC / KBM

        //Тестерская пасхалка
        if (global.DevMode)
        {
            // Нормализовать TimeScaleF
            if (Input.GetKey(KeyCode.I))
            {
                global.timeScaleF = 1;
            }

            // TimeScaleF Увеличить
            if (Input.GetKey(KeyCode.O) && global.timeScaleF <= 4)
            {
                // Raises timeScaleF by 2.5 per real second while it is at or below 4. Holding O
                // from 1 reaches 4 after 1.2 s, and any overshoot is trimmed by the clamp further
                // down in the same frame.
                global.timeScaleF += 2.5f * Time.unscaledDeltaTime;
            }

            // TimeScaleF Уменьшить
            if (Input.GetKey(KeyCode.P) && global.timeScaleF >= 0.1f)
            {
                // Lowers timeScaleF by 1.5 per real second while it is at or above 0.1. Holding P
                // from 1 reaches 0.1 after 0.6 s, and the clamp below stops it there.
                global.timeScaleF -= 1.5f * Time.unscaledDeltaTime;
            }

            // Ограничение таймера SlowMo при Timescale > 1
            if (global.SlowMoBonusTimer > 4)
            {
                // In dev mode the slow-motion timer is capped at 4 real seconds, whatever set it
                // higher.
                global.SlowMoBonusTimer = 4;
            }

            // Нормализовать TimeScaleG (на всякий случай)
            if (!Input.GetKey(KeyCode.P) && !Input.GetKey(KeyCode.O) && global.SlowMoBonusTimer <= 0 && global.Health > 0 && global.timeScaleG > 0.95f)
            {
                // Snaps timeScaleG straight to 1 once it is above 0.95, skipping the tail of the
                // gradual recovery further down. This only happens when neither speed key is held,
                // slow motion is off and the player is alive.
                global.timeScaleG = 1;
            }
        }

        // ВРЕМЯ ДЕЙСТВИЯ БОНУСА ЭНЕРГИИ
        if (global.EnergyBonusTimer > 0)
        {
            // Runs on scaled time at double rate. A timer of 10 expires after 5 s at timeScale 1
            // and lasts longer under slow motion.
            global.EnergyBonusTimer -= Time.deltaTime * 2;
        }

        // ВРЕМЯ ДЕЙСТВИЯ SLOWMO
        if (global.SlowMoBonusTimer > 0)
        {
            // Unscaled, so the slow motion that this timer itself causes does not stretch its own
            // length: a value of 3 lasts 3 real seconds.
            global.SlowMoBonusTimer -= Time.unscaledDeltaTime;
        }

        // АКТИВИЗИРОВАТЬ SLOWMO / ДЕАКТИВИРОВАТЬ SLOWMO
        if (!global.Menu && global.BlackPanelFadeAlpha <= 0 && global.TimeSelectWeaponStopTime <= 0)
        {
            // Slow-motion input is read only during play, after the black fade has fully cleared
            // and while no weapon-select slowdown is running.
            if (global.SlowMo > 0)
            {
                // Activation spends one charge from global.SlowMo and starts a 3-second timer.
                // Requiring the timer at or below 0 stops a second press from stacking or
                // re-spending a charge.
                if (Input.GetKeyDown(global.KeySlowMo) && global.SlowMoBonusTimer <= 0)
                {
                    global.SlowMoBonusTimer = 3;
                    global.PlaySoundSlowMoOn = true;
                    OneTimePlaySoundSlowMoOff = true; // <-- Если игрок успеет активировать и деактивировать slowmo при TineScaleG >1
                    global.SlowMo--;
                }
            }
            else
            {
                if (Input.GetKeyDown(global.KeySlowMo) && global.SlowMoBonusTimer <= 0)
                {
                    // With no charges left, the press only raises requests that other code
                    // consumes: an error sound flag, an alarm image alpha of 2 and a 1.5 s error
                    // text timer.
                    global.PlayerPlaySoundErrorSlowMo = true;
                    global.SlowMoAlarmImageAlpha = 2;
                    global.SlowMoErrorTextTimer = 1.5f;
                }
            }

            // Отменить действие SlowMo
            if (Input.GetKeyDown(global.KeySlowMo) && global.SlowMoBonusTimer > 0 && global.SlowMoBonusTimer < 3 && global.SlowMo >= 0)
            {
                // The enclosing condition needs the timer strictly below 3. The press that just
                // set it to exactly 3 above therefore cannot also cancel it in the same frame. A
                // later press sets the timer to 0, which lets the recovery branch below raise
                // timeScaleG again.
                if (global.SlowMoBonusTimer > 0)
                {
                    global.PlaySoundSlowMoOff = true;
                }
                global.SlowMoBonusTimer = 0;
            }
        }

        // TIMESCALE НОРМАЛИЗАЦИЯ (СЛОУМО ДЕЙСТВУЕТ)
        if (global.SlowMoBonusTimer > 0 && global.timeScaleG > 0.4f)
        {
            // While slow motion runs, timeScaleG falls 2 per real second until it passes 0.4. From
            // 1 this takes 0.3 s, and the clamp below then holds it at 0.4.
            global.timeScaleG -= Time.unscaledDeltaTime * 2;
        }

        // TIMESCALE НОРМАЛИЗАЦИЯ (8+ ИЛИ ИГРОК УМЕР ИЛИ МЕНЮ ПАУЗЫ)
        if (global.Health <= 0 && !global.Menu)
        {
            // After death outside the menu, timeScaleG sinks 0.2 per real second toward 0.2. The
            // minimum clamp below keeps it at 0.4 or more, so from 1 it reaches that floor after 3
            // real seconds.
            if (global.timeScaleG > 0.2f)
            {
                global.timeScaleG -= 0.2f * Time.unscaledDeltaTime;
            }
        }
        else
        {
            // When alive, outside the menu and without slow motion, timeScaleG climbs back 1 per
            // real second. From the 0.4 floor, the snap at 0.95 or the clamp at 1 is reached in
            // about 0.6 s.
            if (global.timeScaleG < 1 && !global.Menu && global.SlowMoBonusTimer <= 0)
            {
                // !!! !Если одновременно включены SlowMo И TimeScaleF и игрок выключает slowmo во время сильного затемнения и замедления,
                // !что бы не произошло "подвисания" в конце (игрок думает, что slowmo включена, но на самом деле уже не работает),
                // !Играет дополнительно эффект "выключения слоумо" длительностью равно врему, при котором timeScaleF окончательно снижает timeScaleG до 1.!!!
                if (OneTimePlaySoundSlowMoOff)
                {
                    // The flag is cleared before the sound is requested, so the off sound plays
                    // once per activation even though this branch runs on every recovering frame.
                    OneTimePlaySoundSlowMoOff = false;
                    global.PlaySoundSlowMoOff = true;
                }
                global.timeScaleG += Time.unscaledDeltaTime * 1;
            }
        }


        // ОГРАНИЧЕНИЕ TIMESCALE МИН
        if (global.timeScaleG < 0.4f)
        {
            // With these clamps timeScaleG stays within 0.4 to 1 and timeScaleF within 0.1 to 4.
            // Their product therefore lies between 0.04 and 4 before the weapon factor is applied.
            global.timeScaleG = 0.4f;
        }
        // ОГРАНИЧЕНИЕ TIMESCALE МАКС
        if (global.timeScaleG > 1)
        {
            global.timeScaleG = 1;
        }

        // ОГРАНИЧЕНИЕ TIMESCALEF MIN
        if (global.timeScaleF < 0.1f)
        {
            // Done after the dev-mode keys, so holding P or O can never push timeScaleF out of its
            // range for longer than part of one frame.
            global.timeScaleF = 0.1f;
        }
        // ОГРАНИЧЕНИЕ TIMESCALEF MAX
        if (global.timeScaleF > 4)
        {
            global.timeScaleF = 4;
        }

        // ПОЛУЧЕНИЕ ИМЕНИ СЦЕНЫ
        global.CurrentScene = SceneManager.GetActiveScene().name;

        // ------------------------ ОТРИСОВКА ВСЕГО И ВСЯВСЕГО -------------------------

        // Set General Volume
        SetGeneralVolume();

        // Скрыть черный экран
        BlackPanelFadeShow();

        // Показать титры при смерти
        DeathPanelFadeShow();

        // Показать мигание при получении урона
        PainPanelFadeShow();

        // Скрыть белый экран
        WhitePanelFadeShow();

        // Показать текст при сохранении
        LoadingTextShow();


        // Закрытить все дропдауны
        DelayedClosingDropdown();

        // Draw timelime image
        if (global.Menu)
        {
            // These widgets are refreshed only while the menu is open; during play they keep their
            // last state.
            TimelineImageDraw();

            // Draw Checkpoint and Images
            DrawCheckpointTextAndImages();

            // Controls
            ControlsSet();

            // Set Color Key Value
            SetColorKeyValue();
        }

        // Бессмертный читерский режим
        GodMode();

        // Читы
        Cheats();

        // Set text for testers
        MessageForTestersSetText();

        // Показать dev кнопку в меню
        ShowDevButtonGO();

        // -------------------------------- ДЕЙСТВИЯ НАЖАТИЯ КЛАВИШ  --------------------------------

        // ФУНКЦИИ ESCAPE-МЕНЮ
        if (Input.GetButtonDown("Back"))
        {
            // The "Back" input button drives both moving up from a submenu and toggling the pause
            // menu; which one happens depends on Window.
            Back();
        }

        // ---------------------- ТАЙМ СКЕЙЛ КОНТРОЛЬ -------------------------------------------

        // TIMESCALE = 0 ЕСЛИ МЕНЮ
        if (global.Menu)
        {
            // While the menu is open, time is scaled to a tiny positive value rather than zero.
            // Anything using Time.deltaTime practically stops, while the unscaled fades and timers
            // in this class keep running.
            Time.timeScale = 0.000001f;
        }
        else
        {
            // ВЫБОР ОРУЖИЯ (ТАЙМ-СЛОУ ПРИ ВЫБОРЕ ОРУЖИЯ)
            if (Input.GetAxis("Mouse ScrollWheel") != 0 && !global.Menu && global.LastWeaponSelect != 0 && global.BlackPanelFadeAlpha <= 0 && global.Health > 0 && global.WeaponSelect != 0 && global.PlayerMoveStopTimer <= 0)
            {
                // Each scroll tick during play re-arms a 0.3 s slowdown, provided a weapon is
                // selected, the fade is clear, the player is alive and movement is not blocked.
                global.TimeSelectWeaponStopTime = 0.3f;
            }

            // ОТМЕНИТЬ ТАЙМ-СЛОУ ПРИ ВЫБОРЕ ОРУЖИЯ ПО НАЖАТИЮ КЛАВИШ МЫШИ
            if ((Input.GetButtonDown("Fire1") || Input.GetButtonDown("Fire2")))
            {
                if (global.TimeSelectWeaponStopTime > 0)
                {
                    // Either mouse button ends the weapon-select slowdown at once, so firing
                    // restores normal speed without waiting out the 0.3 s.
                    global.TimeSelectWeaponStopTime = 0;
                }
            }

            // ТАЙМВЕЙТ СКАТ ТАЙМ-СЛОУ ПРИ ВЫБОРЕ ОРУЖИЯ
            if (global.TimeSelectWeaponStopTime > 0)
            {
                // Counts down in real time, so the slowdown lasts 0.3 real seconds even though the
                // game itself is almost frozen.
                global.TimeSelectWeaponStopTime -= Time.unscaledDeltaTime;
            }
            if (global.TimeSelectWeaponStopTime <= 0)
            {
                // The clamps above keep the product positive, so the branch that sets 1 applies
                // only if a factor is at or below zero.
                if (global.timeScaleG * global.timeScaleF > 0)
                {
                    // Example: with slow motion at timeScaleG 0.4, timeScaleF 1 and
                    // timeScaleWeapon 1, the game runs at 0.4.
                    Time.timeScale = global.timeScaleG * global.timeScaleF * global.timeScaleWeapon;
                }
                else
                {
                    Time.timeScale = 1;
                }

                // The weapon factor returns to 1 after the slowdown ends.
                global.timeScaleWeapon = 1;
            }
            else
            {
                global.timeScaleWeapon = 0.1f;
                // During the weapon-select slowdown the extra factors are 0.1 and 0.05. At normal
                // speed, 1 × 1 × 0.1 × 0.05 gives a timeScale of 0.005.
                Time.timeScale = global.timeScaleG * global.timeScaleF * global.timeScaleWeapon * 0.05f;
            }
        }
    }

    // Draw timelime image
    void TimelineImageDraw()
    {
        // Enables only the timeline slider whose index, 0 to 31, equals global.WaveNumber and
        // disables every other one. A WaveNumber outside that range leaves all of them disabled.
        // Each slider is written only when its state differs from the wanted one.
        if (global.Menu)
        {

            if (global.WaveNumber == 0)
            {
                if (TimelineSlider0.enabled == false)
                {
                    TimelineSlider0.enabled = true;
                }
            }
            else
            {
                if (TimelineSlider0.enabled == true)
                {
                    TimelineSlider0.enabled = false;
                }
            }

            if (global.WaveNumber == 1)
            {
                if (TimelineSlider1.enabled == false)
                {
                    TimelineSlider1.enabled = true;
                }
            }
            else
            {
                if (TimelineSlider1.enabled == true)
                {
                    TimelineSlider1.enabled = false;
                }
            }

            if (global.WaveNumber == 2)
            {
                if (TimelineSlider2.enabled == false)
                {
                    TimelineSlider2.enabled = true;
                }
            }
            else
            {
                if (TimelineSlider2.enabled == true)
                {
                    TimelineSlider2.enabled = false;
                }
            }

            if (global.WaveNumber == 3)
            {
                if (TimelineSlider3.enabled == false)
                {
                    TimelineSlider3.enabled = true;
                }
            }
            else
            {
                if (TimelineSlider3.enabled == true)
                {
                    TimelineSlider3.enabled = false;
                }
            }

            if (global.WaveNumber == 4)
            {
                if (TimelineSlider4.enabled == false)
                {
                    TimelineSlider4.enabled = true;
                }
            }
            else
            {
                if (TimelineSlider4.enabled == true)
                {
                    TimelineSlider4.enabled = false;
                }
            }

            if (global.WaveNumber == 5)
            {
                if (TimelineSlider5.enabled == false)
                {
                    TimelineSlider5.enabled = true;
                }
            }
            else
            {
                if (TimelineSlider5.enabled == true)
                {
                    TimelineSlider5.enabled = false;
                }
            }

            if (global.WaveNumber == 6)
            {
                if (TimelineSlider6.enabled == false)
                {
                    TimelineSlider6.enabled = true;
                }
            }
            else
            {
                if (TimelineSlider6.enabled == true)
                {
                    TimelineSlider6.enabled = false;
                }
            }

            if (global.WaveNumber == 7)
            {
                if (TimelineSlider7.enabled == false)
                {
                    TimelineSlider7.enabled = true;
                }
            }
            else
            {
                if (TimelineSlider7.enabled == true)
                {
                    TimelineSlider7.enabled = false;
                }
            }

            if (global.WaveNumber == 8)
            {
                if (TimelineSlider8.enabled == false)
                {
                    TimelineSlider8.enabled = true;
                }
            }
            else
            {
                if (TimelineSlider8.enabled == true)
                {
                    TimelineSlider8.enabled = false;
                }
            }

            if (global.WaveNumber == 9)
            {
                if (TimelineSlider9.enabled == false)
                {
                    TimelineSlider9.enabled = true;
                }
            }
            else
            {
                if (TimelineSlider9.enabled == true)
                {
                    TimelineSlider9.enabled = false;
                }
            }

            if (global.WaveNumber == 10)
            {
                if (TimelineSlider10.enabled == false)
                {
                    TimelineSlider10.enabled = true;
                }
            }
            else
            {
                if (TimelineSlider10.enabled == true)
                {
                    TimelineSlider10.enabled = false;
                }
            }

            if (global.WaveNumber == 11)
            {
                if (TimelineSlider11.enabled == false)
                {
                    TimelineSlider11.enabled = true;
                }
            }
            else
            {
                if (TimelineSlider11.enabled == true)
                {
                    TimelineSlider11.enabled = false;
                }
            }

            if (global.WaveNumber == 12)
            {
                if (TimelineSlider12.enabled == false)
                {
                    TimelineSlider12.enabled = true;
                }
            }
            else
            {
                if (TimelineSlider12.enabled == true)
                {
                    TimelineSlider12.enabled = false;
                }
            }

            if (global.WaveNumber == 13)
            {
                if (TimelineSlider13.enabled == false)
                {
                    TimelineSlider13.enabled = true;
                }
            }
            else
            {
                if (TimelineSlider13.enabled == true)
                {
                    TimelineSlider13.enabled = false;
                }
            }

            if (global.WaveNumber == 14)
            {
                if (TimelineSlider14.enabled == false)
                {
                    TimelineSlider14.enabled = true;
                }
            }
            else
            {
                if (TimelineSlider14.enabled == true)
                {
                    TimelineSlider14.enabled = false;
                }
            }

            if (global.WaveNumber == 15)
            {
                if (TimelineSlider15.enabled == false)
                {
                    TimelineSlider15.enabled = true;
                }
            }
            else
            {
                if (TimelineSlider15.enabled == true)
                {
                    TimelineSlider15.enabled = false;
                }
            }

            if (global.WaveNumber == 16)
            {
                if (TimelineSlider16.enabled == false)
                {
                    TimelineSlider16.enabled = true;
                }
            }
            else
            {
                if (TimelineSlider16.enabled == true)
                {
                    TimelineSlider16.enabled = false;
                }
            }

            if (global.WaveNumber == 17)
            {
                if (TimelineSlider17.enabled == false)
                {
                    TimelineSlider17.enabled = true;
                }
            }
            else
            {
                if (TimelineSlider17.enabled == true)
                {
                    TimelineSlider17.enabled = false;
                }
            }

            if (global.WaveNumber == 18)
            {
                if (TimelineSlider18.enabled == false)
                {
                    TimelineSlider18.enabled = true;
                }
            }
            else
            {
                if (TimelineSlider18.enabled == true)
                {
                    TimelineSlider18.enabled = false;
                }
            }

            if (global.WaveNumber == 19)
            {
                if (TimelineSlider19.enabled == false)
                {
                    TimelineSlider19.enabled = true;
                }
            }
            else
            {
                if (TimelineSlider19.enabled == true)
                {
                    TimelineSlider19.enabled = false;
                }
            }

            if (global.WaveNumber == 20)
            {
                if (TimelineSlider20.enabled == false)
                {
                    TimelineSlider20.enabled = true;
                }
            }
            else
            {
                if (TimelineSlider20.enabled == true)
                {
                    TimelineSlider20.enabled = false;
                }
            }

            if (global.WaveNumber == 21)
            {
                if (TimelineSlider21.enabled == false)
                {
                    TimelineSlider21.enabled = true;
                }
            }
            else
            {
                if (TimelineSlider21.enabled == true)
                {
                    TimelineSlider21.enabled = false;
                }
            }

            if (global.WaveNumber == 22)
            {
                if (TimelineSlider22.enabled == false)
                {
                    TimelineSlider22.enabled = true;
                }
            }
            else
            {
                if (TimelineSlider22.enabled == true)
                {
                    TimelineSlider22.enabled = false;
                }
            }

            if (global.WaveNumber == 23)
            {
                if (TimelineSlider23.enabled == false)
                {
                    TimelineSlider23.enabled = true;
                }
            }
            else
            {
                if (TimelineSlider23.enabled == true)
                {
                    TimelineSlider23.enabled = false;
                }
            }

            if (global.WaveNumber == 24)
            {
                if (TimelineSlider24.enabled == false)
                {
                    TimelineSlider24.enabled = true;
                }
            }
            else
            {
                if (TimelineSlider24.enabled == true)
                {
                    TimelineSlider24.enabled = false;
                }
            }

            if (global.WaveNumber == 25)
            {
                if (TimelineSlider25.enabled == false)
                {
                    TimelineSlider25.enabled = true;
                }
            }
            else
            {
                if (TimelineSlider25.enabled == true)
                {
                    TimelineSlider25.enabled = false;
                }
            }

            if (global.WaveNumber == 26)
            {
                if (TimelineSlider26.enabled == false)
                {
                    TimelineSlider26.enabled = true;
                }
            }
            else
            {
                if (TimelineSlider26.enabled == true)
                {
                    TimelineSlider26.enabled = false;
                }
            }

            if (global.WaveNumber == 27)
            {
                if (TimelineSlider27.enabled == false)
                {
                    TimelineSlider27.enabled = true;
                }
            }
            else
            {
                if (TimelineSlider27.enabled == true)
                {
                    TimelineSlider27.enabled = false;
                }
            }

            if (global.WaveNumber == 28)
            {
                if (TimelineSlider28.enabled == false)
                {
                    TimelineSlider28.enabled = true;
                }
            }
            else
            {
                if (TimelineSlider28.enabled == true)
                {
                    TimelineSlider28.enabled = false;
                }
            }

            if (global.WaveNumber == 29)
            {
                if (TimelineSlider29.enabled == false)
                {
                    TimelineSlider29.enabled = true;
                }
            }
            else
            {
                if (TimelineSlider29.enabled == true)
                {
                    TimelineSlider29.enabled = false;
                }
            }

            if (global.WaveNumber == 30)
            {
                if (TimelineSlider30.enabled == false)
                {
                    TimelineSlider30.enabled = true;
                }
            }
            else
            {
                if (TimelineSlider30.enabled == true)
                {
                    TimelineSlider30.enabled = false;
                }
            }

            // Последняя карта
            if (global.WaveNumber == 31)
            {
                // Index 31 is the last slot; no slider exists beyond it.
                if (TimelineSlider31.enabled == false)
                {
                    TimelineSlider31.enabled = true;
                }
            }
            else
            {
                if (TimelineSlider31.enabled == true)
                {
                    TimelineSlider31.enabled = false;
                }
            }
        }
    }

    //====================================ЧИТЕРСКИЙ РЕЖИМ==========================================================================
    //===Онли4терам==============================================================================================================

    // Click Version Button
    public void VersionButton()
    {
        // Each click adds one to a counter in global. Clicks 1 to 9 play the submit sound. Click
        // 10 plays the cheat and submit sounds and opens the cheat panel. Clicks past 10 play
        // nothing, until CloseCheatsPanel resets the counter.
        global.CheatsActivatedInt += 1; // <-- Чтобы активировать режим читера - нужно 10 раз нажать на надпись "VERSION" в меню паузы

        if (global.CheatsActivatedInt < 10)
        {
            PlaySoundSubmit();
        }

        // Если 10 раз была нажата кнопка ВЕРСИЯ, показать панель с читами
        if (global.CheatsActivatedInt == 10)
        {
            // Comparing for exactly 10 means the activation sounds play once, even if the button
            // keeps being clicked.
            PlaySoundCheats();
            PlaySoundSubmit();
            global.CheatsActivated = true;
        }
    }

    // Кнопка закрыть панель чита-ебра
    public void CloseCheatsPanel()
    {
        // Closing the panel also turns off god mode and the weapon effect, so every cheat is
        // undone. Resetting the counter means another ten clicks are needed to reopen it.
        PlaySoundSubmit();
        global.CheatsActivated = false;
        global.CheatsActivatedInt = 0;
        global.GodMode = false;
        global.WeaponFun = false;
    }

    // Включение эффекта оружия FunMode
    public void WeaponFunOn()
    {
        // Only sets the flag; CloseCheatsPanel is what clears it.
        global.WeaponFun = true;
    }

    // Читы
    public void Cheats()
    {
        // Открыть панель читов
        if (global.CheatsActivated)
        {
            // Runs every frame from Update, so the panel follows the flag even while the menu is
            // closed.
            CheatsPanel.SetActive(true);
        }
        else
        {
            CheatsPanel.SetActive(false);
        }

        if (global.Menu)
        {
            // Включить\выключить read only маску
            if (global.CheatsActivated)
            {
                // Fades the image in or out at 1 per real second, so a full fade takes about 1 s.
                // Outside the menu the alpha is left where it stopped.
                if (global.HeadEyesImageAlpha < 1)
                {
                    global.HeadEyesImageAlpha += Time.unscaledDeltaTime;
                }
            }
            else
            {
                if (global.HeadEyesImageAlpha > 0)
                {
                    global.HeadEyesImageAlpha -= Time.unscaledDeltaTime;
                }
            }


            // Задать alpha Для HeadEyesImage
            Color c = HeadEyesImage.color;
            // Color is a struct, so it is copied, its alpha changed, and the copy assigned back to
            // the image.
            c.a = global.HeadEyesImageAlpha;
            HeadEyesImage.color = c;
        }
    }
    //=========================================================================//===========================
    //===========================================================================================================================


    // Игнорировать смену выбора окна
    public void OnApplicationFocus(bool hasFocus)
    {
    }

    // Бессмертный читерский режим
    private void GodMode()
    {
        // Copies the global flag into the toggle every frame. The toggle therefore shows changes
        // made by GODMODEOn or CloseCheatsPanel without separate updates.
        GodModeToggle.isOn = global.GodMode;
    }

    // Кнопка Тумблер Бессмертного читерского режима
    public void GODMODETumbler()
    {
        // Only switching god mode on gives feedback: a half-strength pain flash and the god-mode
        // sound. Switching it off is silent.
        global.GodMode = !global.GodMode;

        // Если включен чит, играть sound и вспышку
        if (global.GodMode)
        {
            global.PainPanelFadeAlpha = .5f;
            audioS.PlayOneShot(GodModeSound);
        }
    }

    // Кнопка Включить Бессмертный читерский режим
    public void GODMODEOn()
    {
        // Always turns god mode on; every call repeats the flash and the submit sound, even if it
        // was already on.
        global.GodMode = true;

        if (global.GodMode)
        {
            global.PainPanelFadeAlpha = .5f;
            audioS.PlayOneShot(SubmitSound);
        }
    }

    /// <summary>
    /// Uses the same pattern as the other fades. The alpha is written to the graphic first and then
    /// decayed, so the graphic shows the value from before this frame's step.
    /// </summary>
    private void LoadingTextShow()
    {
        // Задать alpha для LoadingText
        Color c = LoadingText.color;
        c.a = global.LoadingTextAlpha;
        LoadingText.color = c;

        // Показать
        if (global.LoadingTextAlpha > 0f)
        {
            // Прозрачность
            if (global.Menu)
            {
                // Real time is used in the menu because the menu's near-zero timeScale would
                // otherwise freeze the fade.
                global.LoadingTextAlpha -= Time.unscaledDeltaTime * 2; // Исчезновение альфа-канала без учета timeScale
            }
            else
            {
                global.LoadingTextAlpha -= Time.deltaTime * 2; // Исчезновение альфа-канала с учетом timeScale
            }

            // The text stays enabled while its alpha is above 0 and is switched off once it
            // reaches 0, so it costs nothing when hidden.
            if (LoadingText.enabled == false)
            {
                LoadingText.enabled = true;
            }
        }
        else
        {
            if (LoadingText.enabled == true)
            {
                LoadingText.enabled = false;
            }
        }

        // ОГРАНИЧЕНИЯ LOADINGTEXT
        if (global.LoadingTextAlpha > 1.5f)
        {
            // Values up to 1.5 are kept. At rate 2, a value of 1.5 takes 0.75 s to fade to 0, at
            // real speed in the menu and at timeScale 1 during play.
            global.LoadingTextAlpha = 1.5f;
        }
        if (global.LoadingTextAlpha <= 0)
        {
            global.LoadingTextAlpha = 0;
        }
    }

    /// <summary>
    /// Many actions in this class set the black alpha to 1, which fades to 0 in 0.5 s at rate 2.
    /// The value 1 is also what the slow-motion and weapon-select inputs wait on before they
    /// respond.
    /// </summary>
    private void BlackPanelFadeShow()
    {
        // Задать alpha для BlackPanelFadeAlpha
        Color c = BlackPanelFade.color;
        c.a = global.BlackPanelFadeAlpha;
        BlackPanelFade.color = c;

        // Показать
        if (global.BlackPanelFadeAlpha > 0f)
        {
            // Прозрачность
            if (global.Menu)
            {
                // In the menu the fade must use unscaled time, or the open menu's near-zero
                // timeScale would leave the screen black.
                global.BlackPanelFadeAlpha -= Time.unscaledDeltaTime * 2; // Исчезновение альфа-канала без учета timeScale
            }
            else
            {
                global.BlackPanelFadeAlpha -= Time.deltaTime * 2; // Исчезновение альфа-канала с учетом timeScale
            }
            if (BlackPanelFade.enabled == false)
            {
                BlackPanelFade.enabled = true;
            }
        }
        else
        {
            if (BlackPanelFade.enabled == true)
            {
                BlackPanelFade.enabled = false;
            }
        }

        // Ограничения
        if (global.BlackPanelFadeAlpha > 1.5f)
        {
            global.BlackPanelFadeAlpha = 1.5f;
        }
        if (global.BlackPanelFadeAlpha <= 0)
        {
            global.BlackPanelFadeAlpha = 0;
        }
    }

    // НАНЕСЕНИЕ УРОНА
    private void PainPanelFadeShow()
    {
        // Задать alpha для PainPanelFadeAlpha
        Color c = PainPanelFade.color;
        // The pain flash fades at 1.5 per second while alive and 0.8 after death, so a flash of 1
        // lasts about 0.67 s or 1.25 s at timeScale 1. It uses scaled time, so slow motion
        // stretches it.
        c.a = global.PainPanelFadeAlpha;
        PainPanelFade.color = c;

        // Показать
        if (global.PainPanelFadeAlpha > 0f)
        {
            // Прозрачность
            if (global.Health > 0)
            {
                global.PainPanelFadeAlpha -= 1.5f * Time.deltaTime; // При смерти медленнее
            }
            else
            {
                global.PainPanelFadeAlpha -= 0.8f * Time.deltaTime;
            }
            if (PainPanelFade.enabled == false)
            {
                PainPanelFade.enabled = true;
            }
        }
        else
        {
            if (PainPanelFade.enabled == true)
            {
                PainPanelFade.enabled = false;
            }
        }

        // PainPanelFade никогда не будет работать, когда меню открыто
        if (global.Menu)
        {
            // The forced zero comes after this frame's color was written, so opening the menu
            // hides the flash on the next call.
            global.PainPanelFadeAlpha = 0;
        }

        // ОГРАНИЧЕНИЯ PAINPANELFADE
        if (global.PainPanelFadeAlpha > 1)
        {
            global.PainPanelFadeAlpha = 1;
        }
        if (global.PainPanelFadeAlpha <= 0)
        {
            global.PainPanelFadeAlpha = 0;
        }
    }


    // Эффект белой вспышки экрана
    private void WhitePanelFadeShow()
    {
        // Задать alpha для WhitePanelFadeAlpha
        Color c = WhitePanelFade.color;
        c.a = global.WhitePanelFadeAlpha;
        WhitePanelFade.color = c;

        // Показать
        if (global.WhitePanelFadeAlpha > 0f)
        {
            // Прозрачность
            if (global.Health > 0)
            {
                // The white flash decays 2.5 per second, so 1 is gone in 0.4 s at timeScale 1.
                // After death it does not decay and stays until the menu opens and zeroes it.
                global.WhitePanelFadeAlpha -= 2.5f * Time.deltaTime;
            }
            if (WhitePanelFade.enabled == false)
            {
                WhitePanelFade.enabled = true;
            }
        }
        else
        {
            if (WhitePanelFade.enabled == true)
            {
                WhitePanelFade.enabled = false;
            }
        }

        // WhitePanelFade никогда не будет работать, когда меню открыто
        if (global.Menu)
        {
            global.WhitePanelFadeAlpha = 0;
        }

        // ОГРАНИЧЕНИЯ WhitePanelFade
        if (global.WhitePanelFadeAlpha > 1)
        {
            global.WhitePanelFadeAlpha = 1;
        }
        if (global.WhitePanelFadeAlpha <= 0)
        {
            global.WhitePanelFadeAlpha = 0;
        }
    }

    private void DeathPanelFadeShow()
    {
        // Задать alpha для DeathPanelFadeAlpha
        Color c = DeathPanelFade.color;
        c.a = global.DeathPanelFadeAlpha;
        DeathPanelFade.color = c;

        // Показать
        if (global.Health <= 0)
        {
            // Rises only 0.01 per real second up to 0.8, so after death it takes about 80 s to
            // reach full strength. It resets to 0 as soon as health is positive again.
            if (global.DeathPanelFadeAlpha < .8f)
            {
                global.DeathPanelFadeAlpha += Time.unscaledDeltaTime * .01f;
            }
        }
        else
        {
            global.DeathPanelFadeAlpha = 0;
        }

        // nor show with PauseMenu
        if (global.Menu == true)
        {
            // The open menu zeroes the death fade, so after closing the menu it builds up again
            // from 0.
            global.DeathPanelFadeAlpha = 0;
        }

        // Graphic
        if (global.DeathPanelFadeAlpha > 0f)
        {
            if (DeathPanelFade.enabled == false)
            {
                DeathPanelFade.enabled = true;
            }
        }
        else
        {
            if (DeathPanelFade.enabled == true)
            {
                DeathPanelFade.enabled = false;
            }
        }

        // ОГРАНИЧЕНИЯ DEATHPANELFADE
        if (global.DeathPanelFadeAlpha > 1)
        {
            global.DeathPanelFadeAlpha = 1;
        }
        if (global.DeathPanelFadeAlpha <= 0)
        {
            global.DeathPanelFadeAlpha = 0;
        }
    }

    // Продолжить при нажатии ESC
    public void BackToGame()
    {
        // Does nothing before the game has started. Otherwise it closes the menu with a black
        // flash and redraws.
        if (global.GameStarted)
        {
            // ESC: Закрыть меню
            global.Menu = false;
            global.BlackPanelFadeAlpha = 1;
            DrawMenu();
        }
    }

    // Вернуться назад в главное меню
    public void BackToMainMenu()
    {
        // Performs the same steps as the Options branch of Back: it saves the options panel and
        // resets the key toggles, then focuses the options button.
        Window = "Main";
        DrawMenu();
        SaveOptions(); // Запись всех настроек с панели опций
        off_all_keys_toggle();
        TrueSelect(OpenOptionsButton);
    }

    // Кнопка Скрыть панель
    public void Back()
    {
        // Выключить "закрыватель диалогов"
        InputBlackPanel.enabled = false;

        // Небольшой TimeScale после открытия окна
        global.PlayerPauseControl = 0.5f;

        // Before any branch, the dialog blocker is switched off, a 0.5 pause-control value is set
        // and options are previewed, whichever window is open.
        PreviewOption();

        // ESC: Закрыть меню
        if (Window == "Main")
        {
            // In the main window after the game has started, Back toggles the pause menu and
            // focuses Resume. Before the game has started it focuses Play, and if the player is
            // dead it forces the menu open on Resume.
            if (global.GameStarted)
            {
                global.Menu = !global.Menu;
                global.BlackPanelFadeAlpha = 1; // BackToGameSceneEventEfffect
                AlphaZeroCheckpoint();
                TrueSelect(ResumeButton);
            }
            else
            {
                TrueSelect(PlayButton);
                if (global.Health <= 0)
                {
                    global.Menu = true;
                    global.BlackPanelFadeAlpha = 1; // BackToGameSceneEventEfffect
                    TrueSelect(ResumeButton);
                }
            }

            DrawMenu();
        }
        // Иначе меню, открытое из меню паузы или из раздела ВЕРСИЯ
        else
        {
            // In any other window, Back plays a black flash and the back sound, then steps up one
            // level. Option subscreens return to Options, and the other screens return to Main. A
            // window name not listed here gets only the flash and sound.
            global.BlackPanelFadeAlpha = 1; // BackToGameSceneEventEfffect

            PlaySoundBack();

            if (Window == "Options")
            {
                Window = "Main";
                DrawMenu();
                SaveOptions(); // Запись всех настроек с панели опций
                off_all_keys_toggle();
                TrueSelect(OpenOptionsButton);
            }
            else if (Window == "ThanksForPlaying")
            {
                TrueSelect(OpenAboutButton);
                Window = "Main";
                DrawMenu();
            }
            else if (Window == "About")
            {
                TrueSelect(OpenAboutButton);
                Window = "Main";
                DrawMenu();
            }
            else if (Window == "HowToPlay")
            {
                TrueSelect(OpenHowToPlayButton);
                Window = "Main";
                DrawMenu();
            }
            else if (Window == "GameOptions" || Window == "VideoOptions" || Window == "AudioOptions")
            {
                // Leaving the game, video or audio screen saves options before the redraw, so the
                // stored settings match what was on screen.
                Window = "Options";
                SaveOptions(); // Запись всех настроек с панели опций
                DrawMenu();
            }
            else if (Window == "DeleteData")
            {
                TrueSelect(OpenDeleteDataButton);
                Window = "Options";
                DrawMenu();
            }
            else if (Window == "LanguageOptions")
            {
                TrueSelect(OpenLanguageOptionsButton);
                Window = "Options";
                DrawMenu();
            }
            else if (Window == "AdvancedVideoOptions")
            {
                // Arms the delayed dropdown close, which DelayedClosingDropdown reads every frame
                // from Update. The video and language openers arm the same timer.
                DelayedClosingDropdownTimer = 1;
                TrueSelect(AdvancedVideoButton);
                SaveOptions(); // Запись всех настроек с панели опций
                Window = "Options";
                DrawMenu();
            }
            else if (Window == "KeyboardConfig")
            {
                Window = "Options";
                SaveOptions(); // Запись всех настроек с панели опций
                off_all_keys_toggle();
                DrawMenu();
            }
            else if (Window == "QuitGame")
            {
                TrueSelect(QuitButton);
                Window = "Main";
                DrawMenu();
            }
        }
    }


    // Открыть настройки
    public void OpenOptions()
    {
        // Each Open method follows the same steps: a black flash, optionally focusing a default
        // control, setting Window, then DrawMenu. Setting Window before the redraw is what selects
        // the screen.
        global.BlackPanelFadeAlpha = 1; // BackToGameSceneEventEfffect
        Window = "Options";
        DrawMenu();
    }

    public void OpenGameOptions()
    {
        global.BlackPanelFadeAlpha = 1; // BackToGameSceneEventEfffect

        // Opening game options focuses the delete-data button, so keyboard or gamepad navigation
        // starts there.
        TrueSelect(OpenDeleteDataButton);
        Window = "GameOptions";
        DrawMenu();
    }

    public void OpenDeleteData()
    {
        global.BlackPanelFadeAlpha = 1; // BackToGameSceneEventEfffect

        TrueSelect(DeleteDataBackButton);
        Window = "DeleteData";
        DrawMenu();
    }

    // Открыть Об игре
    public void OpenAbout()
    {
        global.BlackPanelFadeAlpha = 1; // BackToGameSceneEventEfffect

        Window = "About";
        DrawMenu();
    }

    // Открыть Как играть
    public void OpenHowToPlay()
    {
        global.BlackPanelFadeAlpha = 1; // BackToGameSceneEventEfffect

        Window = "HowToPlay";
        DrawMenu();
    }

    // Открыть Спасибо за игру панель один раз и только один раз за запуск игры
    public void OpenThanksForPlaying()
    {
        // Clearing the flag first means the screen opens once per time the flag is set, even
        // though Update calls this every frame.
        if (global.OpenThanksForPlaying)
        {
            global.OpenThanksForPlaying = false;
            global.BlackPanelFadeAlpha = 1; // BackToGameSceneEventEfffect
            Window = "ThanksForPlaying";
            DrawMenu();
        }
    }

    // Открыть настройки видео
    public void OpenVideoOptions()
    {
        global.BlackPanelFadeAlpha = 1; // BackToGameSceneEventEfffect
        DelayedClosingDropdownTimer = 1;

        // Focuses the brightness slider before switching, so navigation on the video screen starts
        // at that control.
        TrueSelect(BrightnessSlider);
        Window = "VideoOptions";
        DrawMenu();
    }

    // Открыть настройки Language
    public void OpenLanguageOptions()
    {
        global.BlackPanelFadeAlpha = 1; // BackToGameSceneEventEfffect
        DelayedClosingDropdownTimer = 1;

        TrueSelect(BrightnessSlider);
        Window = "LanguageOptions";
        DrawMenu();
    }

    // Открыть PerfomanceOptions
    public void OpenAdvancedVideoOptions()
    {
        global.BlackPanelFadeAlpha = 1; // BackToGameSceneEventEfffect
        DelayedClosingDropdownTimer = 1;

        TrueSelect(ShadowQualityDropdown);
        Window = "AdvancedVideoOptions";
        DrawMenu();
    }

    // Открыть настройки звука
    public void OpenAudioOptions()
    {
        global.BlackPanelFadeAlpha = 1; // BackToGameSceneEventEfffect

        // The audio screen opens with the general volume slider focused.
        TrueSelect(GeneralVolumeSlider);
        Window = "AudioOptions";
        DrawMenu();
    }

    // Открыть настройки KeyboardConfig
    public void OpenKeyboardConfig()
    {
        global.BlackPanelFadeAlpha = 1; // BackToGameSceneEventEfffect
        // No control is focused here, unlike most other openers; the key toggles are reset only
        // when Back leaves this screen.
        Window = "KeyboardConfig";
        DrawMenu();
    }
}
