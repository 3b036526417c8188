using UnityEngine;

//the circle that marks the base a backup wave flies to
public class waveCircleManager : MonoBehaviour {
	
	//the wave's troop, set by enemyMastermind once it takes off
	public GameObject target;
	
	bool troopInFlight;
	
	// Update is called once per frame
	void Update () {
		//the circle goes once its troop has landed
		if(target != null)
			troopInFlight = true;
		else if(troopInFlight)
			Destroy(gameObject);
	}
}
