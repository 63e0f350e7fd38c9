/*
 * Root object that JsonUtility fills from a localization JSON file.
 */
using UnityEngine;

[System.Serializable]
public class LocalizationData
{
    public LocalizationItem[] items;
}
