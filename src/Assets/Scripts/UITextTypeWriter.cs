/*
 * Reveals a UI Text letter by letter. On the first frame the Text is enabled, Update saves and
 * clears its string and starts PlayText, which appends one character every 0.025 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UITextTypeWriter : MonoBehaviour
{
private string story;

private bool OneShot;

private Text Speech;
private int TSet;


 
 void Awake()
	{
		Speech = GetComponent<Text>();

	}


void Update ()
	{
		if (OneShot == false && Speech.enabled == true)
			{
				OneShot = true;
				Speech = GetComponent<Text>();
				story = Speech.text;
				Speech.text = "";
				StartCoroutine("PlayText");
			}

	}

IEnumerator PlayText ()
		{

			foreach (char letter in story.ToCharArray()) 
			{
				Speech.text += letter;

                if (letter == ' ')
                {
				// A space gets an extra 0.054 s, so the wait after it totals 0.079 s.
				yield return new WaitForSeconds (0.054f);	
                }

				yield return new WaitForSeconds (0.025f);
			}

		}



}
