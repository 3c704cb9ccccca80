using UnityEngine;
using GooglePlayGames;

public class GooglePlayInitScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Activate runs before any Social call below, so Social.localUser refers to the Play Games
		// platform.
		GooglePlayGames.PlayGamesPlatform.Activate();

		// Sign-in is attempted only when the "logged" pref holds exactly bool.TrueString; any
		// other stored text counts as not logged in.
		if(PlayerPrefs.HasKey("logged") && PlayerPrefs.GetString("logged").CompareTo(bool.TrueString)==0){
			if(Social.localUser.authenticated){
			    iGUICode_menu.getInstance().button3.setEnabled(false);
			    iGUICode_menu.getInstance().button4.setEnabled(true);
			}else{
				// Authenticate is asynchronous: this callback sets the buttons when the answer
				// comes, after Start has returned.
				Social.localUser.Authenticate((bool success)=>{
					if(success){
						iGUICode_menu.getInstance().button3.setEnabled(false);
						iGUICode_menu.getInstance().button4.setEnabled(true);
					}else{
						iGUICode_menu.getInstance().button3.setEnabled(true);
						iGUICode_menu.getInstance().button4.setEnabled(false);
					}
				}
			);
			}
		}else{
			iGUICode_menu.getInstance().button3.setEnabled(true);
			iGUICode_menu.getInstance().button4.setEnabled(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
