/*
 * Holds an editor-set list of achievement index and progress overrides and exposes them through
 * static accessors, with the instance registered in Awake.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class AchievementCheat
{
    public int achievementIndex;
    public float progress;
}

// Use this object to temporarily override the progress of individual achievements, good for experimenting with popups
public class AchievementCheatingObject : MonoBehaviour
{
    private static AchievementCheatingObject instance;
    public static AchievementCheatingObject Instance { get { return instance; } }

#pragma warning disable 649
    [SerializeField]
    List<AchievementCheat> cheats;

    [SerializeField]
    public bool cheat_editoronly = false;
#pragma warning restore 649

    public static List<AchievementCheat> Cheats
    {
        // Reads through the static instance, so it needs an AchievementCheatingObject to have run
        // Awake first.
        get { return instance.cheats; }
    }

    public static bool Cheat
    {
        get
        {
            return false;
        }
    }

    void Awake()
    {
        // The last instance to wake replaces any earlier one.
        instance = this;
    }
}
