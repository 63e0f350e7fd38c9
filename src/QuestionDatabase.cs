/*
 * Maps quiz XML onto serializable classes and loads the root from a Resources text asset. Load
 * hands the asset's text to XmlSerializer, which fills Quizes from repeated Questions elements.
 * Each Question holds Image strings and Answers items whose correct and Image attributes sit
 * beside the element text. Mec and Word are separate element-mapped records that the container
 * does not reference.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System;

[System.Serializable]
public class Question 
{
    [XmlArray("Question")]
    [XmlArrayItem("Image")]
    public string[] Questions;


    [XmlArray("Answers")]
    [XmlArrayItem("Choices")]
    public Answers[] Answer;

    public int goodanswer;
    public List<int> shuffle;

}

[System.Serializable]
public class Answers
{
    [XmlText(Type = typeof(string))]
    public string Choices;

    [XmlAttribute("correct")]
    public bool Correct;

    [XmlAttribute("Image")]
    public string Image;
}


[System.Serializable]
public class Mec
{
    [XmlElement("Nom")]
    public string Nom;

    [XmlElement("QI")]
    public int QI;

    [XmlElement("Image")]
    public string Image;

    [XmlElement("Fonction")]
    public int fc;
}

[System.Serializable]
public class Word
{
    [XmlElement("Nom")]
    public string nom;

    [XmlElement("Genre")]
    public int genre;

    [XmlElement("CL")]
    public int cl;
}


[XmlRoot("QuestionDatabase")]
public class QuizAppContainer
{
    [XmlElement("Questions")]
    public List<Question> Quizes = new List<Question>();


    public static QuizAppContainer Load(string path)
    {
        // Resources.Load returns null when no TextAsset exists at path, and reading _xml.text then
        // throws.
        TextAsset _xml = Resources.Load<TextAsset>(path);

        XmlSerializer serializer = new XmlSerializer(typeof(QuizAppContainer));

        using (StringReader reader = new StringReader(_xml.text))
        {
            return serializer.Deserialize(reader) as QuizAppContainer;
        }
    }
}
