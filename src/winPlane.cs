using UnityEngine;

//the plane that slides in with the result once the game is over
public class winPlane : MonoBehaviour {
	
	//gameManager sets this when the game is won or lost
	public static bool isActiveToSlideIn;
	
	//where the plane stands once it has slid in
	public Vector3 onScreenPosition;
	
	void Awake () {
		//a new level starts without the plane
		isActiveToSlideIn = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(isActiveToSlideIn){
			transform.position = Vector3.MoveTowards(transform.position, onScreenPosition, 10f * Time.deltaTime);
			GetComponent<TextMesh>().text = gameManager.winOrLose;
		}
	}
}
