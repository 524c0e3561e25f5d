/*
 * Fills a resolution dropdown with the monitor's modes that are at least minHeight tall, and
 * applies the chosen mode and fullscreen state. Start must filter the list before SetDropdownMenu
 * runs, because dropdown indices are positions in the filtered array. The listeners and
 * ApplyResolution share resolutionsList_id, and ApplyFULLSCREEN stores the fullscreen choice in
 * PlayerPrefs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SetResolutionsAndFullscreen : MonoBehaviour 
{

    public Dropdown resDropdown;

    public int res;

    public Button applyButton;
    public Toggle fullscreenToggle;

    /// <summary>
    /// Modes shorter than this many pixels are dropped from the list.
    /// </summary>
    public int minHeight = 720;

    Resolution[] resolutionsList;

    /// <summary>
    /// Index into the filtered resolutionsList, not into Screen.resolutions.
    /// </summary>
    int resolutionsList_id;

    public int fs;

    void Start()
    {
     
            resolutionsList = Screen.resolutions;

            ReBuildResolutionsList();

            SetDropdownMenu();



            // If no value is saved yet, the default of 1 starts the game in fullscreen.
            fs = PlayerPrefs.GetInt("FULLSCREEN", 1);

            if (fs == 1)
            {

                Screen.fullScreen = true;
                fullscreenToggle.isOn = true;
            }
            else
            {
                Screen.fullScreen = false;
                fullscreenToggle.isOn = false;
            }



    }

    string ResToString(Resolution res)
    {
        // Formats a mode as "width x height rateHz", for example "1920 x 1080 60Hz".
        return res.width + " x " + res.height + " " + res.refreshRate + "Hz";
    }

    void SetDropdownMenu()
    {

        //здесь остается только задать параметры для списка выбора

        resDropdown.options = new List<Dropdown.OptionData>();

        //добавили все возможные на данном компе разрешения в dropdown
        // также определяем ID элемента содержащего текущее разрешение 
        for (int i = 0; i < resolutionsList.Length; i++)
        {
            Dropdown.OptionData option = new Dropdown.OptionData();

            option.text = ResToString(resolutionsList[i]);
            resDropdown.options.Add(option);
            // Only width and height are compared, so the last matching mode wins. For example,
            // with modes 1280x720@60, 1920x1080@60 and 1920x1080@144 on a 1920x1080 screen, the
            // index ends at 2. If nothing matches, the index keeps its previous value, which
            // starts at 0.
            if (resolutionsList[i].height == Screen.height && resolutionsList[i].width == Screen.width)
            {
                resolutionsList_id = i;
            }
        }
        // устанавливаем в dropdown отображение текущего разрешения
        resDropdown.value = resolutionsList_id;

        //слушатель на изменения в dropdown , применяем изменения
        resDropdown.onValueChanged.AddListener((int a) =>
        {
            SetID();
            ApplyResolution();
        }
      );

        //слушатель на изменения в FULLSCREEN , применяем изменения
        fullscreenToggle.onValueChanged.AddListener((bool a) =>
        {
            // The toggle change only resizes the window here. Saving to PlayerPrefs happens in
            // ApplyFULLSCREEN.
            SetID(); 
            ApplyResolution();
        }
      );
         
        // слушатель на кнопку применить разрешение
        applyButton.onClick.AddListener(() =>
        {
            ApplyResolution();
        }
      );
    }

    void SetID()
    {    //запоминаем текущий ID разрешения
        resolutionsList_id = resDropdown.value;
    }

    public void ApplyResolution()
    {
        // The list is empty when every mode is below minHeight, and then nothing is applied.
        if (resolutionsList.Length > 0)
            Screen.SetResolution(resolutionsList[resolutionsList_id].width, resolutionsList[resolutionsList_id].height, fullscreenToggle.isOn);
    }

    public void ApplyFULLSCREEN()
    {
        if (fullscreenToggle.isOn)
        {
            PlayerPrefs.SetInt("FULLSCREEN", 1);
            Screen.fullScreen = true;
        }

        // Exactly one of the two branches runs, so the saved value is always 1 or 0.
        if (!fullscreenToggle.isOn)
        {
            PlayerPrefs.SetInt("FULLSCREEN", 0);
            Screen.fullScreen = false;
        }

    }

    void ReBuildResolutionsList()
    {

        //пересчитываем список разрешений, устанавливаем минимально доступное по вертикали 

        //ищем все подходящие разрешения
        int number = 0;

        // The first pass only counts the matching modes so the result array can be sized. For
        // example, with minHeight 720 and heights 600, 720 and 1080, the count is 2.
        foreach (Resolution elem in resolutionsList)
        {
            if (elem.height >= minHeight)
            {
                number++;
            }
        }

        //Формируем отобранный список

        Resolution[] selectResolutionsList = new Resolution[number];

        // The second pass copies the matching modes in their original order.
        number = 0;
        foreach (Resolution elem in resolutionsList)
        {
            if (elem.height >= minHeight)
            {
                selectResolutionsList[number] = elem;
                number++;
            }
        }

        // resolutionsList is replaced by a same-length copy of the filtered array.
        resolutionsList = new Resolution[selectResolutionsList.Length];

        for (int i = 0; i < resolutionsList.Length; i++)
        {
            resolutionsList[i] = selectResolutionsList[i];

        }
    }


}
