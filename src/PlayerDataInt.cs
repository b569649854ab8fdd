/*
 * Int value kept in PlayerPrefs under a key. The constructor reads it once, using the default if
 * the key is absent, and each Value set writes straight back.
 */
using UnityEngine;

[System.Serializable]
public class PlayerDataInt
{
    [SerializeField]private int actualValue;

    public int Value {
        get {
            return actualValue;
        }
        set {
            actualValue = value;
            PlayerPrefs.SetInt(key, actualValue);
        }
    }
    private string key;
    public PlayerDataInt( string zKey, int zDefaultValue )
    {
        actualValue = PlayerPrefs.GetInt (zKey, zDefaultValue);

        key = zKey;
    }


}
