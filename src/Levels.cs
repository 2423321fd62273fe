/*
 * Reads level definitions from an XML text resource and prints the one that matches the selected
 * level. levelcontainer.Load fetches the TextAsset at a Resources path and deserializes the whole
 * document as a game root holding a levels list of level elements. levelLoader.Start calls it at
 * startup with "Items" and prints the name, X range and description of every entry whose name
 * attribute equals GameRecord.SelectedLevel.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

public class Level
{
		[XmlAttribute("name")]
		public int name;
	[XmlElement("Description")]
	public string description;
	
	[XmlElement("MLMinX")]
	public float mLMinX;
		[XmlElement("MLMaxX")]
		public float mLMaxX;
		[XmlElement("MLMinY")]
		public float mLMinY;
	[XmlElement("MLMaxY")]
	public float mLMaxY;
}

[XmlRoot("game")]
public class levelcontainer
{
	[XmlArray("levels"), XmlArrayItem("level")]
	public List<Level> Levels = new List<Level>();
	
	public static levelcontainer Load(string path)
	{
		// Resources.Load returns null when no asset exists at path, and reading _xml.text would
		// then throw.
		TextAsset _xml = Resources.Load<TextAsset>(path);
		
		XmlSerializer serializer = new XmlSerializer(typeof(levelcontainer));
		
		   StringReader reader = new StringReader(_xml.text);
		
		levelcontainer levels = serializer.Deserialize(reader) as levelcontainer;
		
		reader.Close();
		
		return levels;
	}
}


public class levelLoader : MonoBehaviour
{
		public const string path = "Items";
	// Use this for initialization
	void Start () {
	levelcontainer _levelcontainer = levelcontainer.Load(path);
		
		foreach(Level _level in _levelcontainer.Levels)
		{
				// Entries that share a name are each printed, and no match prints nothing.
				if(GameRecord.SelectedLevel == _level.name)
				{
				print("Level -"+_level.name+"  ("+_level.mLMinX+","+_level.mLMaxX+")\n"+_level.description);
				

			}
		}
	}

}
