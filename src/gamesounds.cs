using UnityEngine;

/// <summary>
/// The menu's sound sources; the static mee is set in Awake so menupages can play them.
/// </summary>
public class gamesounds : MonoBehaviour {
    public static gamesounds mee;

    public AudioSource Menubg_audio;
    public AudioSource Button_audio;
    public AudioSource iconinlock_audio;

    void Awake () {
        mee = this;
    }
}
