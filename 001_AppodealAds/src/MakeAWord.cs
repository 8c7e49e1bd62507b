/*
 * Shows the target word with its collected letters tinted white and puts the next letter's texture
 * on the pickup object. The word is read from XMLParsing using a saved index. Update moves to the
 * next word when HomeSceneManager flags the day's word done. playerController calls
 * letterCollected on each pickup, which advances the letter and awards 100 after the last one.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Linq;
using System;

public class MakeAWord : MonoBehaviour {
	public static MakeAWord instance = null;
	public Text MakeAword;
	public static int characterPlaceValue;
	int LengthOfList;
	int WordToMakeId;
	public GameObject characterOfWord;
	string letter;
	char[] lettersOfWord;
	string wordtomake;
	int lenghtOfword;
	int i = 0;
	public static string WordFromXmlScript;
	void Awake()
	{
		MakeAword.text = string.Empty;
		instance = this;
		// Saved word index; it only grows, and DisplayWord wraps it by the list size.
		WordToMakeId = PlayerPrefs.GetInt("WordToMakeId");
	}
	IEnumerator coroutineToStop;
	void Update()
	{
		// Runs every frame, so the pickup always shows the texture named by the current letter.
		Texture letterTexture = Resources.Load(letter) as Texture;
		characterOfWord.GetComponent<Renderer>().sharedMaterial.mainTexture = letterTexture;
		if(HomeSceneManager.WordDayCompleted)
		{
			WordToMakeId++;
			PlayerPrefs.SetInt("WordToMakeId", WordToMakeId);
			Debug.Log(PlayerPrefs.GetInt("WordToMakeId"));
			characterPlaceValue = 0;
			DisplayWord();
			// Clearing the flag makes the advance happen once per completion.
			HomeSceneManager.WordDayCompleted = false;
		}
	}

	public void DisplayWord()
	{
		LengthOfList = XMLParsing.instance.Players.Count;
		// With 5 entries and id 7 this picks entry 2. The list must not be empty, since int modulo
		// by zero throws.
		WordFromXmlScript = XMLParsing.instance.Players[WordToMakeId % LengthOfList].name;
		PlayerPrefs.SetString("WordOfTheDay", WordFromXmlScript);
		wordtomake = WordFromXmlScript.ToLower();
		lettersOfWord = wordtomake.ToArray();
		lenghtOfword = lettersOfWord.Length - 1;
		letterToIlluminate (characterPlaceValue);
		letter = lettersOfWord[characterPlaceValue].ToString();
	}

	public void letterToIlluminate(int y)
	{
		string collectedLetters = WordFromXmlScript.Substring(0, y);
		string lettersToCollect = WordFromXmlScript.Substring(y);
		// For "Cat" at y = 1 this gives "<color=white>C</color>at".
		MakeAword.text = "<color=white>"+ collectedLetters + "</color>" + lettersToCollect;
	}

	public void letterCollected()
	{
		// lenghtOfword is the last index: for "cat" it is 2, so positions 0→1→2 advance and
		// collecting at 2 wraps to 0 with a 100 award.
		if(characterPlaceValue < lenghtOfword)
		{

			characterPlaceValue++;
			letter = lettersOfWord[characterPlaceValue].ToString();
			letterToIlluminate (characterPlaceValue);
			Debug.Log(characterPlaceValue);
		}
		else
		{
			characterPlaceValue = 0;
			letter = lettersOfWord[characterPlaceValue].ToString();
			letterToIlluminate (characterPlaceValue);
			Debug.Log(characterPlaceValue);
			ScoreManager.instance.BalloonCollected(100);
		}
	}
}
