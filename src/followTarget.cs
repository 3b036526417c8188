using UnityEngine;

//this script makes a gameObject or TextMesh to be attached a certaing object with optional offset value specifying precise position of it
//in this project we use it together with populationCounter or counters that is childs of bases,soldiers etc.

public class followTarget : MonoBehaviour {
	
	//the target GameObject where this GO should be tagged onto
	public GameObject targetToFollow;
	//this vector specifies the correction value of object placement
	public Vector3 offset = new Vector3(0,0,0);

	//no special thing to be handled in initiation phase
	
	// Update is called once per frame
	//update position of this object
	//we also used child GameObjecs that are already at right position and they only need to stay in there relative to parent GO 
	void Update () {
		//we just need to set the object position to target position and then double check for offset value which
		//we need to crrect the position of this object in terms of X,Y ,Z
		transform.position = targetToFollow.transform.position + offset; 
	}
}
