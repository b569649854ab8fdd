/*
 * Float value kept in PlayerPrefs under a key. The constructor reads it once, using the default if
 * the key is absent, and each Value set writes straight back.
 */
using UnityEngine;

[System.Serializable]
public class PlayerDataFloat
{
    [SerializeField]private float actualValue;

    public float Value {
        get {
            return actualValue;
        }
        set {
            actualValue = value;
            PlayerPrefs.SetFloat(key, actualValue);
        }
    }
    private string key;
    public PlayerDataFloat( string zKey, float zDefaultValue )
    {
        actualValue = PlayerPrefs.GetFloat (zKey, zDefaultValue);

        key = zKey;
    }


}
