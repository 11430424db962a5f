/*
 * Draws the 60-slot icon shop and handles taps on it. Every FixedUpdate it walks the slots,
 * setting each sprite and name and, for locked slots, the price and a faded tint, all read through
 * menupages.mee; the upgrade button hides once every flag is '1'. Unlockicons takes the tapped
 * slot number from the selected button's GameObject name into the static buttonnum. It then
 * selects an owned icon or hands the purchase to menupages.Unlockicons.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class upgradeicons : MonoBehaviour {
    public static upgradeicons mee;

    public GameObject upgradebtn;
	public Transform mytrans;
	Image[] upgradeiconimage;
	Text[] upgradeicontext;

    public GameObject fshareimage;
    public GameObject tfollowimage;
    public GameObject ifollowimage;

    public int[] iconnum;
    private bool activeicon;

	public Sprite[] iconimage;
    /// <summary>
    /// 1-based slot of the last tapped button; static so menupages can read it and it survives
    /// scene loads.
    /// </summary>
    public static int buttonnum;

	void Start () {
        mee = this;
		mytrans = transform;
		print(mytrans.GetChild(0).GetChild(0).name);
	
	}
	
	void FixedUpdate () {
		for (int i = 0; i < 60; i++) {
			// Per slot child: child 0 holds the icon Image first, child 1 is hidden when owned,
			// and Text[1] is the price.
			upgradeiconimage = mytrans.GetChild(i).GetChild(0).GetComponentsInChildren<Image >();
			upgradeicontext = mytrans.GetChild(i).GetComponentsInChildren<Text >();

			upgradeiconimage[0].sprite = iconimage[i];
			if (menupages.mee.iconsunlockdata.Substring(i,1)=="1"){
                mytrans.GetChild(i).GetChild(1).gameObject.SetActive(false);

                // Zero-based 2, 8 and 16 are slots 3, 9 and 17, which also hide child 4 when
                // owned.
                if (i == 2 || i == 8 || i== 16)
                {
                    mytrans.GetChild(i).GetChild(4).gameObject.SetActive(false);
                    upgradeicontext[1].enabled = false;

                }
                else
                {

                    upgradeicontext[1].enabled = false;
                }
              
				upgradeicontext[0].text = menupages.mee.iconnames[i];
				upgradeiconimage[0].color = new Color32(255,255,255,255);
			}else{
				upgradeicontext[0].text = menupages.mee.iconnames[i];
				upgradeicontext[1].text = menupages.mee.iconcoast[i].ToString();
				upgradeiconimage[0].color = new Color32(150,150,145,50);
			}
		}
        if (PlayerPrefs.GetString(savedata.iconsunlock) == "111111111111111111111111111111111111111111111111111111111111")
        {
            upgradebtn.SetActive(false);
        }
    }

    public void Unlockicons(){
        // Button names must be the numbers 1 to 60; any other name makes the conversion or the
        // Substring below throw.
        buttonnum = System.Convert.ToInt32(EventSystem.current.currentSelectedGameObject.name);
        print(buttonnum);
        if (menupages.mee.iconsunlockdata.Substring(buttonnum-1, 1) == "1")
        {
            menupages.mee.ingameiconnum = buttonnum;

            menupages.mee.Upgradeout();
            print("yes");
        }
        else
        {
            print("Locked");
            if(buttonnum==3||buttonnum==9||buttonnum==17||buttonnum==60){
                	// Must be set before menupages.Unlockicons, which reads it to choose between
                	// paying and sharing.
                	menupages.mee.sharetounlockactive=true;
			}else{
				menupages.mee.sharetounlockactive=false;
			}
            menupages.mee.Unlockicons();
		}
	}
    public void checkiconsunlock()
	{
		for (int i=0; i<60; i++) {
			if (menupages.mee.iconsunlockdata.Substring(i,1)=="1"){
                mytrans.GetChild(i).GetChild(1).gameObject.SetActive(false);
                // Hides slot i's own cost text.
                mytrans.GetChild(i).GetComponentsInChildren<Text >()[1].gameObject.SetActive(false);
			}
		}
	}
}
