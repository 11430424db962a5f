/*
 * Positions the icon scroll panel 0.3 s after the scene starts. It picks the spot from a visit
 * counter kept under savedata.iconscroolnum, then advances that counter, so successive menu loads
 * land on different stretches of the list. Fixed cases move the panel left by N and set its clip
 * offset to +N, which scrolls the view N units along the content; the other cases reuse
 * menupages.scrollposx and scrollx. poschanged becomes true once the position is applied.
 */
using UnityEngine;

public class scroolpos : MonoBehaviour {
	/// <summary>
	/// Static, so the last instance to start wins; other scripts can reach the panel without a
	/// reference.
	/// </summary>
	public static UIPanel scroolpanel;
    public static bool poschanged;

	void Start () {
		scroolpanel = GetComponent<UIPanel> ();
        poschanged = false;
        Invoke("setposs",0.3f);
    }

    void setposs()
    {
        // menupages.Start seeds the key with 0; 0 and every count from 15 to 30 fall to the final
        // else.
        int x = PlayerPrefs.GetInt(savedata.iconscroolnum);
        if (x == 1)
        {
            // Fixed cases write menupages.scrollx, which the reuse cases later pass to clipOffset
            // unchanged; after case 2 sets 8850, case 3 on the next load uses that 8850.
            menupages.scrollx = new Vector2(300f, 0f);
            transform.localPosition = new Vector3(-300f, -280f, 0f);
            scroolpanel.clipOffset = menupages.scrollx;
        }
        else if (x == 2)
        {
            menupages.scrollx = new Vector2(8850f, 0f);
            transform.localPosition = new Vector3(-8850f, -280f, 0f);
            scroolpanel.clipOffset = menupages.scrollx;
        }
        else if (x == 3)
        {
            // Reuse case: the panel x comes from menupages.scrollposx and the clip offset from
            // whatever scrollx holds.
            transform.localPosition = new Vector3(menupages.scrollposx, -280f, 0f);
            scroolpanel.clipOffset = menupages.scrollx;
        }
        else if (x == 4)
        {
            menupages.scrollx = new Vector2(750f, 0f);
            transform.localPosition = new Vector3(-750f, -280f, 0f);
            scroolpanel.clipOffset = menupages.scrollx;
        }
        else if (x == 5)
        {
            menupages.scrollx = new Vector2(2550f, 0f);
            transform.localPosition = new Vector3(-2550f, -280f, 0f);
            scroolpanel.clipOffset = menupages.scrollx;
        }
        else if (x == 6)
        {
            transform.localPosition = new Vector3(menupages.scrollposx, -280f, 0f);
            scroolpanel.clipOffset = menupages.scrollx;
        }
        else if (x == 7)
        {
            menupages.scrollx = new Vector2(1200f, 0f);
            transform.localPosition = new Vector3(-1200f, -280f, 0f);
            scroolpanel.clipOffset = menupages.scrollx;
        }
        else if (x == 8)
        {
            menupages.scrollx = new Vector2(3450f, 0f);
            transform.localPosition = new Vector3(-3450f, -280f, 0f);
            scroolpanel.clipOffset = menupages.scrollx;
        }
        else if (x == 9)
        {
            transform.localPosition = new Vector3(menupages.scrollposx, -280f, 0f);
            scroolpanel.clipOffset = menupages.scrollx;
        }
        else if (x == 10)
        {
            menupages.scrollx = new Vector2(4800f, 0f);
            transform.localPosition = new Vector3(-4800f, -280f, 0f);
            scroolpanel.clipOffset = menupages.scrollx;
        }
         else if (x == 11)
        {
            transform.localPosition = new Vector3(menupages.scrollposx, -280f, 0f);
            scroolpanel.clipOffset = menupages.scrollx;
        }
        else if (x == 12)
        {
            menupages.scrollx = new Vector2(5700f, 0f);
            transform.localPosition = new Vector3(-5700f, -280f, 0f);
            scroolpanel.clipOffset = menupages.scrollx;
        }
        else if (x == 13)
        {
            transform.localPosition = new Vector3(menupages.scrollposx, -280f, 0f);
            scroolpanel.clipOffset = menupages.scrollx;
        }
        else if (x == 14)
        {
            menupages.scrollx = new Vector2(6150f, 0f);
            transform.localPosition = new Vector3(-6150f, -280f, 0f);
            scroolpanel.clipOffset = menupages.scrollx;
        }
         else
        {
            transform.localPosition = new Vector3(menupages.scrollposx, -280f, 0f);
            scroolpanel.clipOffset = menupages.scrollx;
        }
        // Wraps the counter: a stored 30 is saved as 1, so a count of 0 only occurs before the
        // first pass; a stored 14 scrolls to 6150 and saves 15.
        if (x == 30)
        {
            x = 0;
        }
        x++;
        PlayerPrefs.SetInt(savedata.iconscroolnum,x);
        poschanged = true;
    }

	void Update () {

	}
}
