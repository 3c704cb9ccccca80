/*
 * Handles the main menu: loading scenes, choosing difficulty and mode, Social sign-in, the
 * leaderboard, two info panels and quitting. Choices are saved at once to PlayerPrefs under
 * "difficulty", "time", "mode" and "logged", and Start applies the "mute" value the game scene
 * stores. Difficulty always goes through saveDifficulty, whether from the drop-down or the cycling
 * button5, so both paths write the same keys.
 */
using System;
using iGUI;
using UnityEngine;
using UnityEngine.SocialPlatforms;

/// <summary>
/// code for iGUI_menu.xml menu (auto generated)
/// * event handlers for GUI elements
/// </summary>
public class iGUICode_menu : MonoBehaviour {
    [HideInInspector]
    public iGUIButton button11;
    [HideInInspector]
    public iGUIContainer container4;
    [HideInInspector]
    public iGUIButton button10;
    [HideInInspector]
    public iGUILabel label4;
    [HideInInspector]
    public iGUILabel label3;
    [HideInInspector]
    public iGUILabel label2;
    [HideInInspector]
    public iGUIImage image2;
    [HideInInspector]
    public iGUIPanel panel2;
    [HideInInspector]
    public iGUIButton button9;
    [HideInInspector]
    public iGUIButton button8;
    [HideInInspector]
    public iGUIButton button7;
    [HideInInspector]
    public iGUILabel label1;
    [HideInInspector]
    public iGUIImage image1;
    [HideInInspector]
    public iGUIPanel panel1;
    [HideInInspector]
    public iGUIButton button6;
    [HideInInspector]
    public iGUIButton button5;
    [HideInInspector]
    public iGUIDropDownList dropDownList2;
    [HideInInspector]
    public iGUIContainer container3;
    [HideInInspector]
    public iGUIButton button4;
    [HideInInspector]
    public iGUIContainer container2;
    [HideInInspector]
    public iGUIButton button3;
    [HideInInspector]
    public iGUIButton button2;
    [HideInInspector]
    public iGUIDropDownList dropDownList1;
    [HideInInspector]
    public iGUIButton button1;
    [HideInInspector]
    public iGUIContainer container1;
    [HideInInspector]
    public iGUIRoot root1;

    /// <summary>
    /// Set in Awake; getInstance returns null before then.
    /// </summary>
    private static iGUICode_menu instance;

    public AudioClip buttonClick;

    void Start()
    {
        // A missing "mute" key reads as 0, so sound starts on.
        if (PlayerPrefs.GetInt("mute") == 1) {
            AudioListener.volume = 0;
        } else {
            AudioListener.volume = 1;
        }
    }

    /// <summary>
    /// awake is call when instantiated
    /// </summary>
    private void Awake() {
        instance = this;
    }

    /// <summary>
    /// simple singleton to get the back the instance
    /// </summary>
    public static iGUICode_menu getInstance() {
        return instance;
    }

    public void button1_Click(iGUIButton caller) {
        audio.PlayOneShot(buttonClick);
        // Difficulty and mode are already in PlayerPrefs when scene 1 loads, since each change is
        // saved immediately.
        Application.LoadLevel(1);
    }

    public void dropDownList1_ValueChange(iGUIDropDownList caller) {
        // The list index goes straight to saveDifficulty, so the list order must match its mapping
        // of 0 Easy, 1 Normal, 2 Hard.
        int selectedIndex = caller.selectedIndex;
        audio.PlayOneShot(buttonClick);
        saveDifficulty(selectedIndex);
    }

    public void button2_Click(iGUIButton caller) {
        audio.PlayOneShot(buttonClick);
        panel1.setEnabled(true);
    }

    public void button3_Click(iGUIButton caller) {
        audio.PlayOneShot(buttonClick);
        // The callback stores success as "True" or "False" and enables the leaderboard button only
        // on success; on failure the sign-in button stays available.
        Social.localUser.Authenticate((bool success) => {
            // handle success or failure
            PlayerPrefs.SetString("logged", success.ToString());
            PlayerPrefs.Save();
            if (success) {
                button3.setEnabled(false);
                button4.setEnabled(true);
            } else {
                button3.setEnabled(true);
                button4.setEnabled(false);
            }
        });
    }

    public void button4_Click(iGUIButton caller) {
        audio.PlayOneShot(buttonClick);
        Social.ShowLeaderboardUI();
    }

    public void dropDownList2_ValueChange(iGUIDropDownList caller) {
        // Index 0 is Normal mode and 1 is Time trial, saved as the "mode" string that button6 saves.
        PlayerPrefs.SetString("mode", caller.selectedIndex == 1 ? "time trial" : "normal mode");
        PlayerPrefs.Save();
    }

    public void button5_Click(iGUIButton caller) {
        audio.PlayOneShot(buttonClick);
        Debug.Log(string.Format("Pressed  {0}", caller.label.text));
        // Each press saves the next level, cycling Easy to Normal, Normal to Hard and Hard back to
        // Easy; any other label saves nothing.
        if (caller.label.text.ToLower().CompareTo("easy") == 0) {
            saveDifficulty(1);
        } else if (caller.label.text.ToLower().CompareTo("normal") == 0) {
            saveDifficulty(2);
        } else if (caller.label.text.ToLower().CompareTo("hard") == 0) {
            saveDifficulty(0);
        }
    }

    /// <summary>
    /// Labels button5 with the level name and saves the index with its time value; an index outside
    /// 0..2 keeps the old label but is still saved.
    /// </summary>
    public void saveDifficulty(int index) {
        Debug.Log(string.Format("Pressed  {0}", index));
        if (index == 0) {
            button5.label.text = "Easy";
        }
        if (index == 1) {
            button5.label.text = "Normal";
        }
        if (index == 2) {
            button5.label.text = "Hard";
        }
        // Index 0 gives 9, 1 gives 6 and 2 gives 3, so easier levels get more time.
        float timeout = (3 - index) * 3;
        PlayerPrefs.SetInt("difficulty", index);
        PlayerPrefs.SetFloat("time", timeout);
        PlayerPrefs.Save();
    }

    public void button6_Click(iGUIButton caller) {
        audio.PlayOneShot(buttonClick);
        // Toggles the label between the two modes and saves it lowercased, "normal mode" or "time
        // trial", the same strings dropDownList2 writes.
        if (button6.label.text.ToLower().CompareTo("time trial") == 0) {
            button6.label.text = "Normal mode";
        } else {
            button6.label.text = "Time trial";
        }
        Debug.Log("set mode to " + button6.label.text.ToLower());
        PlayerPrefs.SetString("mode", button6.label.text.ToLower());
        PlayerPrefs.Save();
    }

    public void button7_Click(iGUIButton caller) {
        audio.PlayOneShot(buttonClick);
        Application.Quit();
    }

    public void button8_Click(iGUIButton caller) {
        audio.PlayOneShot(buttonClick);
        // panel1 is opened by button2 and closed here; panel2 likewise by button9 and button10.
        panel1.setEnabled(false);
    }

    public void button9_Click(iGUIButton caller) {
        audio.PlayOneShot(buttonClick);
        panel2.setEnabled(true);
    }

    public void button10_Click(iGUIButton caller) {
        audio.PlayOneShot(buttonClick);
        panel2.setEnabled(false);
    }
}
