/*
 * Writes an int array as XML to xmlsave{i}.xml under the app's persistent data path and reads it
 * back, so each slot number has its own file. Save overwrites any earlier file for that slot.
 */
using System.IO;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class GameSaveLoad : MonoBehaviour
{
    public void Save(int i, int[] l)
    {
        XmlSerializer serializer = new XmlSerializer(typeof(int[]));
        using (StreamWriter writer = new StreamWriter(File.Open(Application.persistentDataPath + "/xmlsave" +i.ToString()+ ".xml", FileMode.Create)))
        {
            serializer.Serialize(writer, l);
        }
    }

    public int[] Load(int i)
    {
        int[] l = new int[40];
        XmlSerializer serializer = new XmlSerializer(typeof(int[]));
        // FileMode.Open throws if the slot was never saved, and the 40-element array is replaced
        // by whatever length the file holds.
        using (StreamReader writer = new StreamReader(File.Open(Application.persistentDataPath + "/xmlsave" +i.ToString()+ ".xml", FileMode.Open)))
        {
            l = serializer.Deserialize(writer) as int[];
        }
        Debug.Log(l[0]);
        return l;
    }

}
