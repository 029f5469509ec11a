/*
 * Moves this object along the children of the target path transform, one child at a time. Each
 * LateUpdate casts a ray forward. If the ray hits something tagged "Collider", the object stays
 * put. Otherwise, while the "pausemenu" pref is 0, it turns toward and drives at the current
 * child. OnTriggerEnter advances the waypoint index, or wraps it to 0 at the last child, and
 * writes the "rivalsteer" pref.
 */
using UnityEngine;

public class Waypoints : MonoBehaviour {
	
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
	public Transform temp;
	
	public GameObject[] signals;
	public Transform[] uiSprites;
	public GameObject[] platformObjects;
	GameObject score;
	
	public Transform[] controls;
	RaycastHit hit;
	public Vector3 fwd;

	void Awake(){
		// Must run before LateUpdate, which reads target on its first frame.
		target=next0;
		PlayerPrefs.SetFloat("speed",0);
	}
	void Start () {
		PlayerPrefs.SetString("GameOver","0000");
		PlayerPrefs.SetInt("gameC",-1);
		PlayerPrefs.SetInt ("menCount",0);
	}
	void LateUpdate(){
		fwd = transform.TransformDirection(transform.forward);
		// waypoint must be below target.childCount or GetChild throws.
		temp = target.GetChild (waypoint).transform;
		// The ray starts 0.3 units above the pivot and reaches 500 units.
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
	void OnCollisionEnter(Collision col){
	}
	void OnTriggerExit(Collider col){
		if (col.collider.tag=="indi"){
		}
		if (col.collider.tag=="sign"){
		}
	}
	void OnTriggerEnter(Collider col){
		// This last-child check comes before the increment, so the final trigger wraps waypoint to
		// 0 rather than past the end.
		if (col.collider.gameObject == target.GetChild(target.childCount-1).gameObject){
			pathCounter ++;
			waypoint = 0;
		}else if (col.collider.tag!="indi" && col.collider.tag!="sign" ){
			if (col.collider.tag =="right"){
				PlayerPrefs.SetFloat("rivalsteer",1);
			}else if (col.collider.tag =="left"){
				PlayerPrefs.SetFloat("rivalsteer",-1);
			}else if (col.collider.tag =="straight"){
				PlayerPrefs.SetFloat("rivalsteer",0);
			}
			waypoint ++;
		}
	}
	void move (bool move){
		if (move){
			rotation = Quaternion.LookRotation(temp.position - transform.position);
			// The turn fraction is deltaTime*2, about 0.033 per frame at 60 fps, so heading
			// changes gradually.
			transform.rotation=Quaternion.Slerp(transform.rotation,rotation,Time.deltaTime*2);
			transform.Translate(0, 0, speed * Time.deltaTime);
		}else{
			// With mass 1500 this gives 6000, and no translation happens this frame.
			brake =this.GetComponent<Rigidbody>().mass*4;
		}
	}
}
