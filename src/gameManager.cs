using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//this script monitor all status during the gameplay and look for fail and win conditions
//we also have a simple clock to show gameplay time
//the information comes from this script for other scripts use
public class gameManager : MonoBehaviour {

	//these lists contain the base which has been captured by the time
	public static List<GameObject> totalEnemyBase = new List<GameObject>();
	public static List<GameObject> totalOutlanderBase = new List<GameObject>();
	public static List<GameObject> totalPlayerBase = new List<GameObject>();
	
	//these lists contain the troops which are running inside the stage by all side
	public static List<GameObject> enemyTroopsInMove = new List<GameObject>();
	public static List<GameObject> outlanderTroopsInMove = new List<GameObject>();
	public static List<GameObject> playerTroopsInMove = new List<GameObject>();
	
	//list to keep track of in game bases
	private GameObject[] basesInTheScene;
	
	//flag to monitor game status once a while
	private bool canMonitor;
	//the period form checking game status
	public float checkPeriod = 1f;
	
	//these static public var use anywhere in other scripts
	public static bool GameIsFinished;
	public static float gameFinishTime;
	public static string winOrLose;
	
	//supplementry variable 
	public static bool enemyLost;
	public static bool outlanderLost;
	public static bool isCampaign;
	
	//game session statisticas
	public static int unitLost;
	public static int unitDestroyed;
	public static int baseCaptured;
	public static int baseLost;
	public static int bonusUsed;
	public static int successfullRetreat;
	
	
	//game clock
	float _restSeconds; //float of real seconds since the level was loaded.
	float roundedRestSeconds; //round those seconds off.
	float displaySeconds; //calculate the rounded seconds displayed on a minute.
	float displayMinutes; //calculate the rounded minutes.
	string finalTimeOut; //sting read out.
	public GameObject GUIClockText; //the GUI text object for a clock
	
	//track the gameplay time
	private float totalGameTimePassed;
	private float lastSaveTime;
	
	//this variable need to be reset ecah time game restarts
	private bool save = true;
	
	/// <summary>
	/// static fields outlive a scene reload, so every status, statistic and list is reset here; the
	/// bases are found once, and bases created later are never checked
	/// </summary>
	void Awake () {
		GameIsFinished = false;
		canMonitor = true;
		winOrLose = "LOSE"; //default result for this game
		enemyLost = false;
		outlanderLost = false;
		isCampaign = true;
		
		//initial value for game status in case of resatrting and replaying game
		gameFinishTime = 0f;
		unitLost = 0;
		unitDestroyed = 0;
		baseCaptured = 0;
		baseLost = 0;
		bonusUsed = 0;
		successfullRetreat = 0;
		
		//to prevent list overload clear the lists again
		totalEnemyBase.Clear();
		totalOutlanderBase.Clear();
		totalPlayerBase.Clear();
		enemyTroopsInMove.Clear();
		outlanderTroopsInMove.Clear();
		playerTroopsInMove.Clear();
		
		//find all the bases into stage and save them into list once
		basesInTheScene = GameObject.FindGameObjectsWithTag("Base");
	}
	
	// Update is called once per frame
	//we update this script values each frame for persisting positive game or playing
	void Update () {
		//try to update lists in any given regular time to check games status
		//there is a serach for win or fail so it must be once a while not any time cause it will be heavy process
		if(!GameIsFinished){
			// canMonitor limits the scan to once per checkPeriod seconds, and activateRecheck sets
			// it back
			if(canMonitor){
				canMonitor = false;
				StartCoroutine(activateRecheck());
				monitorGameStatus();
			}
		}
		
		//we run the game clock after updating the game
		runGameClock();
		
		//we also need to have track of gameplay time
		StartCoroutine(keepTimeTrack());
	}
	
	//this method monitors the game status
	void monitorGameStatus(){
		//first of all we need to update all lists we have in this script
		
		//prevernt overflow
		totalEnemyBase.Clear();
		totalOutlanderBase.Clear();
		totalPlayerBase.Clear();
		enemyTroopsInMove.Clear();
		outlanderTroopsInMove.Clear();
		playerTroopsInMove.Clear();
		
		//for wuicker access better to save globally
		for(int i=0;i<basesInTheScene.Length;i++){
			// neutral bases go into no list, so they count toward neither winning nor losing
			if(basesInTheScene[i].GetComponent<baseManager>().baseAlliance == baseManager.baseSide.captured)
				totalPlayerBase.Add(basesInTheScene[i]);
			else if(basesInTheScene[i].GetComponent<baseManager>().baseAlliance == baseManager.baseSide.enemy)
				totalEnemyBase.Add(basesInTheScene[i]);
			else if(basesInTheScene[i].GetComponent<baseManager>().baseAlliance == baseManager.baseSide.outlander)
				totalOutlanderBase.Add(basesInTheScene[i]);
		}
		
		
		
		//find any troop in gameObject
		GameObject[] troopsInStage = GameObject.FindGameObjectsWithTag("Troop");
		
		foreach(GameObject t in troopsInStage){
			if(t.GetComponent<troopMover>().troopAlliance == troopMover.troopSide.player){
				playerTroopsInMove.Add(t);
			}
			else if(t.GetComponent<troopMover>().troopAlliance == troopMover.troopSide.enemy){
				enemyTroopsInMove.Add(t);
			}
			else if(t.GetComponent<troopMover>().troopAlliance == troopMover.troopSide.outlander){
				outlanderTroopsInMove.Add(t);
			}
		}
			
		//there is not any enemy base so we have won the game right now
		//we also need to regester the time
		if(totalEnemyBase.Count < 1 && enemyTroopsInMove.Count < 1 && totalOutlanderBase.Count < 1 && outlanderTroopsInMove.Count < 1){
			GameIsFinished = true;
			gameFinishTime = Time.timeSinceLevelLoad;
			winOrLose = "WIN";
			//show win animation plane
			winPlane.isActiveToSlideIn = true;
		}
		
		//there is not any player's base so it's game-over
		else if(totalPlayerBase.Count < 1 && playerTroopsInMove.Count < 1){
			GameIsFinished = true;
			gameFinishTime = Time.timeSinceLevelLoad;
			winOrLose = "LOSE";
			//show lose animation plane
			winPlane.isActiveToSlideIn = true;
		}
			
		//there is not any enemy bases nor troops in the game but there is outlander
		else if(totalEnemyBase.Count < 1 && enemyTroopsInMove.Count < 1 ){
			// only one side has been beaten here, so the game continues; the flag stays set until
			// the next Awake
			enemyLost = true;
			return;
		}
		else if(totalOutlanderBase.Count < 1 && outlanderTroopsInMove.Count <1 ){
			outlanderLost = true;
			return;
		}
	}
	
	void OnGUI(){
	}
	
	//this method will run a game clock to keep track of elapsed in-game time 
	//also this clock stops after game is finished
	void runGameClock(){
		if(!GameIsFinished){
			_restSeconds = Time.timeSinceLevelLoad;
		}
		else{
			_restSeconds = gameFinishTime;
		}
		// seconds are rounded up, e.g. 59.2 s shows as 01 : 00; after the end the clock is held at
		// gameFinishTime
		roundedRestSeconds = Mathf.CeilToInt(_restSeconds); //round those seconds off.
		displaySeconds = roundedRestSeconds % 60; //calculate the rounded seconds displayed on a minute.
		displayMinutes = Mathf.Floor(roundedRestSeconds / 60); //calculate the rounded minutes.
		
		finalTimeOut = string.Format ("{0:00} : {1:00}", displayMinutes, displaySeconds); //sting read out.
		
		//update game clock with fetched time 
		GUIClockText.GetComponent<TextMesh>().text = finalTimeOut;
	}
	
	IEnumerator activateRecheck(){
		yield return new WaitForSeconds(checkPeriod);
		canMonitor = true;
	}
	
	//keep track of game play
	IEnumerator keepTimeTrack(){
		totalGameTimePassed = Time.timeSinceLevelLoad;
		
		//save ovre value to playerPrefs each 10 sec
		if(save){
			// this coroutine is started every frame, but only one call at a time passes this
			// point, and it adds the time since the last save to the stored total before waiting
			// 10 s
			save = false;
			//calulate the gameplay duration in the last game session and add it up to 
			PlayerPrefs.SetFloat("totalGameplayTime",
				(totalGameTimePassed - lastSaveTime + PlayerPrefs.GetFloat("totalGameplayTime")) );
			
			lastSaveTime = Time.timeSinceLevelLoad;
			// wait 10 sec to write new data
			yield return new WaitForSeconds(10);
			save = true;
		}
	}
	
	
}
