using UnityEngine;

public class RotateTheBoxScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Escape opens menu panel1, while the box keeps rotating behind it.
		if(Input.GetKeyDown(KeyCode.Escape)){
			iGUICode_menu.getInstance().panel1.setEnabled(true);
		}
		// Spins 10 degrees per second on each axis, independent of frame rate.
		transform.Rotate (10f * Time.deltaTime,10f * Time.deltaTime, 10f * Time.deltaTime);
	}
}
