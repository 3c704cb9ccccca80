/*
 * Runs a touch puzzle on six objects named Cube1 to Cube6. The player drags to rotate all of them
 * about the origin and taps sides whose numbers must add up to a randomly drawn goal within a move
 * limit. Start reads the mode, difficulty and timer from PlayerPrefs and draws the first goal.
 * Each frame, Update sends touches through handleTouch, which calls checkSelected on a tap, then
 * applies drag inertia and counts down the timer. When time runs out, the score is kept as a local
 * best and reported to a leaderboard, and a restart is flagged for the next started frame.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class RotateObiectScript : MonoBehaviour {

	public AudioClip goalMet;
	public AudioClip sideSelected;
	public AudioClip gameFinished;

	/// <summary>
	/// Every rotation step turns each side by the same amount, so the six move as one body.
	/// </summary>
	private List<GameObject> sides = new List<GameObject>(); 
	private Vector3 center = new Vector3 (0f,0f,0f);
	private Vector3 xaxis = new Vector3{x=1,y=0,z=0};
	private Vector3 yaxis = new Vector3{x=0,y=1,z=0};
	/// <summary>
	/// Drag delta in pixels per frame above which a touch counts as a rotation rather than a tap.
	/// </summary>
	private const float sensitivity = 1.5f;
	private float rotationRate = 1f;	
	private GameObject cube;
	private Camera GUICamera;
	private GameObject ambient;
	private System.Random rand = new System.Random();

	public enum Difficulty{
		EASY,NORMAL,HARD
	}

	enum Mode{
		NORMAL, TRIAL
	}

	private Difficulty	difficulty;
	private Mode 		gameMode;

	private float timeEasy = 7f;
	private float timeToDisplayAwesome = 4f;

	private bool wasRotating;
	private float timeRemaining = 7f;

	/// <summary>
	/// Set by the raycast when a touch begins and read by checkSelected when that touch ends, so it
	/// carries state across frames.
	/// </summary>
	UnityEngine.RaycastHit hit;

	/// <summary>
	/// Goals are drawn from randomShift to randomShift+randomRange-1, which is 1 to 6 at the start.
	/// </summary>
	private int randomRange=6;
	
	private int randomShift=1;
	private int currentGoal;
	private int currentGoalRemaining;
	private int points;
	private bool selectedSide;

	private float timeTrialTime = 60f;
	/// <summary>
	/// Timer refill value after Start's mode adjustments; it is also used for the image4 bonus
	/// window.
	/// </summary>
	private float selectedDifficultyTime ;
	private int goalsSoFar;
	private int moves;
	private bool inertia;
	private float dx;
	private float dy;
	/// <summary>
	/// Set on timeout; Update performs the reset on the first frame in which the game is started
	/// again.
	/// </summary>
	private bool restartRequired;
	private int selected;



	private int helpDisplayed = 1;
	private Color selColor = new Color(133f, 188f, 235f, 255f);

	// Use this for initialization
	void Start () 
	{
		// A missing key reads as 0, which takes the first branch below.
		helpDisplayed = PlayerPrefs.GetInt("helpdisplayed",0);
		iGUICode_main.getInstance().panel4.enabled = false;
		iGUICode_main.getInstance().panel2.enabled = true;

		if(helpDisplayed==0){
			iGUICode_main.getInstance().panel2.enabled = false;
			iGUICode_main.getInstance().image7.setPosition (new Vector2 (0.039f, 0.049f));
		}else{
			iGUICode_main.getInstance().panel2.enabled = true;
			iGUICode_main.getInstance().container2.setEnabled(false);
		}

		///set mode
		if(PlayerPrefs.HasKey("mode")){
			Debug.Log (PlayerPrefs.GetString("mode"));
			if(PlayerPrefs.GetString("mode").CompareTo("time trial")==0){
				gameMode = Mode.TRIAL;
			}else{
				gameMode = Mode.NORMAL;
			}
		}else{
			gameMode = Mode.NORMAL;
		}
		////set default timer according to mode
		if(PlayerPrefs.HasKey("time")){
			Debug.Log ("has the key");
			timeEasy = PlayerPrefs.GetFloat("time");
		}else{
			timeEasy = 9f;
		}
		////timer in timetrial changes acording to indicator
		if(gameMode==Mode.TRIAL){
			// Each difficulty step takes 10 seconds off the trial: key 0 gives 60, 1 gives 50 and
			// 2 gives 40.
			if(PlayerPrefs.HasKey("difficulty")){
				int loadedKey = PlayerPrefs.GetInt("difficulty");
				timeTrialTime-=loadedKey*10;
			}
			timeEasy = timeTrialTime;
			timeRemaining = timeTrialTime;
		}

		// Without this key, or with a value outside 0 to 2, difficulty keeps its default, EASY.
		if(PlayerPrefs.HasKey("difficulty")){
			int loadedKey = PlayerPrefs.GetInt("difficulty");
			if(loadedKey==0)difficulty = Difficulty.EASY;
			if(loadedKey==1)difficulty = Difficulty.NORMAL;
			if(loadedKey==2)difficulty = Difficulty.HARD;
		}
		Debug.Log (string.Format("Loaded time is {0}",timeEasy));
		selectedDifficultyTime = timeEasy;
		iGUICode_main.getInstance().onSceneStart();
		// The digits after "Cube" in each name are parsed later as that side's value.
		sides.Add (GameObject.Find("Cube1"));
		sides.Add (GameObject.Find("Cube2"));
		sides.Add (GameObject.Find("Cube3"));
		sides.Add (GameObject.Find("Cube4"));
		sides.Add (GameObject.Find("Cube5"));
		sides.Add (GameObject.Find("Cube6"));
		
		getNextGoal ();
	}

	/// <summary>
	/// Redraws by recursion until the goal differs from the previous goal and from the last tapped
	/// side. In a recursive call, oldGoal holds the rejected draw.
	/// </summary>
	private void generateNextGoal(){
		int oldGoal = currentGoal;
		currentGoal = rand.Next(randomRange)+randomShift;

		if(currentGoal == oldGoal) generateNextGoal();
		if(currentGoal == selected) generateNextGoal();
	}
	private void getNextGoal(){
		///set generating method by level
		goalsSoFar++;
		// The thresholds widen and shift the draw: 1 to 12 from goal 3, 1 to 18 from goal 10, 7 to
		// 24 from goal 20, and 7 to 30 from goal 35.
		if(goalsSoFar==3) randomRange+= 6;
		if(goalsSoFar==10) randomRange+= 6;
		if(goalsSoFar==20) randomShift+= 6;
		if(goalsSoFar==35) randomRange+= 6;
		if(goalsSoFar==50) randomShift+= 6;
		if(goalsSoFar==90) {randomShift+= 6;randomRange+= 6;}
		if(goalsSoFar==130) {randomShift+= 6;randomRange+= 6;}
		if(goalsSoFar==290) {randomShift+= 6;randomRange+= 6;}
		if(goalsSoFar==430) {randomShift+= 6;randomRange+= 6;}
		///

		generateNextGoal();
		currentGoalRemaining = currentGoal;
	
		// The goal divided by 6, rounded up: goal 13 gives 2, and since 12 < 13 it becomes 3.
		moves = currentGoal / 6;
		if(moves*6 < currentGoal){
				moves++;				
		}
		updateGoalsAndMoves();

		// In trial mode, one countdown covers the whole round.
		if(gameMode == Mode.NORMAL){ timeRemaining = selectedDifficultyTime;}
	}

	private void updateGoalsAndMoves(){
			iGUICode_main.getInstance().label1.label.text = 
			string.Format (":{0}/{1}",currentGoal-currentGoalRemaining,currentGoal);
		iGUICode_main.getInstance().label4.label.text = string.Format (":{0}",moves);
		}

	private void checkSelected(){
		if(selectedSide){
			if(!hit.transform.gameObject.name.Contains("Cube")){
				selectedSide = false;
				return;
			}
			selectedSide = false;
			hit.transform.gameObject.renderer.material.color = Color.blue;
			///get which side was clicked
			String name = hit.transform.gameObject.name.Replace("Cube",string.Empty);
			// "Cube5" gives 5. The image4 check below passes only in the first 4 seconds of the
			// countdown, for example with more than 5 s left of 9.
			selected = Int32.Parse(name);

			///if nice goal is met
			if(selected==currentGoalRemaining){
				/// WORM LIKES THIS
				if(timeRemaining>(selectedDifficultyTime-timeToDisplayAwesome))
				iGUICode_main.getInstance().image4.setEnabled (true);
				/// END WORM'S JOY

				points+=currentGoal;
				// Points above add the whole goal; this subtraction brings the remainder to zero
				// for onSideSelected.
				currentGoalRemaining-=selected;
				iGUICode_main.getInstance().onSideSelected(currentGoal-currentGoalRemaining,currentGoal);
				this.audio.PlayOneShot(goalMet);
				getNextGoal();
				///if side selection was made, but goal was NOT met
			}else{
				// With one move left, a side that does not finish the goal is ignored.
				if(moves>1){
					currentGoalRemaining-=selected;
					iGUICode_main.getInstance().onSideSelected(currentGoal-currentGoalRemaining,currentGoal);
					this.audio.PlayOneShot(sideSelected);
					moves--;
					updateGoalsAndMoves();
				}
			}
			UpdateScore();
		}
	}

	private void UpdateScore(){
		iGUICode_main.getInstance().label3.label.text = string.Format (":{0}",points);
	}

	// Update calls this once a frame, as touches change: fixed steps could miss a frame's Began or
	// Ended, or turn the die twice for one drag.
	private void handleTouch () 
	{
		// Touches count only once the menu reports the game started, and only single touches.
		if(!iGUICode_main.getInstance().started)return;
		//Rotation of selected side

		if(Input.touchCount>0){
			Touch touch = Input.GetTouch(0);
			if (Input.touchCount == 1) {
				///touch ended
				if(touch.phase == TouchPhase.Ended){
					// A release without a rotating drag is a tap; either way, the sides then keep
					// rolling by inertia.
					if(!wasRotating){
						checkSelected();
					}
					inertia = true;
					
				}
				///touch started
				else if(touch.phase == TouchPhase.Began){
					////reset sides material
					wasRotating = false;
					foreach(GameObject side in sides){
						side.renderer.material.color = Color.white;
					}
					
					////raycast to indentify side under touch
					Ray ray = Camera.main.ScreenPointToRay(touch.position);
									
					selectedSide = false;
					
					// The ray reaches 100 units from the main camera; on a miss, the release
					// selects nothing.
					if(Physics.Raycast(ray,out hit, 100)){
						
						selectedSide = true;
					}
				
					inertia = false;
				}
				///touch dragged
				else if(touch.phase == TouchPhase.Moved){
					Debug.Log (touch.deltaPosition.magnitude);
					foreach(GameObject side in sides){
						// Vertical drag turns the sides about x and horizontal drag about y, one
						// degree per pixel at rotationRate 1.
						dx = touch.deltaPosition.x;
						dy = touch.deltaPosition.y;
						side.transform.RotateAround (center, xaxis, dy * rotationRate);
						side.transform.RotateAround (center, yaxis, -dx * rotationRate);
					}
					if(touch.deltaPosition.magnitude > sensitivity){
						wasRotating = true;
					}
				}
			}
		}
		
	}

	/// <summary>
	/// Chooses one of six leaderboard ids by mode and difficulty; the callback ignores the result.
	/// </summary>
	private void postScore()
	{
		/// POST SCORE
		String lb = string.Empty;
		if(gameMode==Mode.NORMAL){
		if(this.difficulty==Difficulty.EASY)		lb = "LEADERBOARD_ID_NORMAL_EASY";
		if(difficulty==Difficulty.NORMAL)	lb = "LEADERBOARD_ID_NORMAL_NORMAL";
		if(difficulty==Difficulty.HARD)		lb = "LEADERBOARD_ID_NORMAL_HARD";
		}else{
			if(this.difficulty==Difficulty.EASY)		lb = "LEADERBOARD_ID_TRIAL_EASY";
			if(difficulty==Difficulty.NORMAL)	lb = "LEADERBOARD_ID_TRIAL_NORMAL";
			if(difficulty==Difficulty.HARD)	lb = "LEADERBOARD_ID_TRIAL_HARD";
		}

		Social.ReportScore(points,lb, (bool success) => {
		});
	}

	void Update () 
	{
		handleTouch();
		////pressed escape
		if(Input.GetKeyDown(KeyCode.Escape)&&iGUICode_main.getInstance().started){
			iGUICode_main.getInstance().panel4.setEnabled(true);
			iGUICode_main.getInstance().started = false;
		}
		/// touch inertion e.g., sides continue to roll after touch
		if(inertia){
			
			// Each frame scales the last drag by 1 - 2*deltaTime: at 60 fps that loses about 3.3
			// percent a frame, so the roll fades within seconds.
			dy-=dy*Time.deltaTime*2;
			dx-=dx*Time.deltaTime*2;
			foreach(GameObject side in sides){
				
				side.transform.RotateAround (center, xaxis, dy * rotationRate);
				side.transform.RotateAround (center, yaxis, -dx * rotationRate);
			}
		}
		//timer and information scripts operate only when game started
		if(!iGUICode_main.getInstance().started)return;
		// Resets the score, the extra moves and the draw range to 1 to 6; getNextGoal then sets
		// moves and, in normal mode, the timer.
		if(restartRequired){
			if(gameMode==Mode.TRIAL){
				timeRemaining = timeTrialTime;
				}
			iGUICode_main.getInstance().availableAdditionalMoves = 3;
			points=0;
			randomRange=6;
			goalsSoFar=0;
			randomShift=1;
			selectedSide = false;
			getNextGoal ();
			restartRequired = false;
			UpdateScore();
		}
		///additional moves from ad
		if(iGUICode_main.getInstance().additionalMoves>0){
			moves+=iGUICode_main.getInstance().additionalMoves;
			// Clearing the counter keeps the granted moves from being added again next frame.
			iGUICode_main.getInstance().additionalMoves = 0;
			updateGoalsAndMoves();
		}

		///calculate time
		timeRemaining-=Time.deltaTime;
		if(timeRemaining<0){
			this.audio.PlayOneShot(gameFinished);
			iGUICode_main.getInstance().showFailedPanel();
			iGUICode_main.getInstance().label5.label.text = "0:00";
			iGUICode_main.getInstance().label8.label.text = string.Format("{0} pts",points);
			restartRequired=true;
			// Built from the enum names, for example "TRIAL_HARD"; a first score for a key always
			// counts as a best.
			String curKey = gameMode.ToString()+"_"+this.difficulty.ToString();
			////check if top score was bit after TCU
			iGUICode_main.getInstance().image5.setEnabled(false);
			iGUICode_main.getInstance().label2.setEnabled(false);
			if(PlayerPrefs.HasKey(curKey)){
				int topScore = PlayerPrefs.GetInt(curKey);
				if(points>topScore){
					PlayerPrefs.SetInt(curKey,points);
					iGUICode_main.getInstance().image5.setEnabled(true);
					iGUICode_main.getInstance().label2.setEnabled(true);
				}
			}else{
				PlayerPrefs.SetInt(curKey,points);
				iGUICode_main.getInstance().image5.setEnabled(true);
				iGUICode_main.getInstance().label2.setEnabled(true);
			}
			postScore();
			// Returning here keeps "0:00" on the label.
			return;
		}
		
		// The label shows the Seconds component and the first two millisecond digits: 7.345 s
		// shows as "7:34".
		TimeSpan	 t = TimeSpan.FromSeconds (timeRemaining);
		milliseconds = t.Milliseconds.ToString("000").Substring(0,2);
		iGUICode_main.getInstance().label5.label.text = string.Format("{0}:{1}",t.Seconds,milliseconds);
	}
	private string		 milliseconds;
}
