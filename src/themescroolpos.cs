/*
 * Moves the theme scroll panel 0.3 s after start to x menupages.themescrollposx, sets its clip
 * offset to menupages.themescrollx and raises poschanged.
 */
using UnityEngine;

public class themescroolpos : MonoBehaviour {
    public static UIPanel scroolpanel;
    public static bool poschanged;

    void Start()
    {
        scroolpanel = GetComponent<UIPanel>();
        poschanged = false;
        Invoke("setposs", 0.3f);
    }

     void setposs()
    {
            transform.localPosition = new Vector3(menupages.themescrollposx,0f,0f);
            scroolpanel.clipOffset = menupages.themescrollx;
        poschanged = true;
    }

    void Update()
    {

    }
}
