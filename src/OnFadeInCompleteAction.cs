/*
 * When invoked, logs a message and disables the iGUI element that triggered the action.
 */
using UnityEngine;

public class OnFadeInCompleteAction : iGUI.iGUIAction {
	public Vector2 scale;
	public override void act(iGUI.iGUIElement caller)
	{
		Debug.Log ("Sbutton1_Click");
		caller.setEnabled (false);
	}
}
