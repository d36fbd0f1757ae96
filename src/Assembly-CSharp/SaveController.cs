/*
 * Mirrors saved-game PlayerPrefs keys into static fields. Awake gives each level-based key and the
 * easter-egg key a 0 if missing, then loads them. updateLevelBasedSaves writes the five
 * level-based values back, updatePlayerPrefs writes one named key, and clearContinue zeros the
 * five and saves them. The other key constants and the endWasWatched, mayPlay and language fields
 * are not read or written here.
 */
using UnityEngine;

public class SaveController : MonoBehaviour {

    public const string LEVEL = "DZPLevel";
    public const string LEVELREACHED = "DZPLevelReached";
    public const string FATALITIES = "DZPFatalities";
    public const string MOVES = "DZPMoves";
    public const string TIME = "DZPTime";
    public const string GRAPHICSIZE = "DZPGraphicSize";
    public const string ENDWASWATCHED = "DZPEndWasWatched";
    public const string MAYPLAY = "DZPMayPlay";
    public const string LANGUAGE = "DZPLanguage";
    public const string EASTEREGG = "DZPEasterEgg";

    public static int level;
    public static int levelReached;
    public static int fatalities;
    public static int moves;
    public static int time;
    public static bool endWasWatched;
    public static bool mayPlay;
    public static Language.LANG language;
    public static bool easterEgg;

    /// <summary>
    /// Seeding first guarantees every GetInt below reads a stored value.
    /// </summary>
    void Awake () {
        if (!PlayerPrefs.HasKey(LEVEL))
            PlayerPrefs.SetInt(LEVEL, 0);
        if (!PlayerPrefs.HasKey(LEVELREACHED))
            PlayerPrefs.SetInt(LEVELREACHED, 0);
        if (!PlayerPrefs.HasKey(FATALITIES))
            PlayerPrefs.SetInt(FATALITIES, 0);
        if (!PlayerPrefs.HasKey(MOVES))
            PlayerPrefs.SetInt(MOVES, 0);
        if (!PlayerPrefs.HasKey(TIME))
            PlayerPrefs.SetInt(TIME, 0);
        if (!PlayerPrefs.HasKey(EASTEREGG))
            PlayerPrefs.SetInt(EASTEREGG, 0);

        level = PlayerPrefs.GetInt(LEVEL);
        levelReached = PlayerPrefs.GetInt(LEVELREACHED);
        fatalities = PlayerPrefs.GetInt(FATALITIES);
        moves = PlayerPrefs.GetInt(MOVES);
        time = PlayerPrefs.GetInt(TIME);
        easterEgg = PlayerPrefs.GetInt(EASTEREGG) == 1;
    }

    /// <summary>
    /// Leaves EASTEREGG untouched; use updatePlayerPrefs(EASTEREGG) for it.
    /// </summary>
    public static void updateLevelBasedSaves()
    {
        PlayerPrefs.SetInt(LEVEL, level);
        PlayerPrefs.SetInt(LEVELREACHED, levelReached);
        PlayerPrefs.SetInt(FATALITIES, fatalities);
        PlayerPrefs.SetInt(MOVES, moves);
        PlayerPrefs.SetInt(TIME, time);
    }

    /// <summary>
    /// Writes the matching static value; keys other than these six do nothing.
    /// </summary>
    public static void updatePlayerPrefs(string key)
    {
        if (key.Equals(LEVEL)) PlayerPrefs.SetInt(LEVEL, level);
        if (key.Equals(LEVELREACHED)) PlayerPrefs.SetInt(LEVELREACHED, levelReached);
        if (key.Equals(FATALITIES)) PlayerPrefs.SetInt(FATALITIES, fatalities);
        if (key.Equals(MOVES)) PlayerPrefs.SetInt(MOVES, moves);
        if (key.Equals(TIME)) PlayerPrefs.SetInt(TIME, time);
        if (key.Equals(EASTEREGG)) PlayerPrefs.SetInt(EASTEREGG, easterEgg ? 1 : 0);
    }

    /// <summary>
    /// easterEgg keeps its value.
    /// </summary>
    public static void clearContinue()
    {
        level = 0;
        levelReached = 0;
        fatalities = 0;
        moves = 0;
        time = 0;
        updateLevelBasedSaves();
    }
}
