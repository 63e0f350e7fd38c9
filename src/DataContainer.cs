/*
 * Reads an XML text asset from Resources into a list of Mec entries, one for each Mec element
 * under a Database root.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

[System.Xml.Serialization.XmlRootAttribute("Database")]
public class DataContainer
{
    [System.Xml.Serialization.XmlElementAttribute("Mec")]
    public List<Mec> Mecs = new List<Mec>();

    public static DataContainer Load(string path)
    {
        // The path is relative to a Resources folder and has no extension; a missing asset yields
        // null and makes _xml.text throw.
        TextAsset _xml = Resources.Load<TextAsset>(path);

        System.Xml.Serialization.XmlSerializer serializer = new
        System.Xml.Serialization.XmlSerializer(typeof(DataContainer));

        using (System.IO.StringReader reader = new System.IO.StringReader(_xml.text))
        {
            return serializer.Deserialize(reader) as DataContainer;
        }
    }
}
