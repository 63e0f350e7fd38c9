/*
 * One key and its translated text, as read from the JSON items array.
 */
using UnityEngine;

[System.Serializable]
public class LocalizationItem
{
    public string key;
    public string value;//localized text
}
