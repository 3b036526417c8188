using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// one component per base; Awake sets its name, material and starting population from alliance and
/// type, and Update runs only the steps that alliance uses
/// </summary>
public class baseManager : MonoBehaviour {
	
	//here we create an enum to use into the structure and for easy comparing
	public enum baseType {ground,aerial};
	
	//the value of this variable will be set using Unity Editor 0=ground 1 = aerial
	public baseType baseAppliance;
	
	
	
	//side enum
	public enum baseSide {neutral,captured,enemy,outlander};
	
	/// <summary>
	/// gameManager sorts bases into its win and lose lists by this value, so changing it at runtime
	/// moves the base to another side
	/// </summary>
	public baseSide baseAlliance = baseSide.captured ; //default capturedAlliance
	
	//index of base for graph compatibility
	public int nodeID;
	//an array to keep track of nodes within reach
	public int[] nodesInReach;
	
	//this value defines how quick this base can generate troops
	public float baseProductionSpeed = 1f; //default is 1 member per tick 
	
	
	//this value defines what amount of troop can be hold at most by this base
	public int baseCapacity;
	
	//this is the default number of troops generated with this base
	public int baseStartingPopulation;
	
	//this is the currently available amount of troops managed by this base
	public int baseCurrentPopulation;
	
	//this value defines the base armor level from 1 to 3
	public int baseFortification = 1;
	
	//total number of selected troops to move
	public int totalSelectedUnit;
	
	//this defines whether this base is half selected of not
	public bool isHalfSelected;
	
	//this defines whether this base is full selected of not
	public bool isDoubleSelected;
	
	//this defines whether this base is highlighted once we select a destination base.
	public bool isHighlighted;
	
	//defines paths to nodes within reach
	public GameObject[] pathsToNodesInReach;
	
	//keeps track of whether base can generate new troops or not
	public bool canCreateTroops;
	
	//keeps track of whether to show the unit counter after attacking an enemy base
	public bool showPopulationAfterAttack;
	
	//this value keeps track of whether the user had good timing or not, a reward for lasting retreating order
	public bool goodRetreatBonus; 
	/// <summary>
	/// seconds that goodRetreatBonus stays true after a whole base is sent out at once
	/// </summary>
	private float goodRetreatTimer = 2f;
	
	/// <summary>
	/// multiplies the size picked each frame; as the size is reassigned from constants first, it
	/// does not build up frame after frame, e.g. capacity 50 with 0.5 gives 1.15 x 0.0005 x 1.15
	/// </summary>
	public float baseScaleCorrection = 1f;
	
	//this is the reference to all children objects we need to get and alter 
	public GameObject populationCounter;
	public GameObject capacityFullFlag;
	public GameObject selectedUnitBubble;
	public GameObject selectedUnitCounter;
	public GameObject troops;
	
	//this array of material applies to pieces of assets, cause each base contains diffrent parts
	public Material[] neutralBaseMeterial;
	public Material[] capturedBaseMeterial;
	public Material[] enemyBaseMeterial;
	public Material[] outlanderBaseMeterial;
	
	//stuff i needed to avoid printing many times when it's not necessary
	bool showPopulationAfterAttackFlag = true;
	
	//a variable to keep track of amount of the previoud breed factor
	float breedFactor;
	
	/// <summary>
	/// the materials set here use index 0 or 1 only, and manageBaseMaterial at the end replaces
	/// them by fortification level
	/// </summary>
	void Awake () {
		//first of all we need to set the right material according to base alliance and appliance
		switch(baseAlliance){
			case baseSide.captured:
				//total selected unit must be disabled to avoid conflicts
				totalSelectedUnit = 0;
				// start from opaque white so the later selection tint and highlight alpha begin
				// from a known colour
				renderer.material.color = new Color(1,1,1,1);
				selectedUnitBubble.SetActive(false);
				selectedUnitCounter.SetActive(false);
			
				//fetch the staring population
				baseCurrentPopulation = baseStartingPopulation;
			
				switch(baseAppliance){
					case baseType.ground:
						// the int overload of Random.Range excludes the maximum, so the suffix is
						// 1 to 999 and two bases can get the same name
						gameObject.name = "__PlayerGroundBase_"+Random.Range(1,1000);
						//texture index 0 for ground combat from capturedMaterial array
						renderer.material = capturedBaseMeterial[0];
						break;
					
					case baseType.aerial:
						gameObject.name = "__PlayerAerialBase_"+Random.Range(1,1000);
						//texture index 1 for aerial combat from capturedMaterial array
						renderer.material = capturedBaseMeterial[1];
						break;
				}
				break;
				
			case baseSide.neutral:
				//fetch the staring population
				baseCurrentPopulation = baseStartingPopulation;
				switch(baseAppliance){
					case baseType.ground:
						gameObject.name = "__NeutralGroundBase_"+Random.Range(1,1000);
						//texture index 0 for ground combat from neutralMaterial array
						renderer.material = neutralBaseMeterial[0];
						break;
					
					case baseType.aerial:
						gameObject.name = "__NeutralAerialBase_"+Random.Range(1,1000);
						//texture index 1 for aerial combat from neutralMaterial array
						renderer.material = neutralBaseMeterial[1];
						break;
				}
				break;
			
			case baseSide.enemy:
				//fetch the staring population
				baseCurrentPopulation = baseStartingPopulation;
				switch(baseAppliance){
					case baseType.ground:
						gameObject.name = "__EnemyGroundBase_"+Random.Range(1,1000);
						//texture index 0 for ground combat from enemyMaterial array
						renderer.material = enemyBaseMeterial[0];
						break;
					
					case baseType.aerial:
						gameObject.name = "__EnemyAerialBase_"+Random.Range(1,1000);
						//texture index 1 for aerial combat from enemyMaterial array
						renderer.material = enemyBaseMeterial[1];
						break;
				}
				break;
			
			case baseSide.outlander:
				//fetch the staring population
				baseCurrentPopulation = baseStartingPopulation;
				switch(baseAppliance){
					case baseType.ground:
						gameObject.name = "__OutlanderGroundBase_"+Random.Range(1,1000);
						//texture index 0 for ground combat from outlanderMaterial array
						renderer.material = outlanderBaseMeterial[0];
						break;
					
					case baseType.aerial:
						gameObject.name = "__OutlanderAerialBase_"+Random.Range(1,1000);
						//texture index 1 for aerial combat from outlanderMaterial array
						renderer.material = outlanderBaseMeterial[1];
						break;
				}
				break;
		}
		
		//call this to update base material according to fortification level
		manageBaseMaterial();
			
	}
	
	
	//for compatibility with  attack graph we need to fill the nodesInReach Array
	void Start(){
		//we only need aerial base because for troops to move graph are crucial
		if(baseAppliance == baseType.aerial)
			fillNodesInReachArray();
	}
	
	
	
	/// <summary>
	/// collects the nodeID of every object tagged Base other than this one; each must carry
	/// baseManager, and a base with the same name as this one is left out
	/// </summary>
	void fillNodesInReachArray(){
		//first of all find all bases
		GameObject[] allTheBases = GameObject.FindGameObjectsWithTag("Base");
		//for easy works use list
		List<int> tmpList = new List<int>();
		//determine the size of array
		foreach(GameObject b in allTheBases){
			// runs from Start, after every Awake has renamed its base, so the names compared here
			// are final
			if(b.name != this.name)
				tmpList.Add(b.GetComponent<baseManager>().nodeID);
		}
		//convert this list to Array
		nodesInReach = tmpList.ToArray();
	}
	
	/// <summary>
	/// size is recomputed every frame so a capacity change shows at once
	/// </summary>
	void Update () {
		//manage base size
		manageBaseSizeBasedOnCapacity();
		
		
		switch(baseAlliance){
			case baseSide.captured:
				
				// troops are produced only once canCreateTroops is set from outside, and the flag
				// is cleared again in manageTroops
				increaseBasePopulation();

				//update the base population
				updatePopulation();
				//manage the base selection and add related colors
				updateSelectionStatus();
				//manage base showing highlight effect
				manageHighlight();
				//manage create new troops
				if(canCreateTroops){
					manageTroops();
				}
				break;
				
			case baseSide.neutral:
				// neutral bases never grow, so only the label and highlight are refreshed
				populationCounter.GetComponent<TextMesh>().text = baseCurrentPopulation.ToString();
				manageHighlight();
				break;
				
			case baseSide.enemy:
				increaseBasePopulation();

				//update population
				updatePopulation();
				manageHighlight();
				break;
				
			case baseSide.outlander:
				increaseBasePopulation();

				//update the base population
				updatePopulation();
				manageHighlight();
				break;
		}
	}
	
	/////start of utilities methods
	
	void manageBaseSizeBasedOnCapacity(){
		//capacity is an important variable to make decision for base size in comparison with other bases
		
		
		//base size is proportional to its capacity,
		//we set three default size for base by considering capacity range
		//we also need to scale population label 
		
		//small size for bases with capacity less than 30
		if(baseCapacity > 0 && baseCapacity <= 30){
			// capacity of 0 or less or above 1000000 matches no branch; the previous scale is then
			// kept and multiplied by baseScaleCorrection again each frame
			transform.localScale = new Vector3(1.9f,0.001f,1.9f); //default
			// the label scale goes down as the base scale goes up
			populationCounter.transform.localScale = new Vector3(0.5f,0.5f,0.5f);
		}
		//medium size for bases with capacity between 30 up to 60
		else if(baseCapacity > 30 && baseCapacity <= 60){
			transform.localScale = new Vector3(2.3f,0.001f,2.3f); //medium
			populationCounter.transform.localScale = new Vector3(0.41f,0.41f,0.41f);
		}
		//big size for bases with capacity more than 60 up to 100
		else if(baseCapacity >60 && baseCapacity <= 100){
			transform.localScale = new Vector3(2.7f,0.001f,2.7f); //big
			populationCounter.transform.localScale = new Vector3(0.36f,0.36f,0.36f);
		}
		//huge size for bases with capacity more than 100
		else if(baseCapacity > 100 && baseCapacity <= 1000000){
			transform.localScale = new Vector3(3.1f,0.001f,3.1f); //huge
			populationCounter.transform.localScale = new Vector3(.32f,.32f,.32f);
		}
		
		//scale base according to obj
		transform.localScale *= baseScaleCorrection;
	}
	
	public void manageBaseMaterial(){
		//in this method we use switch case to determine base color and appearnce
		switch(baseAlliance){
			case baseSide.captured:
				changeMaterial(capturedBaseMeterial);
				break;
			
			case baseSide.enemy:
				changeMaterial(enemyBaseMeterial);
				break;
			
			case baseSide.outlander:
				changeMaterial(outlanderBaseMeterial);
				break;
				
			
			case baseSide.neutral:
				changeMaterial(neutralBaseMeterial);
				break;
		}
	}
	
	/// <summary>
	/// arrays hold six materials, even indices for ground and odd for aerial, at (fortification -
	/// 1) * 2 plus 1 for aerial, e.g. aerial at level 3 gives 5
	/// </summary>
	void changeMaterial(Material[] _baseMeterial){
		//according to base appearance type e.x ground or aerial we change base texture
		//we also check for fortification level
		switch(baseAppliance){
		//reminder: ground bases has 0 as material array index and aerial bases has 1 as the material array index
			case baseType.ground:
				switch(baseFortification){
					case 1:
						renderer.material = _baseMeterial[0];
						break;
					case 2:
						renderer.material = _baseMeterial[2];
						break;
					case 3:
						renderer.material = _baseMeterial[4];
						break;
				}
				break;
				
			case baseType.aerial:
				switch(baseFortification){
					case 1:
						renderer.material = _baseMeterial[1];
						break;
					case 2:
						renderer.material = _baseMeterial[3];
						break;
					case 3:
						renderer.material = _baseMeterial[5];
						break;
				}
				break;
		}
	}
	
	/// <summary>
	/// negative population is set to 1, not 0, e.g. -3 becomes 1
	/// </summary>
	void updatePopulation(){
		//we can't have negative number of troops in a base
		if(baseCurrentPopulation < 0)
			baseCurrentPopulation = 1 ;
		
		if(showPopulationAfterAttack){
			populationCounter.renderer.enabled = true;
			populationCounter.GetComponent<TextMesh>().text = baseCurrentPopulation.ToString();
			
			// the flag stays false while the timer runs, so only one hide timer is started instead
			// of one per frame
			if(showPopulationAfterAttackFlag){
				StartCoroutine(deactiveShowingUnitsInsideBaseAfterAttack());
			}
		}
		else{
			populationCounter.renderer.enabled = false;
		}
		
		//player always a see its units inside
		if(baseAlliance == baseSide.captured || baseAlliance == baseSide.neutral){
			// runs after the attack branch, so for captured and neutral bases the counter is shown
			// even when the attack display is off
			populationCounter.renderer.enabled = true;
			populationCounter.GetComponent<TextMesh>().text = baseCurrentPopulation.ToString();
		}
	}
	
	//this is when user selects this base as origin this base belongs to player otherwise normal state
	void manageHighlight(){
		// alpha swings between 0.5 and 1; PingPong over time/1.2 takes 0.6 s up and 0.6 s down
		if(isHighlighted){
			renderer.material.color = new Color(renderer.material.color.r,
												renderer.material.color.g,
												renderer.material.color.b,
												(0.5f + Mathf.PingPong(Time.time/1.2f , 0.5f)) );
		}
		else{
			renderer.material.color = new Color(renderer.material.color.r,
												renderer.material.color.g,
												renderer.material.color.b,1);
		}
	}
	
	/// <summary>
	/// the green channel marks the selection, 0 for full and 0.5 for half; alpha is left alone, and
	/// manageHighlight runs after this in Update
	/// </summary>
	void updateSelectionStatus(){
		if(isDoubleSelected){
			renderer.material.color = new Color(renderer.material.color.r,
												0,
												renderer.material.color.b,
												renderer.material.color.a);
			selectedUnitBubble.SetActive(true);
			selectedUnitCounter.SetActive(true);
			selectedUnitCounter.GetComponent<TextMesh>().text = totalSelectedUnit.ToString();	
		}
		else if(isHalfSelected){
			renderer.material.color = new Color(renderer.material.color.r,
												.5f,
												renderer.material.color.b,
												renderer.material.color.a);
			selectedUnitBubble.SetActive(true);
			selectedUnitCounter.SetActive(true);
			selectedUnitCounter.GetComponent<TextMesh>().text = totalSelectedUnit.ToString();
		}
		else{
			renderer.material.color = new Color(1,
												1,
												1,
												renderer.material.color.a);
			selectedUnitBubble.SetActive(false);
			selectedUnitCounter.SetActive(false);
		}
	}
	
	//bases who generates new troops
	void increaseBasePopulation(){
		//enemy or outlander bases, captured and aoutlander and enemy
		if(baseAlliance != baseSide.neutral && baseCurrentPopulation < baseCapacity && !gameManager.GameIsFinished){

			// breedFactor resets to 0 rather than dropping by 1, so the surplus is lost and at
			// most one troop is added per frame; growth stops at capacity and once the game is
			// finished
			breedFactor += baseProductionSpeed * Time.deltaTime;
		
			
			// strictly greater, so at speed 1 a troop takes a little over one second
			if(breedFactor > 1f){
				baseCurrentPopulation ++;
				breedFactor = 0f;
			}
		}	
	}
	
	//this method keep track of troops that are getting selected to move
	public void getTotalSelectedUnits(){
		// full selection takes the whole population and half takes the integer half, e.g. 7 gives
		// 3; with neither flag the previous value stays
		if(isDoubleSelected)
		{
			totalSelectedUnit = baseCurrentPopulation;
		}
		else if(isHalfSelected)
		{
			totalSelectedUnit = baseCurrentPopulation/2;
			return;
		}
	}
	
	//this method generates new instance of troops once the selection is complete
	void manageTroops(){
		//prevent unwilling loop
		canCreateTroops = false;
		
		
		// the flag is already cleared above, so a request with no units still uses up the order
		if(totalSelectedUnit>0){
			print("troops created");			
			//instantiate troops
			GameObject currentTroop = Instantiate(troops, transform.position , Quaternion.Euler(new Vector3(0,0,0))) as GameObject;
			//fetch the destination 
			currentTroop.GetComponent<troopMover>().destination = globalTouchManager.objectTapped.transform;
			//fetch the start point
			currentTroop.GetComponent<troopMover>().startPoint = globalTouchManager.selectedBase.transform;
			//fetch tropp alliance according to troopMover Script
			currentTroop.GetComponent<troopMover>().troopAlliance = troopMover.troopSide.player; 
			//fetch the power of this troop
			currentTroop.GetComponent<troopMover>().troopPower = totalSelectedUnit;
			
			
			//config individual type of troop
			switch(baseAppliance){
			
				//config ground troop
				case baseType.ground:
					// the upper bound is exclusive, so the suffix is 1 to 10000
					currentTroop.name = "PlayerGroundTroop_"+Random.Range(1,10001).ToString();
					//fetch the pathway 
					currentTroop.GetComponent<troopMover>().pathToFollow = 
						getPath(globalTouchManager.objectTapped,globalTouchManager.selectedBase );
					//how fast this kind of troop is
					currentTroop.GetComponent<troopMover>().speed = 1f;
					//fetch the typr of this troop
					currentTroop.GetComponent<troopMover>().troopAppliance = 
						troopMover.troopType.ground;
					break;
				
				//config aerial troop
				case baseType.aerial:
					currentTroop.name = "PlayerAerialTroop_"+Random.Range(1,10001).ToString();
					
					// aerial troops get no pathToFollow; only ground troops look one up
					currentTroop.GetComponent<troopMover>().speed = 2f;
					currentTroop.GetComponent<troopMover>().troopAppliance = 
						troopMover.troopType.aerial;
					break;
			}
			
			//determine whether goodRetreatBonusShould be activated or not
			//here we check if retreat destroys the whole base in a short period of time
			if(baseCurrentPopulation == totalSelectedUnit){
				StartCoroutine(activateGoodRetreat());		
			}
			
			//the amount of population that must be removed from this base that produced this troop
			baseCurrentPopulation = baseCurrentPopulation - totalSelectedUnit; 
		}
		else{
			//don't create troop
			print("there is no troop in the base. please wait a little ;)");
		}
	}
	//this method activate the good retreat bonus when troops gets out of the base as selected at once
	IEnumerator activateGoodRetreat(){
		//activate counter attack bonus
		goodRetreatBonus = true;
		//allow player to get counter attack bonus for lasting time 
		yield return new WaitForSeconds(goodRetreatTimer);
		goodRetreatBonus = false;
	}
	
	//fetch the path which should be taken by the new troop,the path has direction 
	Transform getPath(GameObject _end, GameObject _start){
		// the path is matched by direction, from the start nodeID to the end nodeID; the last
		// match wins and null comes back if none matches
		int start = _start.GetComponent<baseManager>().nodeID;
		int end = _end.GetComponent<baseManager>().nodeID;
		
		Transform path = null;
		
		for(int i=0;i<pathsToNodesInReach.Length;i++){
			if(pathsToNodesInReach[i].GetComponent<pathManager>().fromNodeID == start && pathsToNodesInReach[i].GetComponent<pathManager>().toNodeID == end)
				path = pathsToNodesInReach[i].transform;
		}
		return path;
	}
	
	//keep tracking the population inside bases that queried by player already
	IEnumerator deactiveShowingUnitsInsideBaseAfterAttack(){
		// clearing showPopulationAfterAttack after 3 s hides the counter on the next
		// updatePopulation
		showPopulationAfterAttackFlag = false;
		yield return new WaitForSeconds(3); //3rd seconds is the default
		showPopulationAfterAttack = false;
		showPopulationAfterAttackFlag = true;
	}
	
	/////end of utilities methods
}
