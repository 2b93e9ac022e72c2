/*
 * Static strings shared across scripts, mostly PlayerPrefs keys. chN marks a character as unlocked
 * and charN marks the selected one. ForUnlockingButtons and HerosPanel build the same keys by
 * concatenation, as "ch"+num and "char"+i, so those prefixes must stay in step. heroPaneltag is a
 * collider tag, not a stored key.
 */
using UnityEngine;

public class NamingSpaces : MonoBehaviour
{
    public static string cherry = "Cherry";
    public static string forFirst = "ff";
    public static string heroPaneltag = "hp";
    public static string soundOn = "on";
    public static string manual = "manual";
    public static string easyMode = "em";
    public static string showRat = "sr";
    public static string isREnabled = "err";
    public static string ARandon = "ar";
    public static string nAds = "na";

    public static string ch1 = "ch1";
    public static string ch2 = "ch2";
    public static string ch3 = "ch3";
    public static string ch4 = "ch4";
    public static string ch5 = "ch5";
    public static string ch6 = "ch6";
    public static string ch7 = "ch7";
    public static string ch8 = "ch8";

    public static string char1 = "char1";
    public static string char2 = "char2";
    public static string char3 = "char3";
    public static string char4 = "char4";
    public static string char5 = "char5";
    public static string char6 = "char6";
    public static string char7 = "char7";
    public static string char8 = "char8";
}
