/*
 * Runs the enemy side's AI. Every checkPeriod seconds, Update rebuilds the static per-alliance
 * base lists, may send a backup air wave, and then picks one enemy base to act from. That base
 * attacks or reinforces one of its neighbours, using a troop sized from the two populations. The
 * node IDs in baseManager.nodesInReach are mapped back to base objects, so neighbours only resolve
 * if their nodeID is in totalBasesInTheScene. The scan stops for good once gameManager.enemyLost
 * is set, and nothing runs while gameManager.GameIsFinished.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class enemyMastermind : MonoBehaviour
{
	//********************************_DECLARATION_****************************************/
	public static GameObject[] totalBasesInTheScene;
	/// <summary>
	/// These four static lists are shared by every instance and rebuilt from scratch by each
	/// getGameStatus call; the static lists group bases by alliance, and the player's bases are
	/// those whose alliance is captured.
	/// </summary>
	public static List<GameObject> totalNeutralBase = new List<GameObject>();
	public static List<GameObject> totalPlayerBase = new List<GameObject>();
	public static List<GameObject> totalEnemyBase = new List<GameObject>();
	public static List<GameObject> totalOutlanderBase = new List<GameObject>();
	public GameObject troops;
	public GameObject waveCircle;
	public GameObject sirenPlane;
	public float checkPeriod = 5f;
	private bool canCheckGameStatus;
	/// <summary>
	/// Probability per check that the acting base is a random enemy base instead of the most
	/// populated one.
	/// </summary>
	[Range(0.1f, 0.5f)]
	public float chanceForWildSelection = 0.1f;
	[Range(30f, 90f)]
	public int newWaveStartSleep = 60;
	public bool useNewWave;
	private bool waveSendCooldown = true;
	public int waveSendCooldownDelay = 20;
	/// <summary>
	/// Parallel to wavesSendFlag: wave i uses wavesPower[i], so wavesPower needs at least as many
	/// entries as wavesSendFlag.
	/// </summary>
	public int[] wavesPower;
	public bool[] wavesSendFlag;
	public int numberOfWaves = 1;
	private int totalUnitInAllBases;
	private GameObject choosedBaseForAction;
	private int[] choosedBaseForActionsNeighboursNodeID;
	private List<GameObject> choosedBaseForActionsNeighbours = new List<GameObject>();
	private List<int> choosedBaseForActionsNeighboursPopulation = new List<int>();
	/// <summary>
	/// Each minimum holds the population in x and its index in the matching neighbour list in y, as
	/// returned by findMinInArray.
	/// </summary>
	private Vector2 minimumNeutralPopulation;
	private Vector2 minimumEnemyPopulation;
	private Vector2 minimumOutlanderPopulation;
	private Vector2 minimumPlayerPopulation;
	private GameObject destinationBaseToSalute;
	/// <summary>
	/// These per-alliance lists are parallel, so index k of a population or node ID list describes
	/// the k-th neighbour of that alliance.
	/// </summary>
	private List<GameObject> neutralNeighbours = new List<GameObject>();
	private List<int> neutralNeighboursNodeID = new List<int>();
	private List<int> neutralNeighboursPopulation = new List<int>();
	private List<GameObject> playerNeighbours = new List<GameObject>();
	private List<int> playerNeighboursNodeID = new List<int>();
	private List<int> playerNeighboursPopulation = new List<int>();
	private List<GameObject> enemyNeighbours = new List<GameObject>();
	private List<int> enemyNeighboursNodeID = new List<int>();
	private List<int> enemyNeighboursPopulation = new List<int>();
	private List<GameObject> outlanderNeighbours = new List<GameObject>();
	private List<int> outlanderNeighboursNodeID = new List<int>();
	private List<int> outlanderNeighboursPopulation = new List<int>();


	//********************************_FUNCTIONS_****************************************/
	void Awake(){
		// The game status is built immediately, so other scripts can read the static lists before
		// the first Update check.
		totalBasesInTheScene = GameObject.FindGameObjectsWithTag ("Base"); //Find all bases (self,player,outlander,neutral)
		getGameStatus();
	}


	/// <summary>
	/// After two seconds the first check is enabled; the static lists cleared here are refilled by
	/// the getGameStatus call at the start of that check.
	/// </summary>
	IEnumerator Start(){
		yield return new WaitForSeconds (2f);
		canCheckGameStatus = true;
		minimumNeutralPopulation = new Vector2 (0f,0f);
		minimumEnemyPopulation = new Vector2 (0f,0f);
		minimumOutlanderPopulation = new Vector2 (0f,0f);
		minimumPlayerPopulation = new Vector2 (0f,0f);

		totalNeutralBase.Clear ();
		totalEnemyBase.Clear ();
		totalOutlanderBase.Clear ();
		totalPlayerBase.Clear ();

		choosedBaseForActionsNeighbours.Clear ();
		choosedBaseForActionsNeighboursPopulation.Clear ();
	}


	void Update () {
		// Clearing the flag and starting the timer first makes the whole status, wave and move
		// pass run once per checkPeriod rather than every frame.
		if (!gameManager.GameIsFinished && canCheckGameStatus) { 
			canCheckGameStatus = false;
			StartCoroutine(activateRecheck()); //wait few secs before recheck status

			getGameStatus();
			sendWave();
			checkForPossibleMoves();
		}
	}


	void sendWave(){
		if(!useNewWave){
			return;
		}else{
			// waveSendCooldown stays false for waveSendCooldownDelay seconds after a wave, so at
			// most one wave leaves per cooldown.
			if(Time.timeSinceLevelLoad >= newWaveStartSleep && waveSendCooldown){
				// A wave is sent when the enemy is nearly gone. With 6 player bases, 6/2 = 3, so 3
				// enemy bases holding 20 units or fewer qualify. Otherwise one enemy base, or 15
				// units or fewer, is enough.
				if(totalEnemyBase.Count <= 1 || (totalEnemyBase.Count <= totalPlayerBase.Count/2 && totalUnitInAllBases <= 20) ||  totalUnitInAllBases <= 15){
					print("Send a Wave!");
					waveSendCooldown = false;
					StartCoroutine(activateWaveCooldown());
					// Only the first unsent wave is launched per call, and once every flag is true
					// no further waves are sent.
					for(int i=0; i<wavesSendFlag.Length; i++){
						if(!wavesSendFlag[i]){
							wavesSendFlag[i] = true;
							StartCoroutine(createWave(i));
							if (Application.loadedLevelName == "endless-01"){
								endlessManager.remainingWave--;
							}
							return;
						}
					}
				}else{
					print("No need to send backup Wave");
				}
			}
		}
	}


	IEnumerator activateWaveCooldown(){
		yield return new WaitForSeconds(waveSendCooldownDelay);
		waveSendCooldown = true;
	}


	IEnumerator createWave(int waveID){
		print ("created backup enemy plane ID: " + waveID);
		// The wave first spawns a siren effect and a marker circle on a target base, then spawns
		// the aircraft two seconds later.
		Instantiate (sirenPlane,new Vector3(0,1,0),Quaternion.Euler(new Vector3(0,0,0)));
		GameObject[] totalBases = GameObject.FindGameObjectsWithTag ("Base");
		// The target is drawn from all bases regardless of alliance, found fresh by tag rather
		// than from totalBasesInTheScene.
		GameObject selectedBaseToSendAid = totalBases [Random.Range(0,totalBases.Length)];
		GameObject dummyWaveCircle = Instantiate(waveCircle,selectedBaseToSendAid.transform.position,Quaternion.Euler(new Vector3(0,0,0))) as GameObject;
		dummyWaveCircle.name = "waveCircle";
		// The circle is nudged slightly down and back from the base centre and stretched to 1.3
		// times the base width and 0.6 times its depth.
		dummyWaveCircle.transform.position = selectedBaseToSendAid.transform.position - new Vector3(0,0.05f,0.35f);
		dummyWaveCircle.transform.localScale = new Vector3(selectedBaseToSendAid.transform.localScale.x * 1.3f, dummyWaveCircle.transform.localScale.y,selectedBaseToSendAid.transform.localScale.z * 0.6f);

		yield return new WaitForSeconds(2f);
		// The integer Random.Range gives x from -10 to 9; the troop starts at z = 8 and flies to
		// the target as an aerial unit with the wave's power.
		GameObject newbornTroop = Instantiate (troops,new Vector3(Random.Range(-10,10),0,8),Quaternion.Euler(new Vector3(0,0,0))) as GameObject;
		newbornTroop.GetComponent<troopMover>().destination = selectedBaseToSendAid.transform;
		newbornTroop.GetComponent<troopMover>().startPoint = this.transform;
		newbornTroop.GetComponent<troopMover>().troopAlliance = troopMover.troopSide.enemy;
		newbornTroop.GetComponent<troopMover>().troopPower = wavesPower [waveID];
		newbornTroop.name = "EnemyBackUpTroop_" + Random.Range (1, 10001);
		newbornTroop.GetComponent<troopMover>().speed = 1.2f;
		newbornTroop.GetComponent<troopMover>().troopAppliance = troopMover.troopType.aerial;
		// The circle is handed the troop as its target.
		dummyWaveCircle.GetComponent<waveCircleManager>().target = newbornTroop;
	}


	void checkForPossibleMoves(){
		//Choose highest population base.----update: chance for picking base randomly
		if(totalEnemyBase.Count < 1){return;}
		int maxPop = 0;
		GameObject foundBase = null;
		// Because the comparison is <=, a tie goes to the later base in totalEnemyBase.
		foreach (GameObject _base in totalEnemyBase) {
			if(maxPop <= _base.GetComponent<baseManager>().baseCurrentPopulation){
				maxPop = _base.GetComponent<baseManager>().baseCurrentPopulation;
				foundBase = _base;
			}
		}
		if(Random.value < chanceForWildSelection){
			choosedBaseForAction = totalEnemyBase[Random.Range(0,totalEnemyBase.Count)];
		}else{
			choosedBaseForAction = foundBase;
		}

		// This returns early when no base was found, which can happen if populations are below
		// zero.
		if(choosedBaseForAction == null){return;}
		choosedBaseForActionsNeighboursNodeID = choosedBaseForAction.GetComponent<baseManager>().nodesInReach; //list of neighbours
		choosedBaseForActionsNeighbours.Clear (); //list of neighbours with game object class
		choosedBaseForActionsNeighboursPopulation.Clear (); //list of neighbours populations

		neutralNeighbours.Clear ();
		neutralNeighboursNodeID.Clear ();
		neutralNeighboursPopulation.Clear ();
		playerNeighbours.Clear ();
		playerNeighboursNodeID.Clear ();
		playerNeighboursPopulation.Clear ();
		enemyNeighbours.Clear ();
		enemyNeighboursNodeID.Clear ();
		enemyNeighboursPopulation.Clear ();
		outlanderNeighbours.Clear ();
		outlanderNeighboursNodeID.Clear ();
		outlanderNeighboursPopulation.Clear ();

		destinationBaseToSalute = null;

		// findObjectFromNodeID returns null for an ID with no matching base, and such a null entry
		// would fail when its population is read below.
		foreach (int nodeID in choosedBaseForActionsNeighboursNodeID) {
			choosedBaseForActionsNeighbours.Add(findObjectFromNodeID(nodeID));
		}

		foreach (GameObject _neighbour in choosedBaseForActionsNeighbours) {
			choosedBaseForActionsNeighboursPopulation.Add(_neighbour.GetComponent<baseManager>().baseCurrentPopulation);
		}
		//find list of available neighbors for each alliance type and find the low populated base in each one and then make the damn decision!!
		foreach (GameObject _neighbour in choosedBaseForActionsNeighbours) {
				if(_neighbour.GetComponent<baseManager>().baseAlliance == baseManager.baseSide.neutral){
					neutralNeighbours.Add(_neighbour);
					neutralNeighboursPopulation.Add(_neighbour.GetComponent<baseManager>().baseCurrentPopulation);
					neutralNeighboursNodeID.Add(_neighbour.GetComponent<baseManager>().nodeID);
				}else if(_neighbour.GetComponent<baseManager>().baseAlliance == baseManager.baseSide.enemy){
					enemyNeighbours.Add(_neighbour);
					enemyNeighboursPopulation.Add(_neighbour.GetComponent<baseManager>().baseCurrentPopulation);
					enemyNeighboursNodeID.Add(_neighbour.GetComponent<baseManager>().nodeID);
				}else if(_neighbour.GetComponent<baseManager>().baseAlliance == baseManager.baseSide.outlander){
					outlanderNeighbours.Add(_neighbour);
					outlanderNeighboursPopulation.Add(_neighbour.GetComponent<baseManager>().baseCurrentPopulation);
					outlanderNeighboursNodeID.Add(_neighbour.GetComponent<baseManager>().nodeID);
				}else if(_neighbour.GetComponent<baseManager>().baseAlliance == baseManager.baseSide.captured){
					playerNeighbours.Add(_neighbour);
					playerNeighboursPopulation.Add(_neighbour.GetComponent<baseManager>().baseCurrentPopulation);
					playerNeighboursNodeID.Add(_neighbour.GetComponent<baseManager>().nodeID);
				}
		}

		// The min lookups run on every list, but a result is only used when its list is non-empty,
		// so the index -1 an empty list yields is never applied.
		minimumNeutralPopulation = findMinInArray (neutralNeighboursPopulation);
		minimumEnemyPopulation = findMinInArray (enemyNeighboursPopulation);
		minimumOutlanderPopulation = findMinInArray (outlanderNeighboursPopulation);
		minimumPlayerPopulation = findMinInArray (playerNeighboursPopulation);


		//*************************_MAKING THE DECISION HERE_******************************//
		float chanceForActingOffensive = Random.Range(0.0f,1.0f);
		// Neutral neighbours always take priority. Otherwise a single roll decides: 0.4 or above
		// (60%) targets the weakest player base, and below 0.4 targets the weakest outlander. If
		// the chosen side has no neighbour, the code falls through to reinforcing the most
		// populated enemy neighbour.
		if(neutralNeighbours.Count > 0){
			destinationBaseToSalute = neutralNeighbours[(int)minimumNeutralPopulation.y];
		}else if(playerNeighbours.Count > 0 && chanceForActingOffensive >= 0.4f){
			destinationBaseToSalute = playerNeighbours[(int)minimumPlayerPopulation.y];
		}else if(outlanderNeighbours.Count > 0 && chanceForActingOffensive < 0.4f){
			destinationBaseToSalute = outlanderNeighbours[(int)minimumOutlanderPopulation.y];
		}else if(enemyNeighbours.Count > 0){
			Vector2 maxEnemyBase = findMaxInArray (enemyNeighboursPopulation); 
			destinationBaseToSalute = enemyNeighbours[(int)maxEnemyBase.y];	
		}
		// destinationBaseToSalute is still null here when every neighbour is missing or none
		// matched a branch.
		if(destinationBaseToSalute == null){return;} //return if the base is without any neighbors!
		//*************************_CHOOSING_WHO_TO_ATTACK_******************************//
		int attackerPopulation = choosedBaseForAction.GetComponent<baseManager>().baseCurrentPopulation;
		int destinationBasePopulation = destinationBaseToSalute.GetComponent<baseManager>().baseCurrentPopulation;

		if(destinationBaseToSalute.GetComponent<baseManager>().baseAlliance == baseManager.baseSide.neutral || 
		   destinationBaseToSalute.GetComponent<baseManager>().baseAlliance == baseManager.baseSide.outlander || 
		   destinationBaseToSalute.GetComponent<baseManager>().baseAlliance == baseManager.baseSide.captured)
			{
			// The ratios use integer division. With 30 against 7, 30/7 = 4, so 12 to 20 units are
			// sent. With 10 against 4, the ratio is 2, so 6 or 7 are sent. With 5 against 4, the
			// ratio is 1, so 3 are sent.
			if(destinationBasePopulation != 0){//to void division error
				if(attackerPopulation/destinationBasePopulation >= 4){
					attackOrder((int)(attackerPopulation/Random.Range(1.5f,2.5f)));
				}else if(attackerPopulation/destinationBasePopulation >= 2 && 
				         attackerPopulation/destinationBasePopulation < 4){
					attackOrder((int)(attackerPopulation/Random.Range(1.3f,1.5f)));
				}else if (attackerPopulation/destinationBasePopulation >= 1 && 
				          attackerPopulation/destinationBasePopulation < 2){
					attackOrder((int)(attackerPopulation*0.75f));
				}else if(attackerPopulation/destinationBasePopulation < 1 ){
					if(Random.value < 0.3f){
						attackOrder((int)(attackerPopulation*0.9f));
						return;
					}else{
						print ("I WANT TO WAIT ANOTHER TURN, for a better oppertunity ;)");
						return; //return if the base is wasting precious troops to start an attack
					}
				}
			}else{ //destination base is empty
				// An empty target gets 75% of the attacker's population.
				attackOrder((int)(attackerPopulation*0.75f));
			}
		}else{//chase a base to kill
			// The destination is another enemy base, so 75% of the population moves there as
			// reinforcement.
			attackOrder((int)(attackerPopulation*0.75f));
			}
	}


	/// <summary>
	/// This uses the base and destination chosen by checkForPossibleMoves, so it must run after
	/// they are set.
	/// </summary>
	void attackOrder(int _attackPower){
		print ("Attack at ("+Time.time+") with ("+_attackPower+") Unit");
		// A power of 0, e.g. from truncating 75% of 1, spawns nothing and leaves the population
		// unchanged.
		if(_attackPower == 0){
			return;
		}
		GameObject newTroop = Instantiate (troops,choosedBaseForAction.transform.position,Quaternion.Euler(new Vector3(0,0,0))) as GameObject;
		newTroop.GetComponent<troopMover>().destination = destinationBaseToSalute.transform;
		newTroop.GetComponent<troopMover>().startPoint = choosedBaseForAction.transform;
		newTroop.GetComponent<troopMover>().troopAlliance = troopMover.troopSide.enemy;
		newTroop.GetComponent<troopMover>().troopPower = _attackPower;

		// Ground troops follow a path object between the two nodes at speed 1. Aerial troops get
		// no path and fly at speed 2.
		switch (choosedBaseForAction.GetComponent<baseManager>().baseAppliance){
		case baseManager.baseType.ground:
			newTroop.GetComponent<troopMover>().pathToFollow = getPath(destinationBaseToSalute,choosedBaseForAction);
			newTroop.name = "EnemyGroundTroop_" + Random.Range (1, 10001);
			newTroop.GetComponent<troopMover>().speed = 1f;
			newTroop.GetComponent<troopMover>().troopAppliance = troopMover.troopType.ground;
			break;
		case baseManager.baseType.aerial:
			newTroop.name = "EnemyAerialTroop_" + Random.Range (1, 10001);
			newTroop.GetComponent<troopMover>().speed = 2f;
			newTroop.GetComponent<troopMover>().troopAppliance = troopMover.troopType.aerial;
			break;
		default:
			break;
		}
		// The sent units leave the source base only after the troop exists, so the base and troop
		// together keep the total.
		choosedBaseForAction.GetComponent<baseManager>().baseCurrentPopulation -= _attackPower; //removing troopgroup
	}


	/// <summary>
	/// Searches the paths of choosedBaseForAction, which is the _start passed by attackOrder, for
	/// one running from start to end node. The last match wins, and null is returned when none
	/// exists.
	/// </summary>
	Transform getPath(GameObject _end, GameObject _start){
		int startID = _start.GetComponent<baseManager>().nodeID; //Get Start Name (ID)
		int endID = _end.GetComponent<baseManager>().nodeID; //Get End Name (ID)
		GameObject[] allPaths = choosedBaseForAction.GetComponent<baseManager>().pathsToNodesInReach; //get All Path Availabe by the Start WP
		Transform dir = null;		//Create a null direction signal
		for (int i = 0; i < allPaths.Length; i++) { //check every possible paths to find if there are any path from current node to the destination node or not
			if(allPaths[i].GetComponent<pathManager>().fromNodeID == startID && allPaths[i].GetComponent<pathManager>().toNodeID == endID){
				dir = allPaths[i].transform; //if the path is valid and exist, then we create a path and send the troop
			}
		}
		return dir;
	}


	/// <summary>
	/// Returns (smallest value, its index) as a Vector2. Strict &lt; keeps the first of equal
	/// minimums. An empty list yields (1000000, -1).
	/// </summary>
	Vector2 findMinInArray(List<int> _populationArray){
		int minimumIndex = -1;
		int minimumPopulation = 1000000;
		for (int i=0;i<_populationArray.Count; i++){
			if(_populationArray[i] < minimumPopulation){
				minimumPopulation = _populationArray[i];
				minimumIndex = i;
			}
		}
		return new Vector2(minimumPopulation,minimumIndex);
	}


	/// <summary>
	/// Returns (largest value, its index). The &gt;= means ties go to the last entry, and any list
	/// holding a non-negative value gets a valid index.
	/// </summary>
	Vector2 findMaxInArray(List<int> _populationArray){
		int maximumIndex = -1;
		int maximumPopulation = 0;
		for (int i=0;i<_populationArray.Count; i++){
			if(_populationArray[i] >= maximumPopulation){
				maximumPopulation = _populationArray[i];
				maximumIndex = i;
			}
		}
		return new Vector2(maximumPopulation,maximumIndex);
	}
	

	/// <summary>
	/// Scans every base and returns the last one with that nodeID, or null if none has it.
	/// </summary>
	GameObject findObjectFromNodeID(int _nodeID){
		GameObject foundBase = null;
		for (int b=0; b<totalBasesInTheScene.Length; b++){
			if(totalBasesInTheScene[b].GetComponent<baseManager>().nodeID == _nodeID){
				foundBase = totalBasesInTheScene[b];
			}
		}
		return foundBase;
	}


	/// <summary>
	/// Regroups the fixed base set by current alliance; bases with any other alliance value are
	/// left out of all four lists.
	/// </summary>
	void getGameStatus(){
		//find all base with their alliance level
		totalNeutralBase.Clear ();
		totalEnemyBase.Clear ();
		totalOutlanderBase.Clear ();
		totalPlayerBase.Clear ();
		totalUnitInAllBases = 0;

		for (int i=0; i<totalBasesInTheScene.Length; i++) {
			if(totalBasesInTheScene[i].GetComponent<baseManager>().baseAlliance == baseManager.baseSide.neutral){
				totalNeutralBase.Add(totalBasesInTheScene[i]);
			}else if(totalBasesInTheScene[i].GetComponent<baseManager>().baseAlliance == baseManager.baseSide.enemy){
				totalEnemyBase.Add(totalBasesInTheScene[i]);
			}else if(totalBasesInTheScene[i].GetComponent<baseManager>().baseAlliance == baseManager.baseSide.outlander){
				totalOutlanderBase.Add(totalBasesInTheScene[i]);
			}else if(totalBasesInTheScene[i].GetComponent<baseManager>().baseAlliance == baseManager.baseSide.captured){
				totalPlayerBase.Add(totalBasesInTheScene[i]);
			}
		}

		// The unit total is only computed when waves are enabled, matching sendWave, the only
		// shown reader.
		if(useNewWave){
			foreach (GameObject _base in totalEnemyBase) {
				totalUnitInAllBases += _base.GetComponent<baseManager>().baseCurrentPopulation;
			}
			
			GameObject[] totalMovingTrops = GameObject.FindGameObjectsWithTag("Troop");
			List<GameObject> movingEnemyTroops = new List<GameObject>();
			foreach (GameObject trop in totalMovingTrops) {
				if(trop.GetComponent<troopMover>().troopAlliance == troopMover.troopSide.enemy){
					movingEnemyTroops.Add(trop);
				}
			}
			// Enemy troops still travelling count toward the total, so units in flight do not look
			// like a weakened army and trigger a wave.
			if(movingEnemyTroops.Count > 0){ // calculate the amount of troops that are already on the way to be delivered!!
				foreach (GameObject trop in movingEnemyTroops) {
					totalUnitInAllBases += trop.GetComponent<troopMover>().troopPower;
				}
			}
		}
	}


	/// <summary>
	/// Dumps the AI's last decision; it reads choosedBaseForAction.name, so a base must already
	/// have been chosen.
	/// </summary>
	void fullDebug(){
		print("////*******************************************************////");
		print ("Enemy AI reporting for duty:");
		print( "Total Bases in the scene: " + totalBasesInTheScene.Length);
		print ( "Total Neutral Bases in the scene: " + totalNeutralBase.Count);
		print ("Total Player Bases in the scene: " + totalPlayerBase.Count);
		print ("Total Enemy Bases in the scene: " + totalEnemyBase.Count);
		print ("Total Outlander Bases in the scene: " + totalOutlanderBase.Count);
		print ("Selected base for action: " + choosedBaseForAction.name + " And it has " + choosedBaseForAction.GetComponent<baseManager>().baseCurrentPopulation + " troop in it");
		print ("Selected base's Neighbours Are: ");
		//for each base show name and population
		foreach (GameObject _base in choosedBaseForActionsNeighbours) {
			print (_base.name);
		}

		foreach (int _pop in choosedBaseForActionsNeighboursPopulation) { 
			print (_pop);
		}
		print ("Minimums Are: " + minimumNeutralPopulation + " - " + minimumEnemyPopulation + " - " + minimumPlayerPopulation);
		print ("AND THE POOR DESTINATION IS: " + destinationBaseToSalute);
		print ("////*******************************************************////");
	}


	IEnumerator activateRecheck(){
		yield return new WaitForSeconds(checkPeriod);
		// Once the enemy has lost, the flag stays false and Update never runs another check.
		if (!gameManager.enemyLost) 
			canCheckGameStatus = true;
	}
}
