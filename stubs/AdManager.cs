// Stand-in for the maker's kit for ads, sharing, rating and play services (AdManager): no ad, share,
// store or leaderboard service is reached; each call does its part here or prints what it was asked.
using UnityEngine;

public class AdManager : MonoBehaviour {
    public static AdManager instance;

    public enum PageType { Menu }
    public enum RewardType { Coins }

    void Awake() {
        instance = this;
    }

    public void RunActions(PageType page, int first, int second) {
        print("AdManager.RunActions " + page + " " + first + " " + second);
    }

    public void HideLCMoreGames() {
        print("AdManager.HideLCMoreGames");
    }

    public void HideSocialBtns() {
        print("AdManager.HideSocialBtns");
    }

    public void FacebookShare(int index) {
        print("AdManager.FacebookShare " + index);
    }

    /// <summary>The video counts as watched to the end: the reward is added to the coins.</summary>
    public void ShowRewardVideo(int amount, RewardType type) {
        print("AdManager.ShowRewardVideo " + amount + " " + type);
        PlayerPrefs.SetInt(savedata.Totalcoins, PlayerPrefs.GetInt(savedata.Totalcoins) + amount);
    }

    /// <summary>The player is taken to rate the game.</summary>
    public void ShowRatePopUp() {
        print("AdManager.ShowRatePopUp");
        PlayerPrefs.SetString("IsRated", "true");
    }

    public void ShowLeaderBoards() {
        print("AdManager.ShowLeaderBoards " + GPGSIds.leaderboard_best_score + ": " + PlayerPrefs.GetInt("BestScore"));
    }
}
