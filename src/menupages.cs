/*
 * Runs the main menu scene. Start fills in any missing PlayerPrefs entries and loads the unlock
 * strings into fields. It then opens the menu or, when fromlvlcomplete is 2, the upgrade page.
 * Unlock state for icons, challenges, unlocked bonus days and collected bonus days is kept as
 * strings with one '0' or '1' per slot; handlers flip one character, write the string back and
 * re-read it. The static mee lets upgradeicons read these fields and call Unlockicons and
 * Upgradeout, with upgradeicons.buttonnum naming the 1-based slot. Coins exist only in
 * PlayerPrefs, and Update redraws them every frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class menupages : MonoBehaviour {
    /// <summary>
    /// Set in Start; other scripts reach the menu through this, so it is null until this Start has
    /// run.
    /// </summary>
    public static menupages mee;

    public Transform dailygroups;
    public Transform challengegroup;
    public Transform Icongroup;
    public Text Totalcoinstext;
    public Text targettext_text;
    public Text dailybonus_text;
	public Text giftcoin_text;
    public Text topscore_text;

    public GameObject Settings_Page;
    public GameObject Challengs_Page;
    public GameObject Dailybonus_Page;
    public GameObject upgrade_Page;
    public GameObject Dailygroup;
    public GameObject Collectbutton;
    public GameObject targetpoup;
    public GameObject morecoinspopup;
    public GameObject welcomebackgift;
	public GameObject giftboxpoup;

    public Image snaketitle;
    public Image whitebg;
    public Image soundimage;
    public Button ratebtn;

    // flags
    public bool menu;
    public bool challengemode;
    public bool timermode;
    public bool snakeballsmode;
    public bool scoremode;
    public bool challengestatus;
    /// <summary>
    /// Set by upgradeicons.Unlockicons just before it calls Unlockicons, switching that call from
    /// buying with coins to the share path.
    /// </summary>
    public bool sharetounlockactive;

    public int themenum;
    public int challengenum;
    public int ingameiconnum;
    /// <summary>
    /// Icon prices, indexed by slot minus one; the same index picks the name in iconnames.
    /// </summary>
    public int[] iconcoast;
    public int[] dailybonus;
    public string[] iconnames;
    public string[] Targettext;
    public string[] scoreballtarget;
    /// <summary>
    /// Working copy of iconsunlockdata taken once in Start; Unlockicons and sharetounlock set
    /// characters here and rebuild the saved string from it, so their edits accumulate.
    /// </summary>
    private char[] tempChar;
    Color colorToFadeTo;

    /// <summary>
    /// Static so they outlive this scene's objects; scroolpos reads scrollposx and also writes
    /// scrollx for its fixed positions.
    /// </summary>
    public static float scrollposx;
    public static Vector2 scrollx;

    public static float themescrollposx;
    public static Vector2 themescrollx;
    //strings
    public string iconsunlockdata;
    public string dailybonusdata;
    public string themesdata;
    public string challengedata;
    public string Dailybonuscolleddata;

    /// <summary>
    /// Static hand-off between scenes: 2 sends Start to the upgrade page and is reset to 0 so the
    /// next load opens normally.
    /// </summary>
    public static int fromlvlcomplete;
    //daily
    Text[] dailynum;
    Button[] dailybutton;
    bool todayactive;
    int todaybonus;
    int bonusday;
    int dailyunlock;
    //challenges
    Text[] challgenum;
    Image[] challimage;
    Button[] challengebutton;

    private float fadeTime = 3f;
    /// <summary>
    /// a, b, s, hBegin, hEnd and the block range are GetBlockColor's inputs; b, s and the hues are
    /// on a 0 to 255 scale that it divides down.
    /// </summary>
    private float a = 1f;
    private float b = 210f;
    private int blockValueBegin = 1;
    private int blockValueEnd = 50;
    private float hBegin = 0f;
    private float hEnd = 180f;
    private float s = 210f;

    void Start(){
        AdManager.instance.RunActions(AdManager.PageType.Menu,1,0);
        AdManager.instance.HideLCMoreGames();
        AdManager.instance.HideSocialBtns();
        mee = this;
        themenum=1;
        challengenum = 1;
        // A serialized value below 1 falls back to slot 1; otherwise the slot last picked in
        // upgradeicons is used, since that static field survives scene loads.
        if (ingameiconnum < 1) {
            ingameiconnum = 1;
        } else {
             ingameiconnum = upgradeicons.buttonnum;

        }
        challengemode = false;
        sharetounlockactive = false;
        Settings_Page.SetActive (false);
        Challengs_Page.SetActive(false);
        upgrade_Page.SetActive (false);
        Dailybonus_Page.SetActive (false);
		giftboxpoup.SetActive (false);

        // Defaults hold one character per slot with only the first unlocked; later loops read
        // Substring(i,1) for i below 30 (60 for icons), so a shorter saved string would throw.
        if (!PlayerPrefs.HasKey(savedata.challengsunlock)){
            PlayerPrefs.SetString(savedata.challengsunlock,"100000000000000000000000000000");
        }
        if (!PlayerPrefs.HasKey(savedata.iconsunlock)){
            PlayerPrefs.SetString(savedata.iconsunlock, "100000000000000000000000000000000000000000000000000000000000");
        }
        if (!PlayerPrefs.HasKey (savedata.themesunlock)) {
            PlayerPrefs.SetString (savedata.themesunlock, "11111");
        }
        if (!PlayerPrefs.HasKey (savedata.dailybonusunlock)) {
            PlayerPrefs.SetString (savedata.dailybonusunlock, "100000000000000000000000000000");
        }
        if (!PlayerPrefs.HasKey (savedata.dailybonuscollect)) {
            PlayerPrefs.SetString (savedata.dailybonuscollect, "000000000000000000000000000000");
        }
        if (!PlayerPrefs.HasKey (savedata.dailybonuactive)) {
            PlayerPrefs.SetString (savedata.dailybonuactive, "true");
        }
        // savelastday is the index of the next day Dailybonusunlock will mark; starting at 0
        // re-marks day 1, which is already unlocked.
        if (!PlayerPrefs.HasKey (savedata.savelastday)) {
            PlayerPrefs.SetInt (savedata.savelastday, 0);
        }
        if (!PlayerPrefs.HasKey (savedata.lvlcomnum)) {
            PlayerPrefs.SetInt (savedata.lvlcomnum, 1);
        }
        if (!PlayerPrefs.HasKey (savedata.Totalcoins)) {
            PlayerPrefs.SetInt (savedata.Totalcoins, 1);
        }
        if (!PlayerPrefs.HasKey (savedata.iconscroolnum)) {
            PlayerPrefs.SetInt (savedata.iconscroolnum, 0);
        }

        iconsunlockdata = PlayerPrefs.GetString (savedata.iconsunlock);
        challengedata = PlayerPrefs.GetString (savedata.challengsunlock);
        dailybonusdata = PlayerPrefs.GetString(savedata.dailybonusunlock);
        Dailybonuscolleddata = PlayerPrefs.GetString(savedata.dailybonuscollect);
        themesdata = PlayerPrefs.GetString(savedata.themesunlock);

        print (iconsunlockdata);

        ScoreManager.score = 0;


        tempChar = iconsunlockdata.ToCharArray();
        // Upgradein is delayed 0.1 s; menuin below runs at once, and Upgradein clears menu again
        // when it fires.
        if (fromlvlcomplete == 2) {
            fromlvlcomplete = 0;
            Invoke ("Upgradein", 0.1f);
        } else {
            menuin ();
        }
        menuin ();
		topscore_text.text = PlayerPrefs.GetInt ("BestScore").ToString ();
        print(upgradeicons.buttonnum+"buttonnum");

        // IsRated is compared as the string true; once it is set, the rate button stays disabled
        // and gotorate does nothing.
        if (PlayerPrefs.GetString("IsRated") == "true")
        {
            ratebtn.interactable = false;
        }
        // Invoke finds playsounds by name, so renaming that method breaks the delayed call.
        Invoke("playsounds",0.3f);
    }

    void Update(){
        // Reading PlayerPrefs each frame lets coin changes made by any handler or reward appear
        // without a callback.
        Totalcoinstext.text = PlayerPrefs.GetInt (savedata.Totalcoins).ToString ();
    }

    void playsounds()
    {
        gamesounds.mee.Menubg_audio.Play();
    }

    void menuin(){
        menu = true;
    }

    public void Dailybonusin(){
        menu = false;
        Dailybonus_Page.SetActive (true);
        checkdailybonuscollect ();
        gamesounds.mee.Button_audio.Play();
    }

    public void Dailybonusout(){
        menu = true;
        Dailybonus_Page.SetActive (false);
        gamesounds.mee.Button_audio.Play();
    }

    public void gotsettpage(){
        AdManager.instance.HideSocialBtns();
        menu = false;
        Settings_Page.SetActive (true);
        gamesounds.mee.Button_audio.Play();
        soundbuttoncolor ();
    }

    void soundbuttoncolor(){
        // Grey when muted, white otherwise; Soundoff and gotsettpage call this to keep the icon in
        // step with AudioListener.volume.
        if (AudioListener.volume==0){
            print("0");
            soundimage.color = new Color (0.6f, 0.6f, 0.6f);
        }else {
            print("1");
            soundimage.color = new Color (1f, 1f, 1f);
        }
    }

    public void settingsout(){
        menu = true;
        Settings_Page.SetActive (false);
        gamesounds.mee.Button_audio.Play();
    }

    public void Upgradein(){
        gamesounds.mee.Button_audio.Play();
        menu = false;
        upgrade_Page.SetActive (true);
    }

    public void Upgradeout(){
        gamesounds.mee.Button_audio.Play();
        menu = false;
        upgrade_Page.SetActive (false);
    }

    public void challengsin(){
        AdManager.instance.HideSocialBtns();
        menu = false;
        Challengs_Page.SetActive (true);
        checkchallengeunlock ();
        gamesounds.mee.Button_audio.Play();
    }

    public void challengsout(){
        menu = true;
        Challengs_Page.SetActive (false);
        gamesounds.mee.Button_audio.Play();
    }

    /// <summary>
    /// _num is 1-based; opening challenge 1 shows Targettext[0], and 0 would index out of range.
    /// </summary>
    public void targetopen(int _num){
        challengenum = _num;
        targetpoup.SetActive (true);
        targettext_text.text = Targettext [challengenum-1];
    }

    public void challengetogame(){
        AdManager.instance.HideSocialBtns();
        challengemode = true;
        gamesounds.mee.Button_audio.Play();
        SceneManager.LoadSceneAsync("Game");
    }

    public void targetclose(){
        gamesounds.mee.Button_audio.Play();
        targetpoup.SetActive (false);
    }

    public void morecoinsclose(){
        gamesounds.mee.Button_audio.Play();
        morecoinspopup.SetActive(false);
    }

    public void Unlockicons(){
        gamesounds.mee.Button_audio.Play();
        if(!sharetounlockactive){
        print(iconcoast[upgradeicons.buttonnum-1]+"      "+PlayerPrefs.GetInt(savedata.Totalcoins));

        // Buys slot buttonnum: with a cost of 100 and 120 coins, 20 are left and that character
        // becomes '1'; with 80 coins the more-coins popup opens and nothing is spent.
        if ( iconcoast[upgradeicons.buttonnum-1] <=  PlayerPrefs.GetInt(savedata.Totalcoins)) {
            PlayerPrefs.SetInt(savedata.Totalcoins,PlayerPrefs.GetInt(savedata.Totalcoins) - iconcoast[upgradeicons.buttonnum-1]);
            tempChar[upgradeicons.buttonnum - 1] = '1';
            string myNewString = new string(tempChar);
            PlayerPrefs.SetString(savedata.iconsunlock,myNewString);
            iconsunlockdata = PlayerPrefs.GetString (savedata.iconsunlock);
            print(iconsunlockdata+"CIcons"+myNewString);
            ingameiconnum = upgradeicons.buttonnum;
            gamesounds.mee.iconinlock_audio.Play();
        } else {
            morecoinspopup.SetActive(true);
            print("Unlock All Icons");
        }
        }else{
            print("Fshare");
            // Only these slots take the share path; the unlock runs on a 1 s timer rather than on
            // any result from FacebookShare.
            if (upgradeicons.buttonnum==3||upgradeicons.buttonnum==9||upgradeicons.buttonnum==17||upgradeicons.buttonnum==60){
               Invoke("sharetounlock",1f);
                AdManager.instance.FacebookShare(0);
            }

        }
    }

    /// <summary>
    /// Same unlock as the coin path without the payment, for the slot buttonnum names when the
    /// timer fires.
    /// </summary>
    void sharetounlock(){
        tempChar[upgradeicons.buttonnum - 1] = '1';
        string myNewString = new string(tempChar);
        PlayerPrefs.SetString(savedata.iconsunlock,myNewString);
        iconsunlockdata = PlayerPrefs.GetString (savedata.iconsunlock);
        print(iconsunlockdata+"CIcons"+myNewString);
        ingameiconnum = upgradeicons.buttonnum;
        gamesounds.mee.iconinlock_audio.Play();
        print("Fshare"+iconsunlockdata);
    }

    public void checkdailybonuscollect(){
        // Each dailygroups child is one day whose Text[1] is the status label; the Button list
        // comes from the whole group and is indexed by i, so there must be one button per day in
        // day order.
        for (int i = 0; i < 30; i++) {
            dailynum = dailygroups.GetChild(i).GetComponentsInChildren<Text>();
            dailybutton = dailygroups.GetComponentsInChildren<Button>();
            if (dailybonusdata.Substring(i,1)=="1") {
                if (Dailybonuscolleddata.Substring(i,1)=="1") {
                    dailygroups.GetChild(i).GetChild(3).gameObject.SetActive(true);
                    dailygroups.GetChild(i).GetChild(4).gameObject.SetActive(false);
                    dailynum[1].text = "COLLECTED";
                } 
                else {
                    // An unlocked, uncollected day becomes the claimable one; if several qualify,
                    // the last wins because each overwrites todaybonus and bonusday. For example,
                    // unlock 110… with collected 100… makes i 1 claimable and saves savelastday 2.
                    print ("Daily time Oversssss");
                    dailynum[1].text = "COLLECT";
                    dailynum[1].color = new Color (255,255,255);
                    dailybutton [i].interactable = true;
                    print(dailybutton[i].name);
                    todaybonus = dailybonus[i];
                    bonusday = i;
                    // The claimable day leaves savelastday at the next day to unlock.
                    PlayerPrefs.SetInt (savedata.savelastday, i + 1);
                    print(PlayerPrefs.GetInt (savedata.savelastday)+"Save Day");
                    dailygroups.GetChild(i).GetChild(3).gameObject.SetActive(false);
                    dailygroups.GetChild(i).GetChild(4).gameObject.SetActive(false);

                    print ("Daily time Overggg" + bonusday);
                }
            } else {
                // Locked days show their 1-based number, such as DAY 3 for i 2.
                dailynum[1].text = "DAY" + (i + 1).ToString();
                dailygroups.GetChild(i).GetChild(3).gameObject.SetActive(false);
            } 
        }
    }
    public void claimdailybonus(){
        gamesounds.mee.Button_audio.Play();
        // Relies on checkdailybonuscollect having run (Dailybonusin calls it) so todaybonus and
        // bonusday name the claimable day; setting the flag to false below makes later calls do
        // nothing while it stays false.
        if (PlayerPrefs.GetString (savedata.dailybonuactive) == "true") {
            PlayerPrefs.SetInt (savedata.Totalcoins, PlayerPrefs.GetInt (savedata.Totalcoins) + todaybonus);
            char[] ch = Dailybonuscolleddata.ToCharArray ();
            ch [bonusday] = '1';
            string myNewString = new string (ch);
            PlayerPrefs.SetString (savedata.dailybonuscollect, myNewString);
            Dailybonuscolleddata = PlayerPrefs.GetString (savedata.dailybonuscollect);
            print (Dailybonuscolleddata + "Bonus");
            PlayerPrefs.SetString (savedata.dailybonuactive, "false");
            PlayerPrefs.SetInt ("timestart", 1);
            TimmerHandler.Instance.SetToTimeCounter ();
            checkdailybonuscollect ();
            welcomebackgift.SetActive (false);
            Dailybonusout ();
        }
    }

    public void collectdailybonus(){
        if (PlayerPrefs.GetString (savedata.dailybonuactive) == "true") {
           welcomebackgift.SetActive(true);
           dailybonus_text.text = todaybonus + " COINS !";
        }
    }

    public void Dailybonusunlock(){
        gamesounds.mee.Button_audio.Play();
        char[] ch = dailybonusdata.ToCharArray ();
        dailyunlock = PlayerPrefs.GetInt (savedata.savelastday);
        print ("dailyunlock" + dailyunlock);
        // Marks the day at index savelastday, so 2 unlocks day 3; the index must lie inside the
        // 30-character string.
        ch [dailyunlock] = '1';
        string myNewString = new string (ch);
        PlayerPrefs.SetString (savedata.dailybonusunlock, myNewString);
        dailybonusdata = PlayerPrefs.GetString (savedata.dailybonusunlock);
        print (dailybonusdata);
        checkdailybonuscollect ();
        print ("Daily time Over");
    }

    public void checkchallengeunlock(){
        int ran = UnityEngine.Random.Range(0, 15);
        // Challenge buttons come from the whole group and are indexed by i, so they must appear in
        // the same order as the children.
        for (int i = 0; i < 30; i++) {
            challgenum = challengegroup.GetChild (i).GetComponentsInChildren<Text> ();
            challgenum [0].text = (i+1).ToString ();
            challengebutton = challengegroup.GetComponentsInChildren<Button> ();
            challimage = challengegroup.GetChild(i).GetComponentsInChildren<Image> ();
            // Unlocked numbers are dark grey and clickable; locked ones are disabled and 10%
            // opaque.
            if (challengedata.Substring(i,1)=="1") {
                challengebutton[i].interactable =true;
                challgenum [0].color = new Color(0.3f,0.3f,0.3f,1);
                print("active");
            } else {
                challengebutton[i].interactable=false;
                challgenum [0].color = new Color (0, 0, 0, 0.1f);
            }
           }
    }

    /// <summary>
    /// Maps blockValue across 1 to 50 onto hue 0 to 180: 25 gives InverseLerp 24/49 ≈ 0.49, so h ≈
    /// 88.2 is passed as 88.2/255 ≈ 0.35; values outside the range clamp to 0 or 180.
    /// </summary>
    Color GetBlockColor(int blockValue){
        HSBColor color;

        float lerp = Mathf.InverseLerp(blockValueBegin, blockValueEnd, blockValue);
        float h = Mathf.Lerp(this.hBegin, this.hEnd, lerp);
        color.a = a;
        color.h = h / 255f;
        color.s = s / 255f;
        color.b = b / 255f;
        return color.ToColor();
    }

    public void wathcncoins(){
        gamesounds.mee.Button_audio.Play();
        AdManager.instance.ShowRewardVideo(50,AdManager.RewardType.Coins);
    }

    public void gotorate(){
        if (PlayerPrefs.GetString("IsRated") != "true"){
        gamesounds.mee.Button_audio.Play();
            AdManager.instance.ShowRatePopUp();
        }
    }

	public void gotolb(){
		gamesounds.mee.Button_audio.Play();
		AdManager.instance.ShowLeaderBoards ();
	}

	public void collectgift(){
		gamesounds.mee.Button_audio.Play();
		// giftdayover 1 means the gift is ready; resetting it to 0 after paying makes a second tap
		// do nothing.
		if (PlayerPrefs.GetInt ("giftdayover") == 1) {
			PlayerPrefs.SetInt (savedata.Totalcoins, PlayerPrefs.GetInt (savedata.Totalcoins) + 10);
			giftboxpoup.SetActive(false);
			GiftTimmerHandler.Instance.SetToTimeCounter ();
			PlayerPrefs.SetInt ("giftdayover",0);
		}
	}

	public void giftboxopen(){
		gamesounds.mee.Button_audio.Play();
		if (PlayerPrefs.GetInt ("giftdayover") == 1) {
			giftboxpoup.SetActive(true);
			// The shown amount is a literal that must match the 10 added in collectgift.
			giftcoin_text.text = 10 + " COINS !";
		}
	}


    public void Soundoff(){
        // Toggles global volume between 0 and 1; any nonzero level, such as 0.5, goes to 0.
        if (AudioListener.volume==0){
            AudioListener.volume=1;
        }else {
            AudioListener.volume = 0;
        }
        soundbuttoncolor ();
    }

	public void playgame(){
		gamesounds.mee.Button_audio.Play();
		SceneManager.LoadScene("Game");
	}
}
