/*
 * Shows the end-of-race result screen and sends the player on from it. Start reads the outcome
 * string saved under the GameOver key and switches on the matching result panel and its buttons.
 * It then fills in the mission earning and the time, and adds the mission earning to the saved
 * running total. Each frame, Update casts a ray from this object's camera under the pointer and
 * passes any click on a collider to buttonFunctions. That method shows the loading animation and
 * starts a half-second coroutine that loads a level scene or Vehicle Selection.
 */
using UnityEngine;
using System.Collections;

//Script to manage game over dialog
public class GameOver : MonoBehaviour {

	Transform GameO;
	public AudioClip adio;
	public GameObject crash;
	public GameObject timeUp;
	public GameObject levelComplete;
	public GameObject restartButton;
	public GameObject mainMenuButton;
	public GameObject nextButton;
	public GameObject loading;
	public TextMesh totalEarningTxt;
	public TextMesh winerRaceTimeText;
	public TextMesh MissionEarning;
	public TextMesh timeText;
	public GameObject dialog;
	public GameObject dialogYesButton;
	public GameObject dialogNoButton;
	private AudioSource mAudioSource1;
	private AudioSource mAudioSource2;
	public AudioClip gameoverclip;
	public AudioClip levelclearclip;
	public int totalEarning;
	RaycastHit hit;
    Ray myRay;
    
	public GameObject add;

	// Use this for initialization
	void Start ()
    {
        PlayerPrefs.SetInt("RateUs", 1);
		// Only these three exact strings are handled; any other stored value leaves every panel
		// and button as the scene set them, though the earning and time texts below are still
		// filled in.
		if(PlayerPrefs.GetString("GameOver")=="LevelCompleted")
		{
            levelComplete.SetActive(true);
			nextButton.SetActive(true);
			restartButton.SetActive(true);
			mainMenuButton.SetActive(true);
			
		}
		if(PlayerPrefs.GetString("GameOver")=="TimesUp")
		{

			timeUp.SetActive(true);
			restartButton.SetActive(true);
			mainMenuButton.SetActive(true);
		}
		if(PlayerPrefs.GetString("GameOver")=="Crashed")
		{

			crash.SetActive(true);
			restartButton.SetActive(true);
			mainMenuButton.SetActive(true);
		}
		MissionEarning.text=PlayerPrefs.GetInt("missionearning").ToString();
		timeText.text=PlayerPrefs.GetString("time");
		


		// The total grows each time this scene starts, e.g. a TotalEarning of 200 and a
		// missionearning of 50 store and display $ 250.
		PlayerPrefs.SetInt("TotalEarning",PlayerPrefs.GetInt("TotalEarning")+PlayerPrefs.GetInt("missionearning"));
		totalEarningTxt.text="$ "+PlayerPrefs.GetInt("TotalEarning").ToString();

				
		
    }
	
	// Update is called once per frame
	void Update () {
	
		// Uses the camera on this same object, so the script has to sit on an object that has a
		// camera.
		myRay=gameObject.camera.ScreenPointToRay(Input.mousePosition);
		
		if(Physics.Raycast(myRay,out hit))
		{
			if(Input.GetMouseButtonDown(0)){
				buttonFunctions(hit);
			}
		}
	}
	
	
 	IEnumerator waitandload(){
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel("Vehicle Selection");
	}
    
	//Loads the next level after a short delay
    IEnumerator waitandloadnext(){
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel("Level"+PlayerPrefs.GetInt("Level").ToString());
       
	}

    //Reloads the current level after a short delay
    IEnumerator waitandloadrestart(){
		yield return new WaitForSeconds(0.5f);
		Application.LoadLevel("Level"+PlayerPrefs.GetInt("Level").ToString());
	}

    //Button functions to manage option clciking for next/restart/menu
	void buttonFunctions(RaycastHit mhit){
		 // Next works only below level 15: from Level 14 the key becomes 15 and scene Level15
		 // loads, and at 15 the click does nothing.
		 if(mhit.collider.gameObject == nextButton.gameObject && PlayerPrefs.GetInt("Level")<15)
		{
			PlayerPrefs.SetInt("Level",PlayerPrefs.GetInt("Level")+1);
			StartCoroutine("waitandloadnext");
			loading.SetActive(true);
			loading.transform.animation.Play();
			loading.transform.GetChild(0).animation.Play();
			// Turning off the collider stops a second click from raising Level again before the
			// scene changes.
			nextButton.collider.enabled=false;
			
		}
		if(mhit.collider.gameObject==restartButton.gameObject)
		{
			loading.SetActive(true);
			loading.transform.animation.Play();
			loading.transform.GetChild(0).animation.Play();
			StartCoroutine("waitandloadrestart");
		}
		if(mhit.collider.gameObject==mainMenuButton.gameObject)
		{
			loading.SetActive(true);
			loading.transform.animation.Play();
			loading.transform.GetChild(0).animation.Play();
			StartCoroutine("waitandload");
		}		
		
		
	}
}
