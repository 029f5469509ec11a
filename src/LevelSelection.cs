/*
 * Runs a level picker where clicking a level loads its scene if it is unlocked, or otherwise opens
 * a lock dialog. Start makes sure UnlockedLevel is at least 1 and plays the animation on each
 * unlocked level object. It also shows the saved total earning and resets racer, pageNo and
 * levelNum. Update raycasts from the main camera under the pointer and passes hits to the two
 * button handlers. The back button and Escape both load Vehicle Selection after half a second. The
 * chosen number is kept in levelNum and written to the Level key for later scenes.
 */
using UnityEngine;
using System.Collections;

public class LevelSelection : MonoBehaviour {
    public int levelNum = 1;

    public GameObject leftButton;
    public GameObject rightButton;
    public GameObject page1;
    public GameObject page2;
    public GameObject[] Levels;
    public TextMesh RaceLeftText;
    public GameObject backButton;
    public GameObject nextButton;
    public GameObject loading;
    public TextMesh earning;
    public int pageNo;
    RaycastHit hit;
    Ray myRay;

    public GameObject lockDialog;
    private int unlockLevelNum;
    public GameObject lockDialogOkButton;
    int level_1_races_count = 5;
    int level_2_races_count = 8;
    int level_3_races_count = 10;

    // Use this for initialization
    void Start()
    {
        // PlayerPrefs.GetInt gives 0 for a missing key, so on a first run 1 is stored and level 1
        // counts as unlocked.
        if (PlayerPrefs.GetInt("UnlockedLevel") == 0)
        {
            PlayerPrefs.SetInt("UnlockedLevel", 1);
            unlockLevelNum = PlayerPrefs.GetInt("UnlockedLevel");
        }
        else
        {
            unlockLevelNum = PlayerPrefs.GetInt("UnlockedLevel");
        }


        // Levels needs at least UnlockedLevel entries; with UnlockedLevel 3, elements 0 to 2 play
        // their animation.
        for (int i = 0; i < (PlayerPrefs.GetInt("UnlockedLevel")); i++)
        {
            
                Levels[i].transform.animation.Play();

            
        }


        earning.text = "$ " + PlayerPrefs.GetInt("TotalEarning").ToString();
        PlayerPrefs.SetInt("racer", 0);
        pageNo = 1;
        levelNum = 1;

        unlockLevels(unlockLevelNum);



    }


    // Update is called once per frame
    void Update()
    {


        myRay = Camera.main.ScreenPointToRay(Input.mousePosition);
        if (Physics.Raycast(myRay, out hit))
        {
            // A press goes to both handlers and a release goes to the extra handler again, so back
            // and the dialog OK respond on both press and release.
            if (Input.GetMouseButtonDown(0))
            {
                buttonUpFunction(hit);
                buttonUpExtraFunction(hit);
            }

            if (Input.GetMouseButtonUp(0))
            {
                buttonUpExtraFunction(hit);
            }
            setButtons();
        }


        // Escape starts the same Vehicle Selection load as the back button.
        if (Input.GetKey(KeyCode.Escape))
        {
            loading.SetActive(true);

            loading.transform.animation.Play();

            loading.transform.GetChild(0).animation.Play();
            StartCoroutine("waitandplay1");

        }

    }
    IEnumerator waitandload()
    {
        yield return new WaitForSeconds(1);
        // Scene names are Level followed by the number, e.g. a levelNum of 3 loads Level3 after
        // one second.
        Application.LoadLevel("Level" + levelNum);
    }
   
    void buttonUpExtraFunction(RaycastHit mhit)
    {
        
        
        if (mhit.collider.gameObject == lockDialogOkButton.gameObject)
        {
            lockDialog.SetActive(false);
        }
        if(mhit.collider.gameObject==backButton.gameObject)
		{
		
			loading.gameObject.SetActive (true);
			loading.animation.Play ();
			loading.transform.GetChild (0).animation.Play ();
			StartCoroutine ("waitandplay1");

		} 
    }

    void buttonUpFunction(RaycastHit mhit)
    {

        for (int i = 0; i < Levels.Length; i++)
        {
            // Array index i maps to level i + 1; setLevelDefault first writes 1, then the clicked
            // number replaces it, so Level ends up holding levelNum.
            if (mhit.collider.gameObject == Levels[i].gameObject)
            {
                setLevelDefault();
                levelNum = i + 1;
                Debug.Log("Level Number " + levelNum + " is Clicked ");
                PlayerPrefs.SetInt("Level", levelNum);
                // A level opens when its number is within UnlockedLevel, e.g. with 2 unlocked,
                // levels 1 and 2 load while level 3 shows the lock dialog.
                if (unlockLevelNum >= levelNum)
                {
                    loading.SetActive(true);

                    loading.transform.animation.Play();

                    loading.transform.GetChild(0).animation.Play();
                    StartCoroutine("waitandload");
                }
                else
                {
                    lockDialog.SetActive(true);
                    lockDialog.transform.animation.Play();
                    lockDialog.transform.GetChild(0).animation.Play();
                    lockDialog.transform.GetChild(1).animation.Play();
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

        if (mhit.collider.gameObject == lockDialogOkButton.gameObject)
        {

            // Expects RaceLeftText to have at least three children carrying SpriteRenderers; their
            // sprites are hidden and the text is cleared along with the dialog.
            RaceLeftText.gameObject.transform.GetChild(0).GetComponent<SpriteRenderer>().enabled = false;
            RaceLeftText.gameObject.transform.GetChild(1).GetComponent<SpriteRenderer>().enabled = false;
            RaceLeftText.gameObject.transform.GetChild(2).GetComponent<SpriteRenderer>().enabled = false;
            lockDialog.gameObject.SetActive(false);
            RaceLeftText.text = string.Empty;

        }

		if(mhit.collider.gameObject==nextButton.gameObject)
		{
			
			
			
	        // Uses the last clicked levelNum; if no level was clicked it is still 1 from Start, so
	        // Next loads Level1.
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
				lockDialog.transform.GetChild(0).animation.Play();
				lockDialog.transform.GetChild(1).animation.Play();
			}
		}
	
	
	
    }
	void unlockLevels(int num){
		
	}
	void setLevelDefault() {
		PlayerPrefs.SetInt("Level", 1);

	}


	IEnumerator waitandplay(){
		yield return new WaitForSeconds(0.5f);
        Application.LoadLevel("Level" + levelNum);
	}
	
	
	
	IEnumerator waitandplay1(){
		yield return new WaitForSeconds(0.5f);
        Application.LoadLevel("Vehicle Selection");
	}

	public void setButtons (){

	}



}
