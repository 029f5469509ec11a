/*
 * Drives a scrolling level picker whose lock dialog tells how many more clears locked levels 2 to
 * 6 need. Start makes sure UnlockedLevel is at least 1, animates the first two children of each
 * unlocked level object and shows the saved earning. Every frame, Update clamps and scrolls the
 * levels container by the saved xaxis offset and eases the navi_Bars marker toward the highest
 * unlocked level. It then raycasts from the main camera, and a mouse release sends the hit to
 * buttonUpFunction and then to buttonUpExtraFunction. Level, next and back clicks show the loading
 * object and start a coroutine that loads a Level scene or Vehicle Selection.
 */
using UnityEngine;
using System.Collections;

//This manages the menu system for the selection of levels
public class LevelSelection3 : MonoBehaviour
{
    public int levelNum=1;

	public 	GameObject 		leftButton;
    public GameObject rightButton;
    public GameObject page1;
    public GameObject page2;
    public GameObject[] Levels;
    public TextMesh RaceLeftText;
    public GameObject backButton;
	public GameObject nextButton;
	public GameObject loading;
    /// <summary>
    /// Clear counts: level_N_races_count is compared with the saved count that guards level N + 1,
    /// e.g. level_1_races_count is checked against TRWCount for level 2.
    /// </summary>
    int level_1_races_count = 5;
    int level_2_races_count = 8;
    int level_3_races_count = 12;
    int level_4_races_count = 15;
    int level_5_races_count = 20;

	public  TextMesh earning;
	public int pageNo;
	RaycastHit hit;
	Ray myRay;
	int unlockLevelNum;

    public GameObject lockDialog;
    public GameObject lockDialogOkButton;
    /// <summary>
    /// Marker that Update moves each frame toward the local position of the highest unlocked level
    /// object.
    /// </summary>
    public Transform navi_Bars;
    /// <summary>
    /// Container of the level buttons, which Update scrolls and clamps along local x.
    /// </summary>
    public Transform levels;
	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt("UnlockedLevel")==0)
		{
			PlayerPrefs.SetInt("UnlockedLevel",1);
			unlockLevelNum=PlayerPrefs.GetInt("UnlockedLevel");
		}
		else
		{
			unlockLevelNum=PlayerPrefs.GetInt("UnlockedLevel");
		}

		
		for(int i=0;i<(PlayerPrefs.GetInt("UnlockedLevel"));i++)
		{
			// Each unlocked level object needs at least two children with Animation components; j
			// covers children 0 and 1.
			for(int j=0;j<2;j++)
			{
				Levels[i].transform.GetChild(j).animation.Play();

			}
		}

		earning.text="$ "+PlayerPrefs.GetInt("TotalEarning").ToString();
		PlayerPrefs.SetInt("racer",0);
		pageNo=1;
		levelNum=1;

        unlockLevels(unlockLevelNum);



   }

    //Raycast on the menu positions
	// Update is called once per frame
	void Update () {



        // Local x is kept between -42 and 6.481595. The clamp runs before the translate, so a
        // frame can end outside the range and be pulled back on the next frame, e.g. x 6.4 with an
        // xaxis of 0.5 reaches 6.9, then returns to 6.481595.
        if (levels.transform.localPosition.x >= 6.481595f)
        {
            levels.transform.localPosition = new Vector3(6.481595f, levels.transform.localPosition.y, levels.transform.localPosition.z);
        }
        if (levels.transform.localPosition.x <= -42.0f)
        {
            levels.transform.localPosition = new Vector3(-42.0f, levels.transform.localPosition.y, levels.transform.localPosition.z);
        }

        if (levels.transform.localPosition.x <= 6.481595f)
        {
            if (levels.transform.localPosition.x >= -42.0f)
            {
                // xaxis is read from PlayerPrefs every frame and applied in the container's own
                // space; a stored 0 leaves it still.
                levels.transform.Translate(PlayerPrefs.GetFloat("xaxis"), 0.0f, 0.0f);

            }

        }

        // Closes 10% of the remaining gap each frame, e.g. a gap of 10 shrinks to 9 and then 8.1,
        // so the speed follows the frame rate. Needs UnlockedLevel between 1 and Levels.Length to
        // index a valid level.
        navi_Bars.transform.localPosition = Vector3.Lerp(navi_Bars.transform.localPosition, Levels[(PlayerPrefs.GetInt("UnlockedLevel")) - 1].transform.localPosition, 0.1f);



		myRay=Camera.main.ScreenPointToRay(Input.mousePosition);



		if(Physics.Raycast(myRay,out hit)){
			// Clicks act on mouse release, and both handlers receive the same hit.
			if(Input.GetMouseButtonUp (0)){
				buttonUpFunction (hit);
				buttonUpExtraFunction (hit);
			}
			setButtons();
		}


		// Escape starts the same Vehicle Selection load as the back button.
		if (Input.GetKey (KeyCode.Escape)) {
			loading.SetActive(true);
			loading.transform.animation.Play();
			loading.transform.GetChild(0).animation.Play();
				StartCoroutine ("waitandplay1");
				
		}

	}

	//coroutine to wait for loading level after a level button is pressed
	IEnumerator waitandload(){
		yield return new WaitForSeconds (1);
		// Unlocked level clicks wait one second, e.g. a levelNum of 4 loads scene Level4.
		Application.LoadLevel("Level"+levelNum);
	}

	//Function for the 2nd option's  Back button and dialog OK button"*check buttonUpFunction* "
	void buttonUpExtraFunction(RaycastHit mhit){
		
		if(mhit.collider.gameObject==backButton.gameObject)
		{
		
			loading.gameObject.SetActive (true);
			loading.animation.Play ();
			loading.transform.GetChild (0).animation.Play ();
				StartCoroutine ("waitandplay1");
				


		}
        if (mhit.collider.gameObject == lockDialogOkButton.gameObject)
        {
            lockDialog.SetActive(false);
        }
     
	}

    //Handles the level buttons, navigation buttons and the lock dialog
	void buttonUpFunction(RaycastHit mhit){

        for (int i = 0; i < Levels.Length; i++)
        {
            if (mhit.collider.gameObject == Levels[i].gameObject)
            {
                setLevelDefault();
                levelNum = i + 1;
                Debug.Log("Level Number " + levelNum + " is Clicked ");
                PlayerPrefs.SetInt("Level", levelNum);
               
                // Whether a level opens depends on UnlockedLevel alone; the clear counts below
                // only choose the message. The loading object is shown here without playing its
                // animations.
                if (unlockLevelNum >= levelNum)
                {
                   
                    loading.SetActive(true);
                    StartCoroutine("waitandload");
                }
                
                else
                {
                  lockDialog.SetActive(true);
                  lockDialog.transform.animation.Play();

                  // Each locked level from 2 to 6 has its own count key and threshold, and lights
                  // the RaceLeftText child at index levelNum - 2. Levels above 6 open the dialog
                  // with whatever text it already holds.
                  if (levelNum==2)
                  {
                      
                      if(PlayerPrefs.GetInt("TRWCount")<level_1_races_count)
                    {
                        RaceLeftText.text ="Clear "+ (level_1_races_count - PlayerPrefs.GetInt("TRWCount")).ToString()+" more times to unlock this level ...";
                        // All sprite children are hidden first, so only the one for this level
                        // shows.
                        for (int k = 0; k < RaceLeftText.transform.childCount; k++)
                        {
                            RaceLeftText.gameObject.transform.GetChild(k).GetComponent<SpriteRenderer>().enabled = false;
                        }
                        RaceLeftText.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = true;
                        RaceLeftText.gameObject.transform.GetChild(0).animation.Play();
                    }
                    else
                    {
                        // Once the count reaches the threshold the message is blanked, but the
                        // dialog still opens because UnlockedLevel has not reached this level.
                        RaceLeftText.text =string.Empty;
                    }


                   
                   
                  }
                  else if(levelNum==3)
                  {
                        if (PlayerPrefs.GetInt("TRWCount2") < level_2_races_count)
                    {
                        RaceLeftText.text = "Clear " + (level_2_races_count - PlayerPrefs.GetInt("TRWCount2")).ToString()+ " more times to unlock this level ...";
                        for (int k = 0; k < RaceLeftText.transform.childCount; k++)
                        {
                            RaceLeftText.gameObject.transform.GetChild(k).GetComponent<SpriteRenderer>().enabled = false;
                        }
                        RaceLeftText.gameObject.transform.GetChild(1).GetComponent<SpriteRenderer>().enabled = true;
                        RaceLeftText.gameObject.transform.GetChild(1).animation.Play();
                    }
                     else
                    {
                        RaceLeftText.text =string.Empty;
                    }

                  }
                    else if(levelNum==4)
                  {
                        if (PlayerPrefs.GetInt("TRWCount3") < level_3_races_count)
                    {
                        RaceLeftText.text = "Clear " + (level_3_races_count - PlayerPrefs.GetInt("TRWCount3")).ToString() + " more times to unlock this level ...";
                        for (int k = 0; k < RaceLeftText.transform.childCount; k++)
                        {
                            RaceLeftText.gameObject.transform.GetChild(k).GetComponent<SpriteRenderer>().enabled = false;
                        }
                        RaceLeftText.gameObject.transform.GetChild(2).GetComponent<SpriteRenderer>().enabled = true;
                        RaceLeftText.gameObject.transform.GetChild(2).animation.Play();
                    }
                     else
                    {
                        RaceLeftText.text =string.Empty;
                    }

                  }

                    else if (levelNum == 5)
                    {
                        if (PlayerPrefs.GetInt("TRWCount4") < level_4_races_count)
                        {
                            RaceLeftText.text = "Clear " + (level_4_races_count - PlayerPrefs.GetInt("TRWCount4")).ToString() + " more times to unlock this level ...";
                            for (int k = 0; k < RaceLeftText.transform.childCount; k++)
                            {
                                RaceLeftText.gameObject.transform.GetChild(k).GetComponent<SpriteRenderer>().enabled = false;
                            }
                            RaceLeftText.gameObject.transform.GetChild(3).GetComponent<SpriteRenderer>().enabled = true;
                            RaceLeftText.gameObject.transform.GetChild(3).animation.Play();
                        }
                        else
                        {
                            RaceLeftText.text = string.Empty;
                        }
                    }

                    else if (levelNum == 6)
                    {
                        if (PlayerPrefs.GetInt("TRWCount5") < level_5_races_count)
                        {
                            RaceLeftText.text = "Clear " + (level_5_races_count - PlayerPrefs.GetInt("TRWCount5")).ToString() + " more times to unlock this level ...";
                            for (int k = 0; k < RaceLeftText.transform.childCount; k++)
                            {
                                RaceLeftText.gameObject.transform.GetChild(k).GetComponent<SpriteRenderer>().enabled = false;
                            }
                            RaceLeftText.gameObject.transform.GetChild(4).GetComponent<SpriteRenderer>().enabled = true;
                            RaceLeftText.gameObject.transform.GetChild(4).animation.Play();
                        }
                        else
                        {
                            RaceLeftText.text = string.Empty;
                        }
                    }
                }
            }
        }

       
		if(mhit.collider.gameObject==leftButton.gameObject)
		{

            pageNo = 1;

		}
        if (mhit.collider.gameObject == rightButton.gameObject)
        {

            pageNo = 2;
		
		}

        // Needs RaceLeftText to have five children with SpriteRenderers, one per locked level
        // message; hiding them and clearing the text resets the dialog for the next locked click.
        if (mhit.collider.gameObject == lockDialogOkButton.gameObject)
        {

            RaceLeftText.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = false;
            RaceLeftText.gameObject.transform.GetChild(1).GetComponent<SpriteRenderer>().enabled = false;
            RaceLeftText.gameObject.transform.GetChild(2).GetComponent<SpriteRenderer>().enabled = false;
            RaceLeftText.gameObject.transform.GetChild(3).GetComponent<SpriteRenderer>().enabled = false;
            RaceLeftText.gameObject.transform.GetChild(4).GetComponent<SpriteRenderer>().enabled = false;
            lockDialog.gameObject.SetActive(false);
            RaceLeftText.text = string.Empty;

        }

		if(mhit.collider.gameObject==backButton.gameObject)
		{
		
			loading.gameObject.SetActive (true);
			loading.animation.Play ();
			loading.transform.GetChild (0).animation.Play ();
				StartCoroutine ("waitandplay1");

		}   

		if(mhit.collider.gameObject==nextButton.gameObject)
		{
			// Next uses the last clicked levelNum, which stays 1 until a level is clicked, and
			// opens the lock dialog without a count message when that level is locked.
			if(unlockLevelNum>=levelNum)
			{
				
				loading.SetActive(true);
				loading.transform.animation.Play();
				StartCoroutine("waitandplay");
			}
			else
			{
				lockDialog.SetActive(true);
				lockDialog.transform.animation.Play();

               
			}
		}


	
	
	
    }
	void unlockLevels(int num){
		
	}
    
	//To set the current level to default
    void setLevelDefault() {
		
			PlayerPrefs.SetInt("Level", 1);

	}


	/// <summary>
	/// Loads after half a second, sooner than the one-second waitandload used by level clicks.
	/// </summary>
	IEnumerator waitandplay(){
		yield return new WaitForSeconds(0.5f);
        Application.LoadLevel("Level" + levelNum);
	}
	
	
	//Wait and Play for second option's back button
	IEnumerator waitandplay1(){
		yield return new WaitForSeconds(0.5f);
      Application.LoadLevel("Vehicle Selection");
  	}


	public void setButtons (){

	}



}
