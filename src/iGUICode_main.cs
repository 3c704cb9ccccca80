/*
 * Drives the in-game iGUI screens: the start panel, the failed and success panels, the help
 * walkthrough and the side counter beside the cube. Button handlers slide panels between
 * hiddenPosition and visiblePosition and set the shared started flag, which other code can reach
 * through getInstance once Awake has run. onSceneStart resets panel positions and restores the
 * saved mute state. Mute state round-trips through the "mute" PlayerPrefs key via handleMute, and
 * the walkthrough advances one helpStep per button9 click.
 */
using iGUI;
using UnityEngine;

/// <summary>
/// code for iGUI_main.xml main (auto generated)
/// * event handlers for GUI elements
/// </summary>
public class iGUICode_main : MonoBehaviour
{
    [HideInInspector]
    public iGUIImage image8;
    [HideInInspector]
    public iGUIContainer container3;
    [HideInInspector]
    public iGUILabel label12;
    [HideInInspector]
    public iGUIImage image7;
    [HideInInspector]
    public iGUIButton button9;
    [HideInInspector]
    public iGUIButton button8;
    [HideInInspector]
    public iGUIButton button7;
    [HideInInspector]
    public iGUIButton button6;
    [HideInInspector]
    public iGUIButton button5;
    [HideInInspector]
    public iGUILabel label11;
    [HideInInspector]
    public iGUIImage image6;
    [HideInInspector]
    public iGUIPanel panel4;
    [HideInInspector]
    public iGUIImage image5;
    [HideInInspector]
    public iGUIImage image4;
    [HideInInspector]
    public iGUIImage image3;
    [HideInInspector]
    public iGUIButton button4;
    [HideInInspector]
    public iGUILabel label10;
    [HideInInspector]
    public iGUILabel label9;
    [HideInInspector]
    public iGUILabel label8;
    [HideInInspector]
    public iGUIPanel panel3;
    [HideInInspector]
    public iGUIButton button3;
    [HideInInspector]
    public iGUIImage image2;
    [HideInInspector]
    public iGUIContainer container2;
    [HideInInspector]
    public iGUILabel label7;
    [HideInInspector]
    public iGUIImage image1;
    [HideInInspector]
    public iGUILabel label6;
    [HideInInspector]
    public iGUIPanel panel2;
    [HideInInspector]
    public iGUIButton button2;
    [HideInInspector]
    public iGUIPanel panel1;
    [HideInInspector]
    public iGUIButton button1;
    [HideInInspector]
    public iGUILabel label5;
    [HideInInspector]
    public iGUILabel label4;
    [HideInInspector]
    public iGUILabel label3;
    [HideInInspector]
    public iGUILabel label2;
    [HideInInspector]
    public iGUIContainer container1;
    [HideInInspector]
    public iGUILabel label1;
    public iGUIRoot root1;

    /// <summary>
    /// Set in Awake; getInstance returns null until an instance has awoken, and the last instance
    /// to wake replaces any earlier one.
    /// </summary>
    private static iGUICode_main instance;

    public AudioClip buttonClick;
    /// <summary>
    /// True while play is active: set by the start and continue buttons, cleared when the failed
    /// panel is shown.
    /// </summary>
    public bool started = false;
    /// <summary>
    /// button7 sets this to 1 when a bonus move is spent; here it is assigned, never incremented.
    /// </summary>
    public int additionalMoves = 0;

    public Texture soundOn;
    public Texture soundOff;

    /// <summary>
    /// Normalised screen positions for setPosition and positionTo: x 0.5 centres a panel, and a y
    /// of -1 lies outside the 0..1 range, off screen.
    /// </summary>
    public Vector2 hiddenPosition = new Vector2(0.5f, -1);
    public Vector2 visiblePosition = new Vector2(0.5f, 0.5f);
    private float transitionSpeed = 0.2f;

    /// <summary>
    /// Anchors for label9 that share one y; x moves further left as the "n/m" text gets longer (see
    /// onSideSelected).
    /// </summary>
    public Vector2 center = new Vector2(0.5f, 0.1848049f);
    public Vector2 leftPartial = new Vector2(0.4f, 0.1848049f);
    public Vector2 left = new Vector2(0.1f, 0.1848049f);

    /// <summary>
    /// Bonus moves left; button7 spends one per press and button3 refills it to 3.
    /// </summary>
    public int availableAdditionalMoves = 3;

    /// <summary>
    /// Current walkthrough step for button9, starting at 1; steps above 7 match nothing.
    /// </summary>
    private int helpStep = 1;

    /// <summary>
    /// awake is call when instantiated
    /// </summary>
    private void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// called when one side is selected (updates the label near the 3D cube)
    /// </summary>
    public void onSideSelected(int sidePoints, int of)
    {
        // The label is hidden while its text and position change, then re-enabled at the end.
        label9.setEnabled(false);

        label9.label.text = string.Format("{0}/{1}", sidePoints, of);

        // Examples: "3/6" has a one-digit total and stays centred; "5/12" goes to leftPartial;
        // "10/12" has two two-digit numbers and goes furthest, to left.
        if (of < 10) {
            label9.setPosition(center);
        } else if (sidePoints < 10) {
            label9.setPosition(leftPartial);
        } else {
            label9.setPosition(left);
        }

        label9.setEnabled(true);        
    }

    /// <summary>
    /// Function called when scene is loaded, initialize label9 (numbers near the cube are on sides)
    /// </summary>
    public void onSceneStart()
    {
        // Without a saved key the audio source keeps its current mute state and the button icon is
        // left as it is.
        if (PlayerPrefs.HasKey("mute")) {
            if (PlayerPrefs.GetInt("mute") == 1) {
                audio.mute = true;
            } else {
                audio.mute = false;
            }
            // Applies the restored state to the icon and the global volume, and writes the same
            // value back to the key.
            handleMute();
        }
        // Start panel shown, failed panel parked off screen, and label9 faded out at once until a
        // side is selected.
        panel2.setPosition(visiblePosition);
        panel3.setPosition(hiddenPosition);
        label9.fadeTo(0, 0f);
        label9.scale.Set(0.5f, 0.5f);
    }

    /// <summary>
    /// simple singleton to get the back the instance
    /// </summary>
    public static iGUICode_main getInstance()
    {
        return instance;
    }

    /// <summary>
    /// what happens when you click 'start' in the first window
    /// </summary>
    public void button1_Click(iGUIButton caller)
    {
        UnityEngine.Debug.Log("Sbutton1_Click");
        audio.PlayOneShot(buttonClick);
        // Play begins as the start panel slides off over transitionSpeed.
        started = true;
        panel2.positionTo(hiddenPosition, transitionSpeed);
    }

    /// <summary>
    /// what happens when you fail the game 
    /// </summary>
    public void showFailedPanel()
    {
        UnityEngine.Debug.Log("Show failed panel");
        panel3.positionTo(visiblePosition, transitionSpeed);
        started = false;
    }

    public void label4_MouseOver(iGUILabel caller)
    {
    }

    /// <summary>
    /// what happens when you click the continue button in failed panel
    /// </summary>
    public void button3_Click(iGUIButton caller)
    {
        audio.PlayOneShot(buttonClick);
        started = true;
        // Continuing after a failure restores all 3 bonus moves and refreshes the "+n" label
        // before the panel slides away.
        availableAdditionalMoves = 3;
        button7.label.text = string.Format("+{0}", availableAdditionalMoves);
        panel3.positionTo(hiddenPosition, transitionSpeed);
    }

    /// <summary>
    /// what happens when you click the menu button in failed panel
    /// </summary>
    public void button4_Click(iGUIButton caller)
    {
        audio.PlayOneShot(buttonClick);
        // Returns to scene index 0, as the success panel's menu button does too.
        Application.LoadLevel(0);
    }

    public void image3_Click(iGUIImage caller)
    {
    }

    /// <summary>
    /// what happens when you click the menu button in success panel
    /// </summary>
    public void button5_Click(iGUIButton caller)
    {
        audio.PlayOneShot(buttonClick);
        Application.LoadLevel(0);
    }

    /// <summary>
    /// what happens when you click the continue button in success panel
    /// </summary>
    public void button6_Click(iGUIButton caller)
    {
        audio.PlayOneShot(buttonClick);
        // The success panel is disabled outright rather than slid away like the failed panel.
        panel4.setEnabled(false);
        started = true;
    }

    public void button7_Click(iGUIButton caller)
    {
        // Presses with no moves left are ignored, without the click sound. Example: from 3, three
        // presses leave the label at "+0" and a fourth does nothing.
        if (availableAdditionalMoves > 0) {
            audio.PlayOneShot(buttonClick);
            --availableAdditionalMoves;
            additionalMoves = 1;
            button7.label.text = string.Format("+{0}", availableAdditionalMoves);
        }
    }

    /// <summary>
    /// Syncs the sound icon, AudioListener.volume (0 or 1) and the "mute" key with the audio
    /// source's mute flag; it does not call PlayerPrefs.Save.
    /// </summary>
    private void handleMute()
    {
        if (!audio.mute) {    
            PlayerPrefs.SetInt("mute", 0);
            button8.label.image = soundOn;
            AudioListener.volume = 1;
        } else {
            PlayerPrefs.SetInt("mute", 1);
            button8.label.image = soundOff;
            AudioListener.volume = 0;
        }
    }

    public void button8_Click(iGUIButton caller)
    {
        Debug.Log("mute clicked");
        // Toggle first, then handleMute, so the icon and volume follow the new value.
        audio.mute = !audio.mute;
        handleMute();
    }

    public void button9_Click(iGUIButton caller)
    {
        // Each click shows the text for the current step, moving the pointer image7 for steps 1 to
        // 5; step 6 changes only the text, leaving the pointer where step 5 put it.
        if (helpStep == 1) {
            image7.positionTo(new Vector2(0.145f, 0.1179f), 0.5f);
            label12.label.text = "Dice: show how many dots you collected and how many you have to collect";
        }
        if (helpStep == 2) {
            image7.positionTo(new Vector2(0.25f, 0.164f), 0.5f);
            label12.label.text = "Moves: show how many moves you have to collect the current dots";
        }
        if (helpStep == 3) {
            image7.positionTo(new Vector2(0.139f, 0.275f), 0.5f);
            label12.label.text = "Time: remaining time before the game ends";
        }
        if (helpStep == 4) {
            image7.positionTo(new Vector2(0.85f, 0.086f), 0.5f);
            label12.label.text = "If you touched the wrong side and you need additional move touch here.";
        }
        if (helpStep == 5) {
            image7.positionTo(new Vector2(0.5f, 0.6f), 0.5f);
            label12.label.text = "Move the dice left/right and up/down to find the desired side";
        }
        if (helpStep == 6) {
            label12.label.text = "Touch the side of the dice to collect the dots";
        }
        // The seventh click ends the walkthrough: the start panel is enabled, the help container
        // hidden, and "helpdisplayed" saved as 1.
        if (helpStep == 7) {
            panel2.setEnabled(true);
            container2.setEnabled(false);
            PlayerPrefs.SetInt("helpdisplayed", 1);
            PlayerPrefs.Save();
        }
        // Incremented after every click, so clicks after the seventh match no step and change
        // nothing.
        ++helpStep;
    }
}
