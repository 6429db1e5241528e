// Plays Unity's part for the scripts in src/: builds the two scenes as their scene files would hold
// them, and takes a user's clicks as typed commands. No game logic lives here.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Any name other than "GamePlay" builds the menu scene. Engine.LoadScene adds the returned
    /// roots to the scene and wakes them.
    /// </summary>
    public static GameObject[] Build(string name) => name == "GamePlay" ? GamePlay() : Menu();

    /// <summary>
    /// The components are handed to the GameObject constructor, which sets each one's gameObject.
    /// An object left without a parent is never added to Engine.roots here, so it stays out of
    /// Engine.Objects() and is neither woken nor updated. That is what lets the Country and
    /// AnalyticColumn objects serve as prefabs.
    /// </summary>
    static GameObject Obj(string name, GameObject parent, params Component[] parts)
    {
        var o = new GameObject(name, parts);
        if (parent != null) o.transform.SetParent(parent.transform, false);
        return o;
    }

    static GameObject[] Menu()
    {
        var canvas = Obj("Canvas", null);
        // Country has no parent, so it is not part of the scene itself; it is used only as the
        // inputFieldPrefab given to ListLanguage.
        var country = Obj("Country", null, new Image(), new Country());
        var languagePanel = Obj("LanguagePanel", canvas);
        // The test expects thirteen Country cells in this one-column list once the panel is open.
        Obj("ListLanguage", languagePanel, new RectTransform { rect = new Rect { width = 200, height = 1300 } },
            new GridLayoutGroup(), new ListLanguage { rows = 13, cols = 1, inputFieldPrefab = country });
        // The panel is switched off before the scene is woken, so Engine.Awake skips ListLanguage.
        // SetActive(true) wakes it later, and until then Frame gives it no Start or Update.
        languagePanel.SetActive(false);
        // These Text and Image components get their objects only further down, when Obj attaches
        // them. Their text stays empty until a script fills it.
        var menu = new MenuController
        {
            txtNewGame = new Text(), txtLanguage = new Text(), txtExit = new Text(), txtBank = new Text(),
            logoCountry = new Image(), LanguagePanel = languagePanel, LoadingPanel = Obj("LoadingPanel", canvas, new Text { text = "Loading..." }),
        };
        menu.LoadingPanel.SetActive(false);
        // Scripts first run after Build returns, so the order of these siblings matters only to
        // FindObjectOfType, which takes the first match, and to the order Show prints them in.
        Obj("MenuController", canvas, menu);
        Obj("Flag", canvas, menu.logoCountry);
        Obj("NewGame", canvas, menu.txtNewGame);
        Obj("Language", canvas, menu.txtLanguage);
        Obj("Exit", canvas, menu.txtExit);
        Obj("Bank", canvas, menu.txtBank);

        var popup = new Popup { PopupPanel = Obj("PopupPanel", canvas) };
        // Only Popup1 stays active, so turning PopupPanel on shows the first popup of the three.
        popup.Popup1 = Obj("Popup1", popup.PopupPanel, new Button());
        popup.Popup2 = Obj("Popup2", popup.PopupPanel, new Button());
        popup.Popup3 = Obj("Popup3", popup.PopupPanel, new Button());
        popup.Popup2.SetActive(false);
        popup.Popup3.SetActive(false);
        popup.PopupPanel.SetActive(false);
        Obj("Popup", canvas, popup);
        Obj("AdmobManager", canvas, new AdmobManager());
        Obj("Notification", canvas, new Notification());
        Obj("FacebookAdsManager", canvas, new FacebookAdsManager());
        return new[] { canvas };
    }

    static GameObject[] GamePlay()
    {
        var canvas = Obj("Canvas", null);
        var audio = new AudioSource();
        // The clip's name "phone" is what AudioSource.Play prints. The phone-a-friend test counts
        // those lines to count rings.
        Obj("GameController", canvas, audio, new GameController { audioSource = audio, audioPhone = new AudioClip { name = "phone" } });
        // Paused while the lifeline panels below are open.
        var time = new Text { text = "30" };
        // A disabled Duration is skipped by Engine.Frame, so the text stays "30" until Resume sets
        // enabled. txtTime is the Text on this same object, so the tests read the countdown as the
        // text of "Duration".
        Obj("Duration", canvas, time, new Duration { txtTime = time, time = 30, enabled = false });
        // Rows Question1 to Question15 each have Number and Prize children, so a command such as
        // "Question5 setNumber 5" can reach a row by its name.
        for (int i = 1; i <= 15; i++)
        {
            var row = new InfoQuestion { txtNumber = new Text(), txtPrice = new Text() };
            var o = Obj("Question" + i, canvas, row);
            Obj("Number" + i, o, row.txtNumber);
            Obj("Prize" + i, o, row.txtPrice);
        }

        var calling = new Calling { txtAnswer = new Text(), txtQuestion = new Text(), btnClose = new Button() };
        var call = Obj("Calling", canvas, calling);
        Obj("CallQuestion", call, calling.txtQuestion);
        Obj("CallAnswer", call, calling.txtAnswer);
        Obj("CallClose", call, calling.btnClose);

        var column = new AnalyticColumn { txtAnswer = new Text(), txtPercent = new Text(), slider = new Slider() };
        // Like Country, this column has no parent and is only a template for AnalyticsFitContent.
        // Its four copies are meant for the answers A to D, matching cols = 4.
        var prefab = Obj("AnalyticColumn", null, column);
        Obj("Letter", prefab, column.txtAnswer);
        Obj("Percent", prefab, column.txtPercent);
        Obj("Bar", prefab, column.slider);
        var analytic = Obj("AnalyticCanvas", canvas, new AnalyticCanvas());
        Obj("AnalyticsFitContent", analytic, new RectTransform { rect = new Rect { width = 400, height = 200 } },
            new GridLayoutGroup(), new AnalyticsFitContent { rows = 1, cols = 4, inputFieldPrefab = prefab });
        return new[] { canvas };
    }

    /// <summary>
    /// One command: `wait <seconds>`, `notification [url]`, or `<object> <Method> [args]`, which
    /// calls that public method on a component of the active object named so, or showing that text
    /// or sprite.
    /// </summary>
    public static void Run(string line)
    {
        // Splitting into at most three parts keeps everything after the method name as one string.
        // For example, "Calling SetQuestion Which planet is red?" passes "Which planet is red?"
        // whole.
        string[] words = line.Trim().Split(' ', 3);
        string rest = words.Length > 2 ? words[2] : "";
        // Engine.Wait turns seconds into frames of 1/30 s: "wait 0.1" runs 3 frames and "wait 20"
        // runs 600.
        if (words[0] == "wait") { Engine.Wait(float.Parse(words[1], CultureInfo.InvariantCulture)); return; }
        if (words[0] == "notification") { OneSignal.Open(words.Length > 1 ? words[1] : ""); return; }
        // The first word can match an object's name or what it shows, so "DE ChooseLanguage" finds
        // the Country cell whose flag sprite is named DE. Only active objects are searched. The
        // first component, in scene order, with a public method of that name is the one called.
        var target = Engine.Objects().Where(o => o.activeInHierarchy && (o.name == words[0] || Shows(o) == words[0]))
            .SelectMany(o => o.components).FirstOrDefault(c => c.GetType().GetMethod(words[1]) != null);
        if (target == null) { Console.WriteLine("No active " + words[0] + " has " + words[1]); return; }
        MethodInfo method = target.GetType().GetMethod(words[1]);
        // Every parameter is built from the same rest. A string takes it whole, an int parses it,
        // and any other type gets a List<int> of its space-separated numbers: "SetPercent 10 60 20
        // 10" gives [10, 60, 20, 10].
        object[] args = method.GetParameters().Select(p =>
            p.ParameterType == typeof(string) ? rest
            : p.ParameterType == typeof(int) ? int.Parse(rest)
            : (object)rest.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList()).ToArray();
        // MethodInfo.Invoke wraps a script's exception in TargetInvocationException. Catch unwraps
        // it and prints the inner one.
        Engine.Catch(() => method.Invoke(target, args));
    }

    /// <summary>
    /// A Text takes precedence over an Image. An object with neither yields null, which never
    /// equals a command word.
    /// </summary>
    static string Shows(GameObject o) => o.GetComponent<Text>()?.text ?? o.GetComponent<Image>()?.sprite?.name;

    /// <summary>Prints each active object's text, sprite, slider value or button.</summary>
    public static void Show()
    {
        Console.WriteLine("----");
        foreach (var o in Engine.Objects().Where(o => o.activeInHierarchy))
            foreach (var c in o.components)
            {
                // Every component that shows something prints its own line, so an object with both
                // a Text and an Image prints twice. Transforms, scripts and audio sources map to
                // null and are skipped.
                string shown = c switch
                {
                    Text t => t.text,
                    Image i => "[flag " + i.sprite?.name + "]",
                    Slider s => s.value.ToString(CultureInfo.InvariantCulture),
                    Button => "[button]",
                    _ => null,
                };
                if (shown != null) Console.WriteLine(o.name + ": " + shown);
            }
    }
}
