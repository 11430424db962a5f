using UnityEngine;

/// <summary>
/// Score of the game in play; the menu sets it back to 0.
/// </summary>
public class ScoreManager : MonoBehaviour {
    public static int score;
}
