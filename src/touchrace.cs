/*
 * Runs one race scene: a countdown that releases the bikes, touch handling for the pause dialog
 * and end-of-race buttons, a once-a-second standings refresh, and the game-over board. Start
 * launches two coroutines: Positioning fills the shared pos array from bubblesort, and raceFont
 * counts down before enabling physics. Update raycasts each touch and acts on release, chaining
 * into the waitand* coroutines that resume play or load a scene after a short delay. GameOver
 * reads pos and the level time to fill the result rows. Control inputs from the pointer handlers
 * are stored in PlayerPrefs keys.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class touchrace : MonoBehaviour {

	/// <summary>
	/// Each entry needs a Rigidbody; raceFont clears isKinematic on all of them when the countdown
	/// reaches GO.
	/// </summary>
	public GameObject[] players;
	public GameObject loading;
	public GameObject mainMenuButton;
	public GameObject restartButton;
	public GameObject nextButton;
	public GameObject Racepath;
	/// <summary>
	/// Hidden when the pause button is released and shown again by waitandresume.
	/// </summary>
	public GameObject[] tempPause;
	public TextMesh raceText;
	public GameObject steer;
	/// <summary>
	/// Child 0 holds end-of-race buttons and child 1 holds the result rows; see GameOver for the
	/// child indices used.
	/// </summary>
	public Transform GameOverr;
	public Transform player;
	
	public	Camera  Camra;
	private RaycastHit hit;
	private Ray myRay;	
	public Touch touch;
	public TextMesh _CountDown;
	public AudioClip adioCountDown;
	int _count = 3;
	public TextMesh MissionEarning;
	/// <summary>
	/// Children 0, 1 and 2 are the resume, restart and exit buttons, matched by transform in
	/// Update.
	/// </summary>
	public Transform pauseDialog;
	public Transform pausebutton;
	public Transform pauseBackGround;

	int myTouchCount = 0;
	int min = 0 , sec=0;

		public Transform perfectSwitch;
		public Transform goodSwitch;
		public Transform poorSwitch;
public Transform head;

	public AudioClip adio;
	
		 /// <summary>
		 /// Sum of the waypoint loop lengths from Start, multiplied by three.
		 /// </summary>
		 public float  totalDistance ;
		 public Transform temptrack;
	/// <summary>
	/// One name per finishing slot, ordered as bubblesort leaves them; five slots cover the largest
	/// field, Level4 with four rivals plus the player.
	/// </summary>
	public string[] pos=new string[5];
		/// <summary>
		/// Scratch list that Positioning fills and sorts.
		/// </summary>
		List<Transform> position=new List<Transform>();
	public TextMesh posText;
		/// <summary>
		/// Rival transforms; Level1 uses index 0 and Level4 uses indices 0 to 3, and each must
		/// carry a Waypointss component.
		/// </summary>
		public Transform[] tempInstances;

		/// <summary>
		/// Both coroutines start before the PlayerPrefs resets, but neither does anything until its
		/// first wait ends, so the resets and distance sum happen first.
		/// </summary>
		void Start(){

	

		StartCoroutine (Positioning());
	
		StartCoroutine (raceFont());

		// The pause button pauses the listener and waitandreload never undoes it, so a reloaded
		// scene would otherwise start silent.
		AudioListener.pause=false;		

		// These keys persist across scenes, so they are zeroed here to keep input state from a
		// previous race out of this one.
		PlayerPrefs.SetInt("race",0);
		PlayerPrefs.SetInt("Gear",0);
		PlayerPrefs.SetInt("WrongGearDecreaseSpeed",0);
		PlayerPrefs.SetInt("wheeling",0);



		// Adds the gap between each child and the next, and for the last child the gap back to
		// child 0, closing the loop. With four children on a 10-unit square that is 40; with no
		// children the total stays 0.
		for(int i=0;i<temptrack.childCount;i++){
			if(i==temptrack.childCount-1){

				totalDistance+=Vector3.Distance(temptrack.GetChild(i).position,temptrack.GetChild(0).position);

				
			}else{
				totalDistance+=Vector3.Distance(temptrack.GetChild(i).position,temptrack.GetChild(i+1).position);

			}
		
		}
		
		// Following the square example, 40 becomes 120.
		totalDistance*=3;
		
		
		// Shows the earning stored by the last GameOver win, which sets the key to 500.
		MissionEarning.text="$"+PlayerPrefs.GetInt("missionearning");
	}
	 /// <summary>
	 /// Static, so the alternation survives scene reloads within the session: pauses alternate
	 /// between the two ad calls.
	 /// </summary>
	 static bool adColonyNext = true;
	void Update(){


			// Each touch is raycast on its own, so a touch that hits no collider is ignored for
			// that frame.
			for(int i=0;i<Input.touchCount;i++)    // Access all coming touches 
		{
			
			touch = Input.GetTouch(i);
			myRay = Camra.ScreenPointToRay(touch.position);
			if(Physics.Raycast(myRay,out hit))
			{

					


				// On touch down the pause-dialog button under the finger is dimmed to 30% alpha as
				// press feedback.
				if( Input.GetTouch(i).phase== TouchPhase.Began)   
				{
					if(hit.collider.name=="cami")
					{
					
						PlayerPrefs.SetInt("camChange",0);
					}
					if(hit.collider.tag=="race")
					{

					}
					if(hit.collider.name=="reverse")
					{

					}
					if(hit.collider.transform==pausebutton)
					{
					
					}
					if(hit.collider.transform==pauseDialog.GetChild(0))
					{
						pauseDialog.GetChild(0).GetComponent<SpriteRenderer>().color= new Color(1,1,1,.3f);
					}
				if(hit.collider.transform==pauseDialog.GetChild(1))
					{
						pauseDialog.GetChild(1).GetComponent<SpriteRenderer>().color= new Color(1,1,1,.3f);
					}
				if(hit.collider.transform==pauseDialog.GetChild(2))
					{
						pauseDialog.GetChild(2).GetComponent<SpriteRenderer>().color= new Color(1,1,1,.3f);
					}


					
				}
				// Moving restores full alpha, so a finger that drags keeps the button at normal
				// brightness.
				if( Input.GetTouch(i).phase== TouchPhase.Moved)   //While Finger Moving on Screen
				{
					if(hit.collider.name=="cami")
					{
						
					}
					if(hit.collider.tag=="race")
					{

					}
					if(hit.collider.name=="reverse")
					{
						
					}
					if(hit.collider.transform==pausebutton)
					{
					
					}					if(hit.collider.transform==pauseDialog.GetChild(0))
					{
						pauseDialog.GetChild(0).GetComponent<SpriteRenderer>().color= new Color(1,1,1,1f);
					}
					if(hit.collider.transform==pauseDialog.GetChild(1))
					{
						pauseDialog.GetChild(1).GetComponent<SpriteRenderer>().color= new Color(1,1,1,1f);
					}
					if(hit.collider.transform==pauseDialog.GetChild(2))
					{
						pauseDialog.GetChild(2).GetComponent<SpriteRenderer>().color= new Color(1,1,1,1);
					}
				}
				if( Input.GetTouch(i).phase== TouchPhase.Stationary)  //When Stop Moving
				{

				}
				// All actions fire on release, and only if the finger is still over the collider.
				if( Input.GetTouch(i).phase== TouchPhase.Ended || Input.GetTouch(i).phase== TouchPhase.Canceled)    //At Release
				{
				
					// Paired with the Began branch, which writes 0 for the same collider.
					if(hit.collider.name=="cami")
					{
						PlayerPrefs.SetInt("camChange",1);
					}
					if(hit.collider.tag=="race")
					{

					}
					if(hit.collider.name=="Gear") 
					{

					}
					if(hit.collider.name=="reverse")
					{


						
					}
					if(hit.collider.gameObject==head.GetChild(0).gameObject)
					{
						head.animation.Play("headerAni");
					}

					if(hit.collider.tag=="hs")
					{
						head.animation.Play("headerAni 1");

					}
					
					// Each press also shows an ad, then opens the dialog, mutes audio and freezes
					// time.
					if(hit.collider.transform==pausebutton)
					{
						if(adColonyNext) {
							adColonyNext = false;
							AdColony.ShowVideoAd(ADCAdManager.zoneID);
						} else {
							adColonyNext = true;
							UnityAdsHelper.ShowAd();
						}

						pauseDialog.gameObject.SetActive(true);
						pauseBackGround.gameObject.SetActive(true);
							AudioListener.pause=true;
						// With timeScale 0, scaled-time waits stop advancing, which is why each
						// dialog button sets it back to 1 before starting its coroutine.
						Time.timeScale=0;//pause
						for(int j=0;j<tempPause.Length;j++){
						tempPause[j].gameObject.SetActive(false);
						}
					}
					// Resume: time runs again at once, while the dialog and audio are restored one
					// second later by waitandresume.
					if(hit.collider.transform==pauseDialog.GetChild(0))
					{
						Time.timeScale=1;
						pauseDialog.animation.Play();
						StartCoroutine("waitandresume");
						pauseDialog.GetChild(0).GetComponent<SpriteRenderer>().color=new Color(1,1,1,1);
					}
					// Restart reloads the current scene after one second.
					if(hit.collider.transform==pauseDialog.GetChild(1))
					{
						Time.timeScale=1;
						StartCoroutine("waitandreload");
						pauseDialog.animation.Play();
					
						pauseDialog.GetChild(1).GetComponent<SpriteRenderer>().color=new Color(1,1,1,1);
					}
					// Exit goes to Vehicle Selection after one second.
					if(hit.collider.transform==pauseDialog.GetChild(2))
					{
						pauseDialog.animation.Play();
						
						Time.timeScale=1;

						StartCoroutine("waitandexit");
						pauseDialog.GetChild(2).GetComponent<SpriteRenderer>().color=new Color(1,1,1,1);
					}

					// The load is requested first; the loading animation still plays in this
					// block, and the collider is disabled so further taps cannot request it again.
					if(hit.collider.gameObject==nextButton.gameObject){

						Application.LoadLevel("Level Selection");	

						loading.SetActive(true);
						loading.transform.animation.Play();
						loading.transform.GetChild(0).animation.Play();
						nextButton.collider.enabled=false;

					}
					// Restart and main menu show the loading animation and leave the scene load to
					// a coroutine with a half-second wait.
					if(hit.collider.gameObject==restartButton.gameObject){
						loading.SetActive(true);
						loading.transform.animation.Play();
						loading.transform.GetChild(0).animation.Play();
						StartCoroutine("waitandloadrestart");


					}
					if(hit.collider.gameObject==mainMenuButton.gameObject){
						
						loading.SetActive(true);
						loading.transform.animation.Play();
						loading.transform.GetChild(0).animation.Play();
						StartCoroutine("waitandload");
					}

				}
			}
		}
	}

	/// <summary>
	/// Undoes the pause: unmutes audio, hides the dialog and its backdrop, and re-shows the
	/// tempPause objects.
	/// </summary>
	IEnumerator waitandresume(){
		yield return new WaitForSeconds(1);
		AudioListener.pause=false;
		pauseDialog.gameObject.SetActive(false);
						pauseBackGround.gameObject.SetActive(false);
		for(int i=0;i<tempPause.Length;i++){
			tempPause[i].gameObject.SetActive(true);
				}
		StopCoroutine("waitt_RE");
	}
	
	IEnumerator waitandexit(){
		yield return new WaitForSeconds(1);
		AudioListener.pause=false;
				Application.LoadLevel("Vehicle Selection");	
	}
	/// <summary>
	/// Reloads by index, so it restarts whichever scene is open.
	/// </summary>
	IEnumerator waitandreload(){
		yield return new WaitForSeconds(1);
				Application.LoadLevel (Application.loadedLevel);
	}

	/// <summary>
	/// Recomputes the standings once a second for the whole race by starting a fresh copy of itself
	/// at the end. Only levels named Level1 to Level4 are handled; other names leave pos unchanged.
	/// </summary>
	IEnumerator Positioning(){
		yield return new WaitForSeconds(1);
		if(Application.loadedLevelName=="Level1"){
			tempInstances[0].name="Rival";
			position.Add(tempInstances[0]);
			position.Add(player);
			
			// With one rival a single comparison replaces the sort: the smaller distanceTravelCar
			// value goes to pos[0], matching bubblesort's ascending order.
			if(tempInstances[0].GetComponent<Waypointss>().distanceTravelCar()<player.GetComponent<Waypointss>().distanceTravelCar()){
				pos[1]=player.name;
				pos[0]=tempInstances[0].name;
			}else{
				pos[0]=player.name;
				pos[1]=tempInstances[0].name;
			}


			
			// Any entry named Motorcycle1 to Motorcycle4 is treated as the player; if it sits in
			// pos[0] the label reads 1/2, otherwise 2/2.
			if(pos[0]=="Motorcycle1"||pos[0]=="Motorcycle2"||pos[0]=="Motorcycle3"||pos[0]=="Motorcycle4"){
				posText.text="1/2";
			}else{
				posText.text="2/2";
			}

			
		}else if(Application.loadedLevelName=="Level2"){
			// The list holds the rivals and the player, then is sorted and copied into pos by
			// index.
			position.Add(tempInstances[0]);
			position.Add(tempInstances[1]);
			position.Add(player);
			
			position= bubblesort(position);
			
			pos[0]=position[0].name;
			pos[1]=position[1].name;
			pos[2]=position[2].name;
			
		}else if(Application.loadedLevelName=="Level3"){
			position.Add(tempInstances[0]);
			position.Add(tempInstances[1]);
			position.Add(tempInstances[2]);
			position.Add(player);
			
			position = bubblesort(position);
			
			pos[0]=position[0].name;
			pos[1]=position[1].name;
			pos[2]=position[2].name;
			pos[3]=position[3].name;
			
		}else if(Application.loadedLevelName=="Level4"){
			position.Add(tempInstances[0]);
			position.Add(tempInstances[1]);
			position.Add(tempInstances[2]);
			position.Add(tempInstances[3]);
			position.Add(player);
			
			position = bubblesort(position);
			
			pos[0]=position[0].name;
			pos[1]=position[1].name;
			pos[2]=position[2].name;
			pos[3]=position[3].name;
			pos[4]=position[4].name;
			
		}
		


		// Scans pos for a Motorcycle name and shows its index plus one over the field size; e.g.
		// in Level3, a player at pos[2] reads 3/4.
		if(Application.loadedLevelName!="Level1"){

	
			for(int i=0; i<pos.Length; i++){
				if(pos[i]=="Motorcycle1"||pos[i]=="Motorcycle2"||pos[i]=="Motorcycle3"||pos[i]=="Motorcycle4"){
					

					if(Application.loadedLevelName=="Level2"){
						posText.text=(i+1).ToString()+"/3";
					}else if(Application.loadedLevelName=="Level3"){
						posText.text=(i+1).ToString()+"/4";
					}else if(Application.loadedLevelName=="Level4"){
						posText.text=(i+1).ToString()+"/5";
					}
		
				}


			}
			// Emptied so the next pass rebuilds it from scratch rather than adding duplicates.
			position.Clear();
		}
		// Scheduled as a new coroutine, not a loop; each copy waits its own second before running.
		StartCoroutine(Positioning());
		
		
		
		
	
	}






	/// <summary>
	/// Sorts the list in place by distanceTravelCar, smallest first, and returns the same list.
	/// Each outer pass moves the largest remaining value to the end of the unsorted part. E.g.
	/// values 5, 2, 8 become 2, 5, 8 after the first pass swaps 5 and 2.
	/// </summary>
	public List<Transform> bubblesort(List<Transform> A) {
		
		Transform  temp; //holding variable
		
		// Pass i skips the last i-1 slots, which are already in final order; the final pass runs
		// no inner steps.
		for(int i = 1; i <= A.Count; i++){
			for(int j = 0; j < ( A.Count - i); j++){
				
				// Strict greater-than, so equal distances keep their current order.
				if( A[j].GetComponent<Waypointss>().distanceTravelCar()>A[j+1].GetComponent<Waypointss>().distanceTravelCar()){
					temp=A[j];
					A[j]=A[j+1];
					A[j+1]=temp;
				}
			}
		}
		return A;
	}










	/// <summary>
	/// Fills the result board from the current pos order and the level time. Names go to child 1's
	/// children 1, 4, 7, 10 and 13, and times go to 2, 5, 8, 11 and 14, one row per slot.
	/// </summary>
	public void GameOver(){

		if(Application.loadedLevelName=="Level1"){
			
			
			// Whole seconds since the scene loaded; 135 s gives min 2 and sec 15, shown as 2:15,
			// and sec is not padded, so 125 s shows as 2:5.
			int aTime = (int)Time.timeSinceLevelLoad;
			
			min = aTime / 60;
			sec = aTime % 60;
			

			
			print (pos[0]);
		
						print (pos[1]);
			
			GameOverr.GetChild(1).GetChild(1).GetComponent<TextMesh>().text=pos[0];
			GameOverr.GetChild(1).GetChild(4).GetComponent<TextMesh>().text=pos[1];

			
			// Only a first-place finish pays: missionearning is set to 500 and added to
			// TotalEarning.
			if(pos[0]=="Motorcycle1"||pos[0]=="Motorcycle2"||pos[0]=="Motorcycle3"||pos[0]=="Motorcycle4"){
				PlayerPrefs.SetInt("missionearning",500);
				PlayerPrefs.SetInt("TotalEarning",PlayerPrefs.GetInt("TotalEarning")+PlayerPrefs.GetInt("missionearning"));
				GameOverr.GetChild(1).GetChild(2).GetComponent<TextMesh>().text=min.ToString()+":"+sec.ToString();
				// Only the player's row shows the real time; the others get fixed seconds on
				// minutes offset from the player's.
				GameOverr.GetChild(1).GetChild(5).GetComponent<TextMesh>().text=(min+1).ToString()+":33";
			}else if(pos[1]=="Motorcycle1"||pos[1]=="Motorcycle2"||pos[1]=="Motorcycle3"||pos[1]=="Motorcycle4"){
				GameOverr.GetChild(1).GetChild(2).GetComponent<TextMesh>().text=(min-1).ToString()+":12";
				GameOverr.GetChild(1).GetChild(5).GetComponent<TextMesh>().text=min.ToString()+":"+sec.ToString();
			}
			
			
			
			// Level1 has two rows, so child 1's children 6 to 11, the unused third and fourth
			// rows, are hidden.
			GameOverr.GetChild(0).gameObject.SetActive(true);
			GameOverr.GetChild(1).gameObject.SetActive(true);
			GameOverr.GetChild(1).GetChild(6).gameObject.SetActive(false);
			GameOverr.GetChild(1).GetChild(9).gameObject.SetActive(false);
			GameOverr.GetChild(1).GetChild(7).gameObject.SetActive(false);
			GameOverr.GetChild(1).GetChild(8).gameObject.SetActive(false);
			GameOverr.GetChild(1).GetChild(10).gameObject.SetActive(false);
			GameOverr.GetChild(1).GetChild(11).gameObject.SetActive(false);
			steer.gameObject.SetActive(false);
			GameOverr.GetChild(0).GetChild(8).gameObject.SetActive(true);
			GameOverr.GetChild(0).GetChild(9).gameObject.SetActive(true);
			GameOverr.GetChild(0).GetChild(4).gameObject.SetActive(true);
			
		}else if(Application.loadedLevelName=="Level2"){
			int aTime = (int)Time.timeSinceLevelLoad;
			
			min = aTime / 60;
			sec = aTime % 60;
		

			
			print (pos[0]);
			print (pos[1]);
			print (pos[2]);
			
			GameOverr.GetChild(1).GetChild(1).GetComponent<TextMesh>().text=pos[0];
			GameOverr.GetChild(1).GetChild(4).GetComponent<TextMesh>().text=pos[1];
			GameOverr.GetChild(1).GetChild(7).GetComponent<TextMesh>().text=pos[2];
			
			
			if(pos[0]=="Motorcycle1"||pos[0]=="Motorcycle2"||pos[0]=="Motorcycle3"||pos[0]=="Motorcycle4"){
				PlayerPrefs.SetInt("missionearning",500);
				PlayerPrefs.SetInt("TotalEarning",PlayerPrefs.GetInt("TotalEarning")+PlayerPrefs.GetInt("missionearning"));
				GameOverr.GetChild(1).GetChild(2).GetComponent<TextMesh>().text=min.ToString()+":"+sec.ToString();
				GameOverr.GetChild(1).GetChild(5).GetComponent<TextMesh>().text=(min+1).ToString()+":33";
				GameOverr.GetChild(1).GetChild(8).GetComponent<TextMesh>().text=(min+1).ToString()+":38";
			}else if(pos[1]=="Motorcycle1"||pos[1]=="Motorcycle2"||pos[1]=="Motorcycle3"||pos[1]=="Motorcycle4"){
				GameOverr.GetChild(1).GetChild(2).GetComponent<TextMesh>().text=(min-1).ToString()+":12";
				GameOverr.GetChild(1).GetChild(5).GetComponent<TextMesh>().text=min.ToString()+":"+sec.ToString();
				GameOverr.GetChild(1).GetChild(8).GetComponent<TextMesh>().text=(min+1).ToString()+":16";
			}else if(pos[2]=="Motorcycle1"||pos[2]=="Motorcycle2"||pos[2]=="Motorcycle3"||pos[2]=="Motorcycle4"){
				GameOverr.GetChild(1).GetChild(2).GetComponent<TextMesh>().text=(min-2).ToString()+":22";
				GameOverr.GetChild(1).GetChild(5).GetComponent<TextMesh>().text=(min-1).ToString()+":36";
				GameOverr.GetChild(1).GetChild(8).GetComponent<TextMesh>().text=min.ToString()+":"+sec.ToString();
			}
			
			
			
			
			
			
			
			// Level2 has three rows, so only children 9 to 11 are hidden.
			GameOverr.GetChild(0).gameObject.SetActive(true);
			GameOverr.GetChild(1).gameObject.SetActive(true);
			GameOverr.GetChild(1).GetChild(9).gameObject.SetActive(false);
			GameOverr.GetChild(1).GetChild(10).gameObject.SetActive(false);
			GameOverr.GetChild(1).GetChild(11).gameObject.SetActive(false);
			steer.gameObject.SetActive(false);
			GameOverr.GetChild(0).GetChild(8).gameObject.SetActive(true);
			GameOverr.GetChild(0).GetChild(9).gameObject.SetActive(true);
			GameOverr.GetChild(0).GetChild(4).gameObject.SetActive(true);
			
		}else if(Application.loadedLevelName=="Level3"){
			int aTime = (int)Time.timeSinceLevelLoad;
			
			min = aTime / 60;
			sec = aTime % 60;
			

			
			print (pos[0]);
			print (pos[1]);
			print (pos[2]);
			print (pos[3]);
			
			GameOverr.GetChild(1).GetChild(1).GetComponent<TextMesh>().text=pos[0];
			GameOverr.GetChild(1).GetChild(4).GetComponent<TextMesh>().text=pos[1];
			GameOverr.GetChild(1).GetChild(7).GetComponent<TextMesh>().text=pos[2];
			GameOverr.GetChild(1).GetChild(10).GetComponent<TextMesh>().text=pos[3];
			
			if(pos[0]=="Motorcycle1"||pos[0]=="Motorcycle2"||pos[0]=="Motorcycle3"||pos[0]=="Motorcycle4"){
				PlayerPrefs.SetInt("missionearning",500);
				PlayerPrefs.SetInt("TotalEarning",PlayerPrefs.GetInt("TotalEarning")+PlayerPrefs.GetInt("missionearning"));
				GameOverr.GetChild(1).GetChild(2).GetComponent<TextMesh>().text=min.ToString()+":"+sec.ToString();
				GameOverr.GetChild(1).GetChild(5).GetComponent<TextMesh>().text=(min+1).ToString()+":33";
				GameOverr.GetChild(1).GetChild(8).GetComponent<TextMesh>().text=(min+1).ToString()+":38";
				GameOverr.GetChild(1).GetChild(11).GetComponent<TextMesh>().text=(min+1).ToString()+":53";
			}else if(pos[1]=="Motorcycle1"||pos[1]=="Motorcycle2"||pos[1]=="Motorcycle3"||pos[1]=="Motorcycle4"){
				GameOverr.GetChild(1).GetChild(2).GetComponent<TextMesh>().text=(min-1).ToString()+":12";
				GameOverr.GetChild(1).GetChild(5).GetComponent<TextMesh>().text=min.ToString()+":"+sec.ToString();
				GameOverr.GetChild(1).GetChild(8).GetComponent<TextMesh>().text=(min+1).ToString()+":16";
				GameOverr.GetChild(1).GetChild(11).GetComponent<TextMesh>().text=(min+1).ToString()+":42";
			}else if(pos[2]=="Motorcycle1"||pos[2]=="Motorcycle2"||pos[2]=="Motorcycle3"||pos[2]=="Motorcycle4"){
				GameOverr.GetChild(1).GetChild(2).GetComponent<TextMesh>().text=(min-2).ToString()+":22";
				GameOverr.GetChild(1).GetChild(5).GetComponent<TextMesh>().text=(min-1).ToString()+":36";
				GameOverr.GetChild(1).GetChild(8).GetComponent<TextMesh>().text=min.ToString()+":"+sec.ToString();
				GameOverr.GetChild(1).GetChild(11).GetComponent<TextMesh>().text=(min+1).ToString()+":27";
			}else if(pos[3]=="Motorcycle1"||pos[3]=="Motorcycle2"||pos[3]=="Motorcycle3"||pos[3]=="Motorcycle4"){
				GameOverr.GetChild(1).GetChild(2).GetComponent<TextMesh>().text=(min-2).ToString()+":41";
				GameOverr.GetChild(1).GetChild(5).GetComponent<TextMesh>().text=(min-1).ToString()+":06";
				GameOverr.GetChild(1).GetChild(8).GetComponent<TextMesh>().text=(min-1).ToString()+":18";
				GameOverr.GetChild(1).GetChild(11).GetComponent<TextMesh>().text=min.ToString()+":"+sec.ToString();
			}
			
			
			// Level3 hides no rows, and neither does Level4.
			GameOverr.GetChild(0).gameObject.SetActive(true);
			GameOverr.GetChild(1).gameObject.SetActive(true);
			steer.gameObject.SetActive(false);
			GameOverr.GetChild(0).GetChild(8).gameObject.SetActive(true);
			GameOverr.GetChild(0).GetChild(9).gameObject.SetActive(true);
			GameOverr.GetChild(0).GetChild(4).gameObject.SetActive(true);
		}else if(Application.loadedLevelName=="Level4"){
			int aTime = (int)Time.timeSinceLevelLoad;
			
			min = aTime / 60;
			sec = aTime % 60;
			

			
			GameOverr.GetChild(1).GetChild(1).GetComponent<TextMesh>().text=pos[0];
			GameOverr.GetChild(1).GetChild(4).GetComponent<TextMesh>().text=pos[1];
			GameOverr.GetChild(1).GetChild(7).GetComponent<TextMesh>().text=pos[2];
			GameOverr.GetChild(1).GetChild(10).GetComponent<TextMesh>().text=pos[3];
			GameOverr.GetChild(1).GetChild(13).GetComponent<TextMesh>().text=pos[4];
			
			
			if(pos[0]=="Motorcycle1"||pos[0]=="Motorcycle2"||pos[0]=="Motorcycle3"||pos[0]=="Motorcycle4"){
				PlayerPrefs.SetInt("missionearning",500);
				PlayerPrefs.SetInt("TotalEarning",PlayerPrefs.GetInt("TotalEarning")+PlayerPrefs.GetInt("missionearning"));
				GameOverr.GetChild(1).GetChild(2).GetComponent<TextMesh>().text=min.ToString()+":"+sec.ToString();
				GameOverr.GetChild(1).GetChild(5).GetComponent<TextMesh>().text=(min+1).ToString()+":33";
				GameOverr.GetChild(1).GetChild(8).GetComponent<TextMesh>().text=(min+1).ToString()+":38";
				GameOverr.GetChild(1).GetChild(11).GetComponent<TextMesh>().text=(min+1).ToString()+":53";
				GameOverr.GetChild(1).GetChild(14).GetComponent<TextMesh>().text=(min+1).ToString()+":53";
			}else if(pos[1]=="Motorcycle1"||pos[1]=="Motorcycle2"||pos[1]=="Motorcycle3"||pos[1]=="Motorcycle4"){
				GameOverr.GetChild(1).GetChild(2).GetComponent<TextMesh>().text=(min-1).ToString()+":12";
				GameOverr.GetChild(1).GetChild(5).GetComponent<TextMesh>().text=min.ToString()+":"+sec.ToString();
				GameOverr.GetChild(1).GetChild(8).GetComponent<TextMesh>().text=(min+1).ToString()+":16";
				GameOverr.GetChild(1).GetChild(11).GetComponent<TextMesh>().text=(min+1).ToString()+":42";
				GameOverr.GetChild(1).GetChild(14).GetComponent<TextMesh>().text=(min+1).ToString()+":42";
			}else if(pos[2]=="Motorcycle1"||pos[2]=="Motorcycle2"||pos[2]=="Motorcycle3"||pos[2]=="Motorcycle4"){
				GameOverr.GetChild(1).GetChild(2).GetComponent<TextMesh>().text=(min-2).ToString()+":22";
				GameOverr.GetChild(1).GetChild(5).GetComponent<TextMesh>().text=(min-1).ToString()+":36";
				GameOverr.GetChild(1).GetChild(8).GetComponent<TextMesh>().text=min.ToString()+":"+sec.ToString();
				GameOverr.GetChild(1).GetChild(11).GetComponent<TextMesh>().text=(min+1).ToString()+":27";
				GameOverr.GetChild(1).GetChild(14).GetComponent<TextMesh>().text=(min+1).ToString()+":27";
			}else if(pos[3]=="Motorcycle1"||pos[3]=="Motorcycle2"||pos[3]=="Motorcycle3"||pos[3]=="Motorcycle4"){
				GameOverr.GetChild(1).GetChild(2).GetComponent<TextMesh>().text=(min-2).ToString()+":41";
				GameOverr.GetChild(1).GetChild(5).GetComponent<TextMesh>().text=(min-1).ToString()+":06";
				GameOverr.GetChild(1).GetChild(8).GetComponent<TextMesh>().text=(min-1).ToString()+":18";
				GameOverr.GetChild(1).GetChild(11).GetComponent<TextMesh>().text=min.ToString()+":"+sec.ToString();
				GameOverr.GetChild(1).GetChild(14).GetComponent<TextMesh>().text=(min-1).ToString()+":18";
			}else if(pos[4]=="Motorcycle1"||pos[4]=="Motorcycle2"||pos[4]=="Motorcycle3"||pos[4]=="Motorcycle4"){
				GameOverr.GetChild(1).GetChild(2).GetComponent<TextMesh>().text=(min-2).ToString()+":41";
				GameOverr.GetChild(1).GetChild(5).GetComponent<TextMesh>().text=(min-1).ToString()+":06";
				GameOverr.GetChild(1).GetChild(8).GetComponent<TextMesh>().text=(min-1).ToString()+":18";
				GameOverr.GetChild(1).GetChild(14).GetComponent<TextMesh>().text=min.ToString()+":"+sec.ToString();
				GameOverr.GetChild(1).GetChild(11).GetComponent<TextMesh>().text=(min-1).ToString()+":18";
			}
			GameOverr.GetChild(0).gameObject.SetActive(true);
			GameOverr.GetChild(1).gameObject.SetActive(true);
			steer.gameObject.SetActive(false);
			GameOverr.GetChild(0).GetChild(8).gameObject.SetActive(true);
			GameOverr.GetChild(0).GetChild(9).gameObject.SetActive(true);
			GameOverr.GetChild(0).GetChild(4).gameObject.SetActive(true);
			
		}
	}
	
	/// <summary>
	/// Shows 3, 2 and 1 a second apart, then GO! for half a second before hiding the text, enabling
	/// Racepath and handing the bikes to physics. The loop then waits one more second before
	/// ending, so release comes about 3.5 s after Start.
	/// </summary>
	IEnumerator raceFont(){

		
		
		for(int i=3;i>=0;i--){

			
			if(i==0){

				raceText.text="GO!";
				yield return new WaitForSeconds(.5f);
			raceText.gameObject.SetActive(false);
			
				Racepath.gameObject.SetActive(true);

				// Until this runs the bikes are kinematic and do not respond to physics.
				for(int j=0; j<players.Length; j++){
					players[j].gameObject.GetComponent<Rigidbody>().isKinematic = false;
				}
				
			}else{
				raceText.text= i.ToString();
			}
			
			yield return new WaitForSeconds(1);
		}
		
	}
	
	IEnumerator waitandload(){
		yield return new WaitForSeconds(.5f);
					Application.LoadLevel("Vehicle Selection");	
	}
	/// <summary>
	/// Restores audio first, then after half a second loads the scene named Level plus the stored
	/// Level number.
	/// </summary>
	IEnumerator waitandloadnext(){
		AudioListener.pause=false;
		yield return new WaitForSeconds(.5f);
		Application.LoadLevel("Level"+PlayerPrefs.GetInt("Level"));	
	}

	/// <summary>
	/// The name is Level plus the stored Level number; e.g. 3 gives Level3, and a missing key reads
	/// as 0, giving Level0.
	/// </summary>
	IEnumerator waitandloadrestart(){
		yield return new WaitForSeconds(.5f);
				Application.LoadLevel("Level"+PlayerPrefs.GetInt("Level"));	
	}
	
	/// <summary>
	/// The throttle button writes 1 to the race key while pressed, and its release writes 0.
	/// </summary>
	public void OnPointerDownRace()
	{
		PlayerPrefs.SetFloat("race",1);

	}
	
	public void OnPointerUpRace()
	{
		PlayerPrefs.SetFloat("race",0);
		
	}
	/// <summary>
	/// The brake writes -1 to the same key, so throttle and brake share one value.
	/// </summary>
	public void OnPointerDownbreak()
	{
		PlayerPrefs.SetFloat("race",-1);
		
	}
	
	public void OnPointerUpbreak()
	{
		PlayerPrefs.SetFloat("race",0);
		
	}
	public void OnPointerDownnitrous()
	{
		PlayerPrefs.SetInt("wheeling",1);
	}

	/// <summary>
	/// Releasing clears wheeling and also zeroes the zoom and Gear keys.
	/// </summary>
	public void OnPointerUpnitrous()
	{
	
		PlayerPrefs.SetInt("wheeling",0);
		PlayerPrefs.SetFloat("zoom",0);
		PlayerPrefs.SetInt("Gear", 0);

	}

}
