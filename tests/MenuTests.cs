/*
 * Plays the Menu scene through MenuScene.Command, as the example's input would, and checks
 * PlayerPrefs, the menu's UI fields and what the stubs record. The constructor clears saved
 * values, volume, played sounds and the requested scene before loading, so each test starts from
 * the scene's own start-up on empty prefs. Static fields of the scripts, PlayerLoop's clock and
 * the mee singletons are not reset by it, so tests run one at a time.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the game fresh and plays the Menu scene through the example's lines.</summary>
public class MenuTests {
    /// <summary>
    /// xUnit builds a new instance per test, so this runs before each one. Prefs are cleared before
    /// Load so that the defaults the first test checks come from start-up against empty prefs.
    /// </summary>
    public MenuTests() {
        PlayerPrefs.DeleteAll();
        AudioListener.volume = 1f;
        AudioSource.played.Clear();
        SceneManager.requested = null;
        MenuScene.Load();
    }

    /// <summary>
    /// Read on each use, so after a "menu" reload it gives the new instance.
    /// </summary>
    static menupages menu => menupages.mee;
    static int Coins => PlayerPrefs.GetInt(savedata.Totalcoins);

    static void Run(params string[] lines) {
        foreach (var line in lines) {
            MenuScene.Command(line);
        }
    }

    /// <summary>
    /// Depth-first in child order, inactive included: for a day slot [0] is the bonus Text and [1]
    /// the label; for an icon slot [0] is the name and [1] the cost.
    /// </summary>
    static Text[] Texts(Transform slot) => slot.GetComponentsInChildren<Text>();

    [Fact]
    public void MenuOpensWithDefaultsBestScoreMusicAndCoins() {
        Assert.Equal(1, Coins);
        // Only the first of the 30 days starts unlocked.
        Assert.Equal("100000000000000000000000000000", PlayerPrefs.GetString(savedata.dailybonusunlock));
        Assert.Equal(60, PlayerPrefs.GetString(savedata.iconsunlock).Length);
        PlayerPrefs.SetInt("BestScore", 42);
        // The best score is shown within 10 frames, but the music only starts between 10 and 20
        // frames after the reload.
        Run("menu", "wait 0.2");
        Assert.Equal("42", menu.topscore_text.text);
        Assert.DoesNotContain("Menubg_audio", AudioSource.played);
        Run("wait 0.2");
        Assert.Contains("Menubg_audio", AudioSource.played);
        // The coin label follows PlayerPrefs within 5 frames, without a reload.
        PlayerPrefs.SetInt(savedata.Totalcoins, 77);
        Run("wait 0.1");
        Assert.Equal("77", menu.Totalcoinstext.text);
        Assert.False(menu.upgrade_Page.activeSelf);

        // This static survives the reload and makes the menu open on the icon page.
        menupages.fromlvlcomplete = 2;
        Run("menu", "wait 0.2");
        Assert.True(menu.upgrade_Page.activeSelf);
    }

    [Fact]
    public void SettingsFlipTheSound() {
        Run("gotsettpage");
        Assert.True(menu.Settings_Page.activeSelf);
        // Green goes from 1 to 0.6 when sound is off and back to 1 on the second press.
        Assert.Equal(1f, menu.soundimage.color.g);
        Run("Soundoff");
        Assert.Equal(0f, AudioListener.volume);
        Assert.Equal(0.6f, menu.soundimage.color.g);
        Run("Soundoff", "settingsout");
        Assert.Equal(1f, AudioListener.volume);
        Assert.Equal(1f, menu.soundimage.color.g);
        Assert.False(menu.Settings_Page.activeSelf);
    }

    [Fact]
    public void ChallengesShowUnlockedOnesAndStartTheGame() {
        // Only the first two challenges are unlocked, so buttons 0 and 1 are on and button 2 is
        // off; buttons come in the order challenge1 to challenge30.
        PlayerPrefs.SetString(savedata.challengsunlock, "110000000000000000000000000000");
        Run("menu", "challengsin");
        var buttons = menu.challengegroup.GetComponentsInChildren<Button>();
        Assert.Equal(30, buttons.Length);
        Assert.Equal("30", Texts(menu.challengegroup.GetChild(29))[0].text);
        Assert.True(buttons[1].interactable);
        Assert.False(buttons[2].interactable);
        // The int 5 picks Targettext[4], "SCORE 50".
        Run("targetopen 5");
        Assert.Equal(menu.Targettext[4], menu.targettext_text.text);
        Run("targetclose");
        Assert.False(menu.targetpoup.activeSelf);
        Run("challengetogame");
        Assert.True(menu.challengemode);
        Assert.Equal("Game", SceneManager.requested);
    }

    [Fact]
    public void PlayAsksForTheGameScene() {
        Run("playgame");
        Assert.Equal("Game", SceneManager.requested);
    }

    [Fact]
    public void IconListRestoresItsScrollAndStepsTheCounter() {
        // Set before the first frames; the icon list restores its position and clip offset from
        // these statics.
        menupages.scrollposx = -123f;
        menupages.scrollx = new Vector2(123f, 0f);
        Run("wait 0.4");
        Assert.Equal(-123f, scroolpos.scroolpanel.transform.localPosition.x);
        Assert.Equal(123f, scroolpos.scroolpanel.clipOffset.x);
        // After a reload the list stands at -300 with offset 300, and the saved scroll counter
        // reads 2.
        Run("menu", "wait 0.4");
        Assert.Equal(-300f, scroolpos.scroolpanel.transform.localPosition.x);
        Assert.Equal(300f, scroolpos.scroolpanel.clipOffset.x);
        Assert.Equal(2, PlayerPrefs.GetInt(savedata.iconscroolnum));
        // The next reload takes a counter of 30 back to 1.
        PlayerPrefs.SetInt(savedata.iconscroolnum, 30);
        Run("menu", "wait 0.4");
        Assert.Equal(1, PlayerPrefs.GetInt(savedata.iconscroolnum));
    }

    [Fact]
    public void ThemeListRestoresItsScroll() {
        menupages.themescrollposx = -500f;
        menupages.themescrollx = new Vector2(500f, 0f);
        Run("menu", "wait 0.4");
        Assert.Equal(-500f, themescroolpos.scroolpanel.transform.localPosition.x);
        Assert.Equal(500f, themescroolpos.scroolpanel.clipOffset.x);
    }

    [Fact]
    public void BackgroundScrollsDown() {
        // One frame first, so the baseline is taken after scrolling has begun; 70 s is 3500
        // frames, which should lower the offset by 0.001, checked to 5 decimal places.
        Run("wait 0.02");
        float before = MenuScene.background.material.mainTextureOffset.y;
        Run("wait 70");
        Assert.Equal(-0.001f, MenuScene.background.material.mainTextureOffset.y - before, 5);
    }

    [Fact]
    public void SwipeMovesTheObjectTowardItsTargetAndStops() {
        // A swipe with no distance releases at x 0; within a second the object is near 2, and it
        // settles just above 8.
        Run("swipe", "wait 1");
        Assert.InRange(MenuScene.swiped.position.x, 1.9f, 2.1f);
        Run("wait 10");
        Assert.InRange(MenuScene.swiped.position.x, 8f, 8.05f);

        // Under a parent 5 to the right it stands at 13; a swipe to the left heads for 3.
        var world = new GameObject("world");
        world.transform.localPosition = new Vector3(5f, 0f, 0f);
        MenuScene.swiped.parent = world.transform;
        // The release is far to the left, so the object heads the other way and settles near 5.
        Run("swipe -100", "wait 10");
        Assert.InRange(MenuScene.swiped.position.x, 4.95f, 5.05f);
    }

    [Fact]
    public void DailyBonusIsShownCollectedAndClaimedOnce() {
        Run("Dailybonusin");
        // Before claiming, day 1's label reads "COLLECT" and day 2's reads "DAY2".
        Assert.Equal("COLLECT", Texts(menu.dailygroups.GetChild(0))[1].text);
        Assert.Equal("DAY2", Texts(menu.dailygroups.GetChild(1))[1].text);
        Run("collectdailybonus");
        Assert.Equal("10 COINS !", menu.dailybonus_text.text);
        Run("claimdailybonus");
        // 1 starting coin plus day 1's 10.
        Assert.Equal(11, Coins);
        Assert.Equal("COLLECTED", Texts(menu.dailygroups.GetChild(0))[1].text);
        Assert.Equal("false", PlayerPrefs.GetString(savedata.dailybonuactive));
        Assert.False(menu.Dailybonus_Page.activeSelf);
        // With the bonus marked inactive, a second claim adds nothing.
        Run("Dailybonusin", "claimdailybonus", "Dailybonusout");
        Assert.Equal(11, Coins);
        Assert.False(menu.Dailybonus_Page.activeSelf);
    }

    [Fact]
    public void NextDayUnlocksWhenTheCountdownEndsHoweverOftenThePageWasOpened() {
        // Opening and closing the page several times, then claiming, must not unlock day 2 before
        // the countdown ends.
        Run("Dailybonusin", "Dailybonusout", "Dailybonusin", "Dailybonusout", "Dailybonusin", "claimdailybonus", "wait 1");
        Assert.Equal("100000000000000000000000000000", PlayerPrefs.GetString(savedata.dailybonusunlock));
        // Moves the saved end of the daily countdown one second into the past, so a frame of
        // TimmerHandler unlocks the next day.
        PlayerPrefs.SetString("dailytimeend", DateTime.UtcNow.AddSeconds(-1).Ticks.ToString());
        Run("wait 0.1", "Dailybonusin");
        Assert.Equal("COLLECT", Texts(menu.dailygroups.GetChild(1))[1].text);
        Assert.Equal("DAY3", Texts(menu.dailygroups.GetChild(2))[1].text);
        Run("claimdailybonus");
        // 11 coins plus day 2's 20.
        Assert.Equal(31, Coins);
    }

    [Fact]
    public void GiftBoxOpensOnlyWhenReady() {
        // With no saved gift countdown, GiftTimmerHandler marks the gift ready on the first frame,
        // so 0.1 s is enough.
        Run("wait 0.1", "giftboxopen");
        Assert.True(menu.giftboxpoup.activeSelf);
        Assert.Equal("10 COINS !", menu.giftcoin_text.text);
        Run("collectgift");
        Assert.Equal(11, Coins);
        Assert.False(menu.giftboxpoup.activeSelf);
        // After collecting, the gift is not ready again for a day, so the box stays shut and the
        // coins stay at 11.
        Run("wait 0.1", "giftboxopen", "collectgift");
        Assert.False(menu.giftboxpoup.activeSelf);
        Assert.Equal(11, Coins);
    }

    [Fact]
    public void IconPageDrawsLockedAndUnlockedSlots() {
        // Icon 1 starts unlocked, so its lock is hidden and its cost Text disabled; icon 3 starts
        // locked and costs 3*50 = 150.
        Run("Upgradein", "wait 0.1");
        var first = menu.Icongroup.GetChild(0);
        var third = menu.Icongroup.GetChild(2);
        Assert.False(first.GetChild(1).gameObject.activeSelf);
        Assert.False(Texts(first)[1].enabled);
        Assert.Equal("ICON 3", Texts(third)[0].text);
        Assert.Equal("150", Texts(third)[1].text);
        // A locked icon's image is drawn at alpha 50/255, and icon 3 shows its share badge (child
        // 4).
        Assert.Equal(50f / 255f, third.GetChild(0).GetComponent<Image>().color.a);
        Assert.True(third.GetChild(4).gameObject.activeSelf);
    }

    [Fact]
    public void UnlockedIconIsChosenAndClosesThePage() {
        // Choosing an unlocked icon costs nothing and closes the page.
        Run("Upgradein", "icon 1");
        Assert.Equal(1, menu.ingameiconnum);
        Assert.False(menu.upgrade_Page.activeSelf);
    }

    [Fact]
    public void LockedIconIsBoughtOnlyWithEnoughCoins() {
        // Icon 2 costs 100; with 1 coin the more-coins popup opens and nothing is charged.
        Run("Upgradein", "icon 2");
        Assert.True(menu.morecoinspopup.activeSelf);
        Assert.Equal(1, Coins);
        Run("morecoinsclose");
        Assert.False(menu.morecoinspopup.activeSelf);
        // With 130 coins the purchase leaves 30, marks character 1 of the unlock string and plays
        // the unlock sound.
        PlayerPrefs.SetInt(savedata.Totalcoins, 130);
        Run("icon 2");
        Assert.Equal(30, Coins);
        Assert.Equal('1', PlayerPrefs.GetString(savedata.iconsunlock)[1]);
        Assert.Equal(2, menu.ingameiconnum);
        Assert.Contains("iconinlock_audio", AudioSource.played);
    }

    [Fact]
    public void SharedIconUnlocksASecondLaterWithoutCoins() {
        // Icon 3 goes through sharing: it is still locked right after the click.
        PlayerPrefs.SetInt(savedata.Totalcoins, 1000);
        Run("Upgradein", "icon 3");
        Assert.Equal('0', PlayerPrefs.GetString(savedata.iconsunlock)[2]);
        // After the delayed unlock the icon is free, chosen and its badge hidden, and the 1000
        // coins are untouched.
        Run("wait 1");
        Assert.Equal('1', PlayerPrefs.GetString(savedata.iconsunlock)[2]);
        Assert.Equal(1000, Coins);
        Assert.Equal(3, menu.ingameiconnum);
        Assert.False(menu.Icongroup.GetChild(2).GetChild(4).gameObject.activeSelf);
    }

    [Fact]
    public void BuyButtonHidesOnceAllIconsAreUnlocked() {
        // Only icon 60 is locked before the reload; once it is clicked and 1.1 s have passed, the
        // buy button is hidden.
        PlayerPrefs.SetString(savedata.iconsunlock, new string('1', 59) + "0");
        Run("menu", "Upgradein", "icon 60", "wait 1.1");
        Assert.False(upgradeicons.mee.upgradebtn.activeSelf);
    }

    [Fact]
    public void CheckIconsUnlockHidesTheCostOfUnlockedIconsOnly() {
        // Only the cost of an unlocked icon is switched off as a whole object; icon 60's cost
        // stays active.
        Run("checkiconsunlock");
        Assert.False(Texts(menu.Icongroup.GetChild(0))[1].gameObject.activeSelf);
        Assert.True(Texts(menu.Icongroup.GetChild(59))[1].gameObject.activeSelf);
        Assert.False(menu.Icongroup.GetChild(0).GetChild(1).gameObject.activeSelf);
    }

    [Fact]
    public void RewardVideoAddsFiftyCoins() {
        // The reward video stub adds 50 coins to the default 1, and the label shows 51.
        Run("wathcncoins");
        Assert.Equal("51", menu.Totalcoinstext.text);
    }

    [Fact]
    public void RateOnceThenTheRateButtonIsOff() {
        // The first press marks the game as rated.
        Run("gotorate");
        Assert.Equal("true", PlayerPrefs.GetString("IsRated"));
        AudioSource.played.Clear();
        // A second press plays no button sound, and after a reload the rate button is off.
        Run("gotorate");
        Assert.DoesNotContain("Button_audio", AudioSource.played);
        Run("menu");
        Assert.False(menu.ratebtn.interactable);
    }
}
