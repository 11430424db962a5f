using System;
using UnityEngine;

/// <summary>
/// Gift box countdown: one day from the last gift, its end kept in PlayerPrefs; when it has run out
/// giftdayover is set to 1. With no countdown saved yet, the first gift is ready at once.
/// </summary>
public class GiftTimmerHandler : MonoBehaviour {
    public static GiftTimmerHandler Instance;

    void Awake () {
        Instance = this;
    }

    public void SetToTimeCounter () {
        PlayerPrefs.SetString ("gifttimeend", DateTime.UtcNow.AddDays (1).Ticks.ToString ());
    }

    void Update () {
        if (!PlayerPrefs.HasKey ("gifttimeend") || DateTime.UtcNow.Ticks >= long.Parse (PlayerPrefs.GetString ("gifttimeend"))) {
            PlayerPrefs.SetInt ("giftdayover", 1);
        }
    }
}
