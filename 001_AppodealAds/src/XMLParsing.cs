using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

/// <summary>
/// Reads the word list (Resources/Words.xml) into Players; MakeAWord takes the word of the day
/// from it by WordToMakeId.
/// </summary>
public class XMLParsing : MonoBehaviour {
	public static XMLParsing instance;
	public List<Player> Players;

	void Start () {
		instance = this;
		TextAsset words = Resources.Load("Words") as TextAsset;
		XmlSerializer serializer = new XmlSerializer(typeof(List<Player>), new XmlRootAttribute("Players"));
		Players = (List<Player>)serializer.Deserialize(new StringReader(words.text));
		MakeAWord.instance.DisplayWord();
	}
}

public class Player {
	[XmlAttribute]
	public string name;
}
