/*
 * Builds the Menu scene's object tree in code and plays it from text lines. Load empties
 * PlayerLoop and the roots list, then makes the sound sources, the singleton behaviours and the
 * canvas pages with their 30 challenge, 30 day and 60 icon slots. It wires these into the fields
 * of menupages and upgradeicons, and only then calls PlayerLoop.Begin, so Awake and Start run on
 * the finished tree. Command turns one line into an icon selection with Unlockicons, a number of
 * frames, a press and release, a reload, a dump, or a reflected call on menupages.mee or
 * upgradeicons.mee; icon, swipe and button lines end with a frame so Update sees the change. Show
 * prints the active part of each root tree and the values the stubs record.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The host's part: builds the Menu scene's objects in code, as the scene file would lay them out,
/// runs the player loop, and takes the lines a player's clicks would make.
/// </summary>
public static class MenuScene {
    /// <summary>
    /// Renderer whose material offset Show prints and the tests read; each Load replaces it.
    /// </summary>
    public static Renderer background;
    /// <summary>
    /// The object swipeUS moves, kept so Show and the tests can read its world position.
    /// </summary>
    public static Transform swiped;
    /// <summary>
    /// Parentless objects made by Make, in creation order; Show walks only these, so an object made
    /// elsewhere with new GameObject is not printed.
    /// </summary>
    static readonly List<GameObject> roots = new List<GameObject>();

    /// <summary>Loads the Menu scene anew; PlayerPrefs and statics stay, as when coming back from the game.</summary>
    public static void Load() {
        // The old objects leave PlayerLoop's lists, so they get no more Update or due Invoke
        // calls; PlayerPrefs and static fields are left as they are.
        PlayerLoop.Unload();
        roots.Clear();
        // The three sources are child objects with these names, and AudioSource.Play records the
        // name, so the played list reads "Menubg_audio", "Button_audio" or "iconinlock_audio".
        var sounds = Make("gamesounds", null).AddComponent<gamesounds>();
        sounds.Menubg_audio = Add<AudioSource>("Menubg_audio", sounds.transform);
        sounds.Button_audio = Add<AudioSource>("Button_audio", sounds.transform);
        sounds.iconinlock_audio = Add<AudioSource>("iconinlock_audio", sounds.transform);
        // Begin walks objects in creation order, so these singletons get Awake before the canvas
        // behaviours do.
        Add<AdManager>("AdManager", null);
        Add<TimmerHandler>("TimmerHandler", null);
        Add<GiftTimmerHandler>("GiftTimmerHandler", null);
        // Its Awake sets EventSystem.current, which the icon command needs.
        Add<EventSystem>("EventSystem", null);

        var canvas = Make("Canvas", null).transform;
        var menu = Add<menupages>("menupages", canvas);
        menu.Totalcoinstext = Label("coins", canvas);
        menu.topscore_text = Label("bestscore", canvas);
        menu.ratebtn = Add<Button>("rate", canvas);
        menu.giftboxpoup = Make("giftboxpoup", canvas);
        menu.giftcoin_text = Label("giftcoins", menu.giftboxpoup.transform);

        menu.Settings_Page = Make("Settings_Page", canvas);
        menu.soundimage = Add<Image>("sound", menu.Settings_Page.transform);

        menu.Challengs_Page = Make("Challengs_Page", canvas);
        menu.challengegroup = Make("challenges", menu.Challengs_Page.transform).transform;
        // Made inactive through the third argument; Show skips it and its children until a script
        // activates it.
        menu.targetpoup = Make("targetpoup", menu.Challengs_Page.transform, false);
        menu.targettext_text = Label("target", menu.targetpoup.transform);
        // Entry i reads "SCORE (i+1)*10": "targetopen 5" shows Targettext[4], "SCORE 50".
        menu.Targettext = new string[30];
        for (int i = 0; i < 30; i++) {
            menu.Targettext[i] = "SCORE " + (i + 1) * 10;
            // The Image goes on the button's own object, and the "number" Text is its only child.
            var challenge = Add<Button>("challenge" + (i + 1), menu.challengegroup).gameObject;
            challenge.AddComponent<Image>();
            Label("number", challenge.transform);
        }

        // Each day: one Button, the bonus and the label Texts, a coin, the collected mark (child 3)
        // and the lock (child 4).
        menu.Dailybonus_Page = Make("Dailybonus_Page", canvas);
        menu.dailygroups = Make("days", menu.Dailybonus_Page.transform).transform;
        menu.welcomebackgift = Make("welcomebackgift", menu.Dailybonus_Page.transform, false);
        menu.dailybonus_text = Label("bonus", menu.welcomebackgift.transform);
        // Day i pays (i+1)*10 coins: day 1 gives 10, so a claim on the default single coin leaves
        // 11; day 2 then gives 20, making 31.
        menu.dailybonus = new int[30];
        for (int i = 0; i < 30; i++) {
            menu.dailybonus[i] = (i + 1) * 10;
            var day = Add<Button>("day" + (i + 1), menu.dailygroups);
            // Every day button starts off, shown as "[button off]" until a script turns it on.
            day.interactable = false;
            // The bonus Text starts with the day's amount; the label Text starts empty.
            Label("bonus", day.transform).text = menu.dailybonus[i].ToString();
            Label("label", day.transform);
            Add<Image>("coin", day.transform);
            Add<Image>("collected", day.transform).gameObject.SetActive(false);
            Add<Image>("lock", day.transform);
        }

        // Each icon: a Button named by its number, the icon image (child 0), the lock overlay
        // (child 1), the name and cost Texts, and for icons 3, 9 and 17 a share badge (child 4).
        menu.upgrade_Page = Make("upgrade_Page", canvas);
        menu.morecoinspopup = Make("morecoinspopup", menu.upgrade_Page.transform, false);
        var panel = Add<UIPanel>("iconpanel", menu.upgrade_Page.transform).gameObject;
        panel.AddComponent<scroolpos>();
        var icons = Add<upgradeicons>("icons", panel.transform);
        menu.Icongroup = icons.transform;
        icons.upgradebtn = Add<Button>("upgradebtn", menu.upgrade_Page.transform).gameObject;
        // The three icon arrays share an index: icon N is index N-1, named "ICON N" and costing
        // N*50, so icon 2 costs 100 and icon 3 costs 150.
        icons.iconimage = new Sprite[60];
        menu.iconnames = new string[60];
        menu.iconcoast = new int[60];
        for (int i = 0; i < 60; i++) {
            icons.iconimage[i] = new Sprite { name = "icon" + (i + 1) };
            menu.iconnames[i] = "ICON " + (i + 1);
            menu.iconcoast[i] = (i + 1) * 50;
            // Named "1" to "60" in order, so upgradeicons' child N-1 is icon N, which the icon
            // command relies on.
            var icon = Add<Button>((i + 1).ToString(), icons.transform).transform;
            Add<Image>("image", icon);
            Add<Image>("lock", icon);
            Label("name", icon);
            Label("cost", icon);
            if (i == 2 || i == 8 || i == 16) {
                Add<Image>("share", icon);
            }
        }

        Add<UIPanel>("themepanel", canvas).gameObject.AddComponent<themescroolpos>();
        // The background, swiped and swipe objects are roots outside the canvas.
        background = Add<Renderer>("background", null);
        background.gameObject.AddComponent<repeatbg>();
        swiped = Make("swiped", null).transform;
        var swipe = Add<swipeUS>("swipe", null);
        swipe.OBJ = swiped.gameObject;
        // The swipe tests' expected positions depend on this distance.
        swipe.DistanceToMove = 10f;
        // Comes last so that every field above is set before any Awake or Start runs.
        PlayerLoop.Begin();
    }

    /// <summary>
    /// One line a player's action: a public method of menupages (or of upgradeicons) with an optional
    /// int, as a button's OnClick calls it; icon N; wait S; swipe [D]; menu; show.
    /// </summary>
    public static void Command(string line) {
        // Runs of spaces are ignored, and a blank line does nothing.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) {
            return;
        }
        switch (words[0]) {
            case "icon":
                // N is 1-based; the icon is made the selected object before Unlockicons runs, as a
                // click would select it. A missing or out-of-range N throws.
                EventSystem.current.SetSelectedGameObject(upgradeicons.mee.transform.GetChild(int.Parse(words[1]) - 1).gameObject);
                upgradeicons.mee.Unlockicons();
                PlayerLoop.Frame();
                break;
            case "wait":
                // Parsed with the invariant culture, so "0.2" works under any locale; Run rounds
                // to 0.02 s frames, so "wait 0.2" is 10 frames and "wait 0.01" may be none.
                PlayerLoop.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                break;
            case "swipe":
                // The first frame has the button held at x 0, which GetMouseButtonDown reports;
                // the second releases at x D (0 if omitted), which GetMouseButtonUp reports,
                // because Frame stores the held state only at its end.
                Input.mousePosition = new Vector3(0f, 0f, 0f);
                Input.mouseHeld = true;
                PlayerLoop.Frame();
                Input.mousePosition = new Vector3(words.Length > 1 ? float.Parse(words[1], CultureInfo.InvariantCulture) : 0f, 0f, 0f);
                Input.mouseHeld = false;
                PlayerLoop.Frame();
                break;
            case "menu":
                // Rebuilds the scene without touching PlayerPrefs or statics, as on return from
                // the game.
                Load();
                break;
            case "show":
                Show();
                break;
            default:
                // menupages.mee is searched first, so a public method on both types goes to
                // menupages. Each remaining word must be an int, and their count must match the
                // method's parameters: "targetopen 5" calls targetopen(5).
                MonoBehaviour target = menupages.mee;
                var method = target.GetType().GetMethod(words[0]);
                if (method == null) {
                    target = upgradeicons.mee;
                    method = target.GetType().GetMethod(words[0]);
                }
                if (method == null) {
                    Console.WriteLine("no such button: " + words[0]);
                    return;
                }
                method.Invoke(target, words.Skip(1).Select(w => (object)int.Parse(w)).ToArray());
                PlayerLoop.Frame();
                break;
        }
    }

    static void Show() {
        foreach (var root in roots) {
            Show(root.transform, "");
        }
        Console.WriteLine("scene asked for: " + SceneManager.requested);
        Console.WriteLine("sounds played: " + string.Join(", ", AudioSource.played));
        // Cleared after printing, so each show lists only the sounds played since the previous
        // one.
        AudioSource.played.Clear();
        Console.WriteLine("icon list: position " + scroolpos.scroolpanel.transform.localPosition + ", clip offset " + scroolpos.scroolpanel.clipOffset);
        Console.WriteLine("theme list: position " + themescroolpos.scroolpanel.transform.localPosition + ", clip offset " + themescroolpos.scroolpanel.clipOffset);
        Console.WriteLine("background texture offset: " + background.material.mainTextureOffset);
        Console.WriteLine("swiped object: " + swiped.position);
    }

    /// <summary>
    /// Stops at an inactive object, so its whole subtree is left out. A line is the name indented
    /// two spaces per level, then an enabled Text in quotes, the button state and the image colour.
    /// </summary>
    static void Show(Transform t, string indent) {
        if (!t.gameObject.activeSelf) {
            return;
        }
        var line = indent + t.name;
        var text = t.GetComponent<Text>();
        if (text != null && text.enabled) {
            line += " \"" + text.text + "\"";
        }
        var button = t.GetComponent<Button>();
        if (button != null) {
            line += button.interactable ? " [button on]" : " [button off]";
        }
        var image = t.GetComponent<Image>();
        if (image != null) {
            line += " " + image.color;
        }
        Console.WriteLine(line);
        for (int i = 0; i < t.childCount; i++) {
            Show(t.GetChild(i), indent + "  ");
        }
    }

    /// <summary>
    /// The parent is set before the active flag; only a parentless object joins roots.
    /// </summary>
    static GameObject Make(string name, Transform parent, bool active = true) {
        var made = new GameObject(name);
        made.transform.parent = parent;
        made.SetActive(active);
        if (parent == null) {
            roots.Add(made);
        }
        return made;
    }

    /// <summary>
    /// Each call makes a new named object; a second component on the same object needs
    /// AddComponent, as the challenge Image and the scroolpos lines do.
    /// </summary>
    static T Add<T>(string name, Transform parent) where T : Component, new() => Make(name, parent).AddComponent<T>();

    static Text Label(string name, Transform parent) => Add<Text>(name, parent);
}
