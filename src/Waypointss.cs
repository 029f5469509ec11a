/*
 * Follows a two-level path where each child of the target holds lane children, and pathway selects
 * the lane. Movement works like the single-path follower: a forward raycast stops it behind
 * anything tagged "Collider", and otherwise it steers at plusPos while unpaused. Trigger names are
 * stored in tempname, so each waypoint counts once per lap and lapcoverd rises on the first new
 * waypoint of a lap. distanceTravelCar turns the waypoint index and lap count into a
 * remaining-distance figure and reads totalDistance and finishing order from touchrace components.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class Waypointss : MonoBehaviour {
	
	public int pathway;
	int pathCounter;
	public int waypoint;
	Transform target;
	
	public Transform next0;
	public Transform next;
	public Transform next1;
	
	public float brake;
	public float speed=2;
	public Quaternion rotation;
	float inc=0.3f;
	public float distanceTravel=1000000;
	public int lapcoverd=-1;
	public Transform temp;
	public Vector3 plusPos;
	
	public GameObject[] signals;
	public Transform[] uiSprites;
	public GameObject[] platformObjects;
	public Transform gamecontroller;
	GameObject score;
	
	public Transform[] controls;
	RaycastHit hit;
	public Vector3 fwd;
	
	public List<string> tempname=new List<string>();
	
	void Awake(){
		target=next0;
		// Awake sets target first, so this lookup has a path to read.
		plusPos=target.GetChild (waypoint).GetChild (pathway).transform.position;
		PlayerPrefs.SetFloat("speed",0);
	}
	void Start () {
		PlayerPrefs.SetString("GameOver","0000");
		PlayerPrefs.SetInt("gameC",-1);
		PlayerPrefs.SetInt ("menCount",0);
		plusPos=target.GetChild (waypoint).GetChild (pathway).transform.position;
	}
	void LateUpdate(){
		// The body is skipped only for an object that is both tagged "car" and named
		// "Motorcycle1".
		if (transform.tag != "car" || transform.name!="Motorcycle1"){
		
		fwd = transform.TransformDirection(transform.forward);
		temp = target.GetChild (waypoint).GetChild (pathway).transform;
		plusPos=temp.position;
		if (Physics.Raycast (transform.position+(Vector3.up*inc), transform.forward, out hit, 500)){ 
			if (hit.collider.tag=="Collider"){
				Debug.Log(hit.collider.gameObject.name);
				move(false);
			}else if (PlayerPrefs.GetInt("pausemenu")==0){
				move(true);
			}else{
			}
		}else if (PlayerPrefs.GetInt("pausemenu")==0){
			move (true);
		}else{
		}
	}
	}
	void OnCollisionEnter(Collision col){
	}
	void OnTriggerExit(Collider col){
		if (transform.tag != "car" && transform.tag != "bike"){
		if (col.collider.tag=="indi"){
		}
		if (col.collider.tag=="sign"){
		}
		}
	}
	void OnTriggerEnter(Collider col){
		// Clearing tempname here makes the next new waypoint bump lapcoverd. Starting from -1, the
		// first waypoint gives 0, and the first waypoint after a wrap gives 1.
		if (col.collider.gameObject == target.GetChild(target.childCount-1).gameObject){
			waypoint = 0;
			tempname.Clear();
		}else if (col.collider.tag!="indi" && col.collider.tag!="sign" ){
			if(!tempname.Any()){
				lapcoverd = lapcoverd +1;
			}
			// Re-entering a trigger whose name is already recorded does not advance waypoint.
			if (tempname.Contains(col.collider.name)){
			}else{
				waypoint++;
				tempname.Add(col.collider.name);
			}
		}

	}
	void move (bool move){
		// Objects tagged "car" or "bike" are never moved by this method.
		if (transform.tag != "car" && transform.tag != "bike"){
	
		if (move){
			rotation = Quaternion.LookRotation(plusPos - transform.position);
			transform.rotation=Quaternion.Slerp(transform.rotation,rotation,Time.deltaTime*2);
			transform.Translate(0, 0, speed * Time.deltaTime);
		}else{
			brake =this.GetComponent<Rigidbody>().mass*4;
		}
		}
	}
	
	public float distanceTravelCar (){
		// At waypoint 0 the previous value is returned, which is 1000000 before the first
		// computation.
		if (waypoint!=0){
		distanceTravel = 0;
		// With waypoint 3 and five children, a=3 adds the distance from the car to child 3, and
		// a=4 adds the distance from the path root to child 0.
		for (int a=waypoint; a<target.childCount; a++){
			if (a==target.childCount-1){
				distanceTravel = distanceTravel + Vector3.Distance (target.position, target.GetChild (0).position);
			}else if (a==waypoint){
				distanceTravel= distanceTravel+Vector3.Distance(transform.position,target.GetChild(a).position);
			}else{
				distanceTravel = distanceTravel + Vector3.Distance(target.GetChild(a).position, target.GetChild(a+1).position);
			}
		}
		
		float totalDis=gamecontroller.GetComponent<touchrace>().totalDistance;
		// Adds half of totalDistance while on lap -1 or 0.
		if (lapcoverd==0 || lapcoverd==-1){
			distanceTravel=distanceTravel+totalDis/2;
		}
		
		// On lap 2, a name found in pos[0] to pos[4] is replaced by -10 through -2, so earlier
		// finishers get lower values.
		if (lapcoverd==2 && GameObject.Find("Gear").GetComponent<touchrace>().pos[0]==transform.name){
		distanceTravel=-10f;
		}else if (lapcoverd==2 && GameObject.Find("Gear").GetComponent<touchrace>().pos[1]==transform.name){
		distanceTravel=-8f;
		}else if (lapcoverd==2 && GameObject.Find("Gear").GetComponent<touchrace>().pos[2]==transform.name){
			distanceTravel=-6f;
		}else if (lapcoverd==2 && GameObject.Find("Gear").GetComponent<touchrace>().pos[3]==transform.name){
		distanceTravel=-4f;
		}else if (lapcoverd==2 && GameObject.Find("Gear").GetComponent<touchrace>().pos[4]==transform.name){
		distanceTravel=-2f;
		}
		}
		return distanceTravel;
	}

}
