using UnityEngine;

//this script moves a troop to its destination base and there reinforces it or attacks it
public class troopMover : MonoBehaviour {
	
	public enum troopSide {player,enemy,outlander};
	public enum troopType {ground,aerial};
	
	//these values are set by whoever sends the troop
	public Transform destination;
	public Transform startPoint;
	public troopSide troopAlliance;
	public troopType troopAppliance;
	public int troopPower;
	public Transform pathToFollow;
	public float speed;
	
	//the floating text shown when a good retreat kills part of this troop
	public GameObject retreatText;
	
	//index of the next waypoint of the path
	int nextWaypoint;
	
	// Update is called once per frame
	void Update () {
		//ground troops walk through the waypoints of their path first, aerial troops fly straight to the destination
		bool onPath = troopAppliance == troopType.ground && pathToFollow != null && nextWaypoint < pathToFollow.childCount;
		Vector3 target = onPath ? pathToFollow.GetChild(nextWaypoint).position : destination.position;
		
		transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
		if(Vector3.Distance(transform.position, target) > 0f)
			return;
		
		if(onPath)
			nextWaypoint++;
		else
			reachDestination();
	}
	
	//the troop reinforces a base of its own side or attacks any other
	void reachDestination(){
		baseManager target = destination.GetComponent<baseManager>();
		//troop sides follow base sides after neutral: player is captured, then enemy and outlander
		baseManager.baseSide ownSide = (baseManager.baseSide)((int)troopAlliance + 1);
		
		if(target.baseAlliance == ownSide){
			target.baseCurrentPopulation += troopPower;
		}
		else{
			//a base emptied at once a moment ago kills half of the attackers
			if(target.goodRetreatBonus){
				int killed = troopPower/2;
				troopPower -= killed;
				gameManager.successfullRetreat++;
				GameObject text = Instantiate(retreatText, destination.position, Quaternion.Euler(new Vector3(0,0,0))) as GameObject;
				text.GetComponent<globalTextMeshManager>().textOutput = killed + " Killed in retreat";
			}
			
			target.baseCurrentPopulation -= troopPower;
			//the player gets to see the units left inside the attacked base
			if(troopAlliance == troopSide.player)
				target.showPopulationAfterAttack = true;
			
			//below zero the base is captured by the survivors
			if(target.baseCurrentPopulation < 0){
				target.baseAlliance = ownSide;
				target.baseCurrentPopulation = -target.baseCurrentPopulation;
				target.manageBaseMaterial();
			}
		}
		
		Destroy(gameObject);
	}
}
