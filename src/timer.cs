using UnityEngine;

public class timer : MonoBehaviour
{
   float goalTime;  //When time runs out
   float guiTime;  //Time remaining
   public float totalTime;  //The time you want to have
   float seconds = 90000;
   float minutes= 90000;
   string textTime;
   public TextMesh timetext;
      
	void Start () 
	{
          // Deadline is set here; IncreaseTime sets it again from the new totalTime.
          goalTime = Time.time + totalTime;
	}
	void Update () 
	{
    	//To print remaining time

           guiTime = Mathf.Max(0, goalTime - Time.time);
    minutes = guiTime / 60;
   seconds = guiTime% 60;
      // E.g. 125.7 s left shows "2:5"; seconds are not zero-padded.
      timetext.text = (Mathf.Floor (minutes)).ToString () + ":" + (Mathf.Floor (seconds)).ToString ();
        PlayerPrefs.SetString("time",timetext.text + "sec");
        

    }
    public void IncreaseTime(){

        totalTime = 50;
        goalTime = Time.time + totalTime;
    }
}
