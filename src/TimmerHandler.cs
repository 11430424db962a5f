using System;
using UnityEngine;

/// <summary>
/// Daily bonus countdown: one day from the claim, its end kept in PlayerPrefs; when it has run out the
/// bonus is active again and the next day is unlocked.
/// </summary>
public class TimmerHandler : MonoBehaviour {
    public static TimmerHandler Instance;

    void Awake () {
        Instance = this;
    }

    public void SetToTimeCounter () {
        PlayerPrefs.SetString ("dailytimeend", DateTime.UtcNow.AddDays (1).Ticks.ToString ());
    }

    void Update () {
        if (PlayerPrefs.GetInt ("timestart") == 1 && DateTime.UtcNow.Ticks >= long.Parse (PlayerPrefs.GetString ("dailytimeend"))) {
            PlayerPrefs.SetInt ("timestart", 0);
            PlayerPrefs.SetString (savedata.dailybonuactive, "true");
            menupages.mee.Dailybonusunlock ();
        }
    }
}
