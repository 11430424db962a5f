/*
 * Names the PlayerPrefs keys shared by the menu, icon and scroll scripts as static strings; the
 * component itself does nothing each frame.
 */
using UnityEngine;

public class savedata : MonoBehaviour {
	public  static string challengsunlock = "Challengs-Unlock";
	public static string iconsunlock="Icons-Unlock";
    public static string themesunlock = "Themes-Unlock";
	public static string dailybonusunlock = "Dailybonus-Unlock";
	public static string dailybonuscollect = "Dailybonus-Collect";
    public static string dailybonuactive = "DailyBinusActive";
    /// <summary>
    /// Key for the index of the next daily bonus day to unlock, written by checkdailybonuscollect
    /// and read by Dailybonusunlock.
    /// </summary>
    public static string savelastday = "SaveLastDay";
    public static string theme1;
    public static string Totalcoins;
    public static string lvlcomnum = "lvl-comnum";
    public static string iconscroolnum = "Iconscrool-Num";

    void Start () {
	
	}
	
	void Update () {
	
	}
}
