/*
 * Loads a list of positions from an XML text resource and prints each one. PositionContainer.Load
 * reads the TextAsset at a Resources path and deserializes it as a game root holding a Positions
 * list of Position elements. PositionLoader.Start calls it with "Points" and prints every entry's
 * name with its X and Y ranges, whatever the selected level. Each Position holds an integer name
 * attribute and four float bounds.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

[XmlRoot("game")]
public class PositionContainer
{
	[XmlArray("Positions"), XmlArrayItem("Position")]
	public List<Position> Positions = new List<Position>();
	
	public static PositionContainer Load(string path)
	{
		TextAsset _xml = Resources.Load<TextAsset>(path);
		
		XmlSerializer serializer = new XmlSerializer(typeof(PositionContainer));
		
		   StringReader reader = new StringReader(_xml.text);
		
		PositionContainer positions = serializer.Deserialize(reader) as PositionContainer;
		
		reader.Close();
		
		return positions;
	}
}

public class PositionLoader : MonoBehaviour
{
	public const string path = "Points";
	
		void Start () 
	{
			PositionContainer _PositionContainer = PositionContainer.Load(path);
		
		
		foreach(Position _position in _PositionContainer.Positions)
		{
				
				print("Level -"+_position.name+"  ("+_position.mLMinX+","+_position.mLMaxX+")"+"\n("+_position.mLMinY+","+_position.mLMaxY+")");
				
			
		}
	}

}


public class Position
{
		[XmlAttribute("name")]
		public int name;
	[XmlElement("MLMinX")]
	public float mLMinX;
		[XmlElement("MLMaxX")]
		public float mLMaxX;
		[XmlElement("MLMinY")]
		public float mLMinY;
		[XmlElement("MLMaxY")]
	public float mLMaxY;	
}
