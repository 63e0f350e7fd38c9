/*
 * Loads a word list by deserializing an XML file from streaming assets, with a Wordbase root and
 * one Mot element per Word.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Xml.Serialization;
using System.IO;

[XmlRoot("Wordbase")]
public class WordContainer
{
	[XmlElement("Mot")]
	public List<Word> mots = new List<Word>();
	public static WordContainer Load(string path)
	{
		string filePath = Application.streamingAssetsPath + "/" + path + ".xml";
		WWW www = new WWW(filePath);
		// Busy-waits, blocking the calling thread until the request finishes.
		while (!www.isDone)
		{
			// Wait
		}
		XmlSerializer serializer = new XmlSerializer(typeof(WordContainer));
		MemoryStream stream = new MemoryStream(www.bytes);
		if (stream != null)
		{
			return serializer.Deserialize(stream) as WordContainer;
		}
		return null;
	}
}
