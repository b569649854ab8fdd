/*
 * String value kept in PlayerPrefs under a key. The constructor reads it once, using the default
 * if the key is absent, and each Value set writes straight back.
 */
using UnityEngine;

[System.Serializable]
public class PlayerDataString
{
    [SerializeField]private string actualValue;

    public string Value {
        get {
            return actualValue;
        }
        set {
            actualValue = value;
            PlayerPrefs.SetString(key, actualValue);
        }
    }
    private string key;
    public PlayerDataString( string zKey, string zDefaultValue )
    {
        actualValue = PlayerPrefs.GetString (zKey, zDefaultValue);

        key = zKey;
    }


}
