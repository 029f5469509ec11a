/*
 * Toggles the UICamera object's third child as a warning, based on a forward raycast. From eight
 * seconds after Start, each LateUpdate casts 100 units ahead. Hitting a name in
 * Waypointss.tempname, or hitting nothing, schedules Wrong to show the warning in five seconds,
 * while any other hit cancels pending calls and hides it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class wrongWay : MonoBehaviour 
{	
	
	private IEnumerator Wait()
	{
		yield return new WaitForSeconds(8f);
		checking=true;
	}
	
	 Transform currentWayPoint;
	RaycastHit hit;
	Transform uiCamera;
	bool checking;
	List<string> passedWaypointNames = new List<string>();

	
	void Start()
	{
		uiCamera = GameObject.Find("UICamera").transform;	
		StartCoroutine(Wait());
	}
	
	void LateUpdate () 
	
	{ 
		passedWaypointNames = GetComponent<Waypointss>().tempname;
		
		if (checking){
			
			 currentWayPoint = transform.GetComponent<Waypointss>().temp;
		
			// 1 << 10 is a layer mask that selects only layer 10.
			if (Physics.Raycast (transform.position,transform.forward, out hit,100f, 1 << 10)){
			
				
			if (passedWaypointNames.Contains (hit.transform.name) ){
				
				Invoke("Wrong",5);
			}
				
			else
				
				{
				
					CancelInvoke("Wrong");
					 UnWrong();
				}
				
			
			}
		
			else {
				
		
				Invoke("Wrong",5);
				 
          


    }
}


}	
	void Wrong(){
		
		uiCamera.GetChild(2).gameObject.SetActive(true);
		
	}
	void UnWrong(){
		
		uiCamera.GetChild(2).gameObject.SetActive(false);
		
	}


}
