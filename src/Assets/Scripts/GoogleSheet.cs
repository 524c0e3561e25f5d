/*
 * On its first Update, shows a global ID, reads a shared spreadsheet through GoSheets, and puts
 * cell C2 into the terminal text if cell A1 equals that ID. It then clears the text and retypes it
 * letter by letter in a coroutine. The typed text is whatever TerminalText holds after the lookup,
 * so a match replaces the scene's preset text.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GoogleSheet : MonoBehaviour
{
    public Text TerminalText;
    public Text RandomIDText;
    public AudioClip sound;
    private string message;
 
    public bool OneShotCall;
    public float letterPause = 0.05f;

    void Start()
    {
        

        
    }

    // Update is called once per frame
    void Update()
    {
        // OneShotCall makes this block run once. Because the field is public, setting it back to
        // false reruns the lookup and the typing.
        if (OneShotCall == false)
        {
            OneShotCall = true;


            RandomIDText.text = $"{global.RandomIDText}";
            GetSheet();




            // The text is saved before it is cleared because TypeText rebuilds the display from
            // message.
            message = TerminalText.text;
            TerminalText.text = "";

            StartCoroutine(TypeText());

        }

    }

    public void GetSheet()
    {
 
        string[][] sheet = GoSheets.GetGoogleSheet("https://docs.google.com/spreadsheets/d/SPREADSHEET_ID/edit?usp=sharing","0");

        print("(A1): " + sheet[0][0]);
        // sheet[0][0] is row 1, column A, and sheet[1][2] is row 2, column C, matching the labels
        // in the prints.
        if(sheet[0][0] == $"{global.RandomIDText}")
        {
            TerminalText.text = sheet[1][2];
        }
        print("(с2): " + sheet[1][2]);

    }



    /// <summary>
    /// Appends one character per step, with a random 0.05–0.1 s wait after each. Before appending,
    /// a space adds a 0.05–0.2 s wait, and a newline or full stop adds 0.3–0.4 s. With a sound
    /// assigned, each letter also plays it and waits one extra frame, which needs an AudioSource on
    /// this object.
    /// </summary>
    IEnumerator TypeText()
    {
        foreach (char letter in message.ToCharArray())
        {

            if (letter == ' ')
            {
                yield return new WaitForSeconds(Random.Range(0.05f, 0.2f));
            }
            if (letter == '\n')
            {
                yield return new WaitForSeconds(Random.Range(0.3f, 0.4f));
            }
            if (letter == '.')
            {
                yield return new WaitForSeconds(Random.Range(0.3f, 0.4f));
            }
            TerminalText.text += letter;
            if (sound != null)
            {
                GetComponent<AudioSource>().PlayOneShot(sound);
                yield return 0;
            }

            yield return new WaitForSeconds(Random.Range(0.05f, 0.1f));
        }
    }
}
