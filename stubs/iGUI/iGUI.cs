// Stand-in for the iGUI asset: each element keeps what it shows (enabled, position, opacity, label text
// and image, scale), and a move or fade takes no time. The player draws them (its `show` command).
using UnityEngine;

namespace iGUI
{
    public abstract class iGUIAction : MonoBehaviour
    {
        public abstract void act(iGUIElement caller);
    }

    public class iGUIElement : MonoBehaviour
    {
        public GUIContent label = new GUIContent();
        public Vector2 scale = new Vector2(1, 1);
        public Vector2 position;
        public float opacity = 1;
        // Run when the element has faded in.
        public iGUIAction fadeInCompleteAction;

        /// <summary>
        /// Shows or hides the element; showing fades it in.
        /// </summary>
        public void setEnabled(bool value)
        {
            enabled = value;
            if (value) {
                opacity = 1;
                if (fadeInCompleteAction != null) {
                    fadeInCompleteAction.act(this);
                }
            }
        }

        public void setPosition(Vector2 value)
        {
            position = value;
        }

        public void positionTo(Vector2 value, float seconds)
        {
            position = value;
        }

        public void fadeTo(float value, float seconds)
        {
            opacity = value;
        }
    }

    public class iGUIButton : iGUIElement
    {
    }

    public class iGUILabel : iGUIElement
    {
    }

    public class iGUIImage : iGUIElement
    {
    }

    public class iGUIContainer : iGUIElement
    {
    }

    public class iGUIPanel : iGUIContainer
    {
    }

    public class iGUIDropDownList : iGUIElement
    {
        public int selectedIndex;
    }

    public class iGUIRoot : iGUIContainer
    {
        // Run when the GUI starts.
        public iGUIAction initAction;

        void Start()
        {
            if (initAction != null) {
                initAction.act(this);
            }
        }
    }
}
