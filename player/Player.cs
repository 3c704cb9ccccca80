// The player: does Unity's part for the game and no more. It builds scene 0 (menu) and scene 1 (game)
// from the project's classes, runs frames of 0.02 s, turns the commands read from standard input into
// clicks, touches and keys, and prints the GUI. It is a phone, so Application.isEditor stays false.
using System;
using System.Globalization;
using System.Reflection;
using iGUI;
using UnityEngine;

public static class Player
{
    private static readonly string[] menuHidden = { "panel1", "panel2" };
    private static readonly string[] gameHidden = { "image4", "image5", "label2" };
    // Face n sits at the centre of a unit cube's face; opposite faces add up to 7.
    private static readonly Vector3[] faces = {
        new Vector3(0, 0, -0.5f), new Vector3(0, 0.5f, 0), new Vector3(0.5f, 0, 0),
        new Vector3(-0.5f, 0, 0), new Vector3(0, -0.5f, 0), new Vector3(0, 0, 0.5f)
    };
    // The scene's GUI code-behind: iGUICode_menu or iGUICode_main.
    private static MonoBehaviour gui;

    public static void Main()
    {
        Start("PlayerPrefs.txt");
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit") {
            Command(line);
        }
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Opens scene 0 with the PlayerPrefs kept in prefsPath and runs its first frame.
    /// </summary>
    public static void Start(string prefsPath)
    {
        PlayerPrefs.filePath = prefsPath;
        Engine.quit = false;
        Engine.sceneBuilder = Build;
        Engine.LoadLevel(0);
        Engine.Frame();
    }

    /// <summary>
    /// Runs one command and the frames it takes.
    /// </summary>
    public static void Command(string line)
    {
        string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) {
            return;
        }
        switch (words[0]) {
        case "click":
        case "select":
            Act(words);
            break;
        case "key" when words.Length > 1 && words[1] == "escape":
            Input.keyDown = KeyCode.Escape;
            Engine.Frame();
            Input.keyDown = null;
            break;
        case "tap":
            Touch(TouchPhase.Began, Number(words[1]), Number(words[2]), 0, 0);
            Touch(TouchPhase.Ended, Number(words[1]), Number(words[2]), 0, 0);
            break;
        case "drag":
            float x = Number(words[1]), y = Number(words[2]), dx = Number(words[3]), dy = Number(words[4]);
            Touch(TouchPhase.Began, x, y, 0, 0);
            Touch(TouchPhase.Moved, x + dx, y + dy, dx, dy);
            Touch(TouchPhase.Ended, x + dx, y + dy, 0, 0);
            break;
        case "wait":
            for (int frames = (int)Math.Round(Number(words[1]) / Time.deltaTime); frames > 0; frames--) {
                Engine.Frame();
            }
            break;
        case "show":
            Show();
            Engine.Frame();
            break;
        default:
            Console.WriteLine("unknown command: " + line);
            break;
        }
    }

    private static float Number(string word)
    {
        return float.Parse(word, CultureInfo.InvariantCulture);
    }

    private static void Touch(TouchPhase phase, float x, float y, float dx, float dy)
    {
        Input.touch = new Touch { phase = phase, position = new Vector2(x, y), deltaPosition = new Vector2(dx, dy) };
        Engine.Frame();
        Input.touch = null;
    }

    private static bool Shown(iGUIElement element)
    {
        return element.enabled && element.opacity > 0;
    }

    /// <summary>
    /// `click NAME` calls NAME_Click, `select NAME INDEX` sets the index and calls NAME_ValueChange, with
    /// the element, as iGUI does; a hidden element takes neither.
    /// </summary>
    private static void Act(string[] words)
    {
        FieldInfo field = gui.GetType().GetField(words[1]);
        iGUIElement element = field == null ? null : field.GetValue(gui) as iGUIElement;
        if (element == null) {
            Console.WriteLine("no element " + words[1]);
            return;
        }
        if (!Shown(element)) {
            Console.WriteLine(words[1] + " is hidden");
            return;
        }
        if (words[0] == "select") {
            ((iGUIDropDownList)element).selectedIndex = int.Parse(words[2]);
        }
        MethodInfo handler = gui.GetType().GetMethod(words[1] + (words[0] == "select" ? "_ValueChange" : "_Click"));
        if (handler != null) {
            handler.Invoke(gui, new object[] { element });
        }
        Engine.Frame();
    }

    private static void Show()
    {
        foreach (FieldInfo field in gui.GetType().GetFields()) {
            iGUIElement element = field.GetValue(gui) as iGUIElement;
            if (element != null) {
                Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0} {1} \"{2}\" {3} ({4}, {5})",
                    field.Name, Shown(element) ? "shown" : "hidden", element.label.text,
                    element.label.image == null ? "-" : element.label.image.name, element.position.x, element.position.y));
            }
        }
    }

    private static void Build(int level)
    {
        GameObject guiObject = new GameObject("GUI");
        guiObject.AddComponent<AudioSource>();
        gui = level == 0 ? (MonoBehaviour)guiObject.AddComponent<iGUICode_menu>() : guiObject.AddComponent<iGUICode_main>();
        Placeholders(gui);
        // One element in each element field, named after it, as Unity fills serialized fields.
        foreach (FieldInfo field in gui.GetType().GetFields()) {
            if (typeof(iGUIElement).IsAssignableFrom(field.FieldType)) {
                iGUIElement element = (iGUIElement)new GameObject(field.Name).AddComponent(field.FieldType);
                element.enabled = Array.IndexOf(level == 0 ? menuHidden : gameHidden, field.Name) < 0;
                field.SetValue(gui, element);
            }
        }
        if (level == 0) {
            iGUICode_menu menu = (iGUICode_menu)gui;
            menu.root1.initAction = menu.root1.gameObject.AddComponent<OnGUIInitAction>();
            new GameObject("GooglePlayInit").AddComponent<GooglePlayInitScript>();
            new GameObject("Box").AddComponent<RotateTheBoxScript>();
            return;
        }
        iGUICode_main main = (iGUICode_main)gui;
        main.image4.fadeInCompleteAction = main.image4.gameObject.AddComponent<OnFadeInCompleteAction>();
        GameObject die = new GameObject("Die");
        die.AddComponent<AudioSource>();
        Placeholders(die.AddComponent<RotateObiectScript>());
        for (int i = 0; i < faces.Length; i++) {
            GameObject face = new GameObject("Cube" + (i + 1));
            face.transform.position = faces[i];
            face.AddComponent<Renderer>();
            face.AddComponent<SphereCollider>();
        }
        new GameObject("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
    }

    /// <summary>
    /// Missing art: a blank sound or texture named after the field.
    /// </summary>
    private static void Placeholders(MonoBehaviour script)
    {
        foreach (FieldInfo field in script.GetType().GetFields()) {
            if (field.FieldType == typeof(AudioClip)) {
                field.SetValue(script, new AudioClip { name = field.Name });
            } else if (field.FieldType == typeof(Texture)) {
                field.SetValue(script, new Texture { name = field.Name });
            }
        }
    }
}
