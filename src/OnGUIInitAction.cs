/*
 * Sets up the menu when the GUI starts. It passes the stored difficulty to the menu and labels
 * button6 from the stored mode, saving a default mode when none exists.
 */
using UnityEngine;

public class OnGUIInitAction : iGUI.iGUIAction {
	public override void act(iGUI.iGUIElement caller)
	{
		Debug.Log ("OnGUIInitAction");


		int key = PlayerPrefs.GetInt("difficulty");
		iGUICode_menu.getInstance().saveDifficulty(key);
	
		if(PlayerPrefs.HasKey("mode")){
			if(PlayerPrefs.GetString("mode").CompareTo("time trial")==0){
				iGUICode_menu.getInstance().button6.label.text = "Time trial";
			}else{
				iGUICode_menu.getInstance().button6.label.text = "Normal mode";
			}

		}else{
			iGUICode_menu.getInstance().button6.label.text = "Normal mode";
			// The lowercased label "normal mode" does not match "time trial", so later reads
			// choose normal mode.
			PlayerPrefs.SetString ("mode", iGUICode_menu.getInstance().button6.label.text.ToLower());
			PlayerPrefs.Save();
		}
	}
}
