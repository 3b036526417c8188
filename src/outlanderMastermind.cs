using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class outlanderMastermind : MonoBehaviour 
{
    private GameObject[] totalBasesInTheScene;

    public GameObject troops; //Outlander Troops

    private List<GameObject> totalNeutralBase = new List<GameObject>(); //the total number of Neutral type basements intthe scene and their relevant node ID's
    private List<GameObject> totalPlayerBase = new List<GameObject>();  //the total number of Player type basements intthe scene and their relevant node ID's
    private List<GameObject> totalEnemyBase = new List<GameObject>(); //the total number of Enemy type basements intthe scene and their relevant node ID's
    private List<GameObject> totalOutlanderBase = new List<GameObject>(); //the total number of Outlander type basements intthe scene and their relevant node ID's


	private bool canCheckGameStatus = false; //if the gameState is allowing first check

    public bool outlanderIsInTheScene;

	/// <summary>
	/// Measured by WaitForSeconds, so it follows scaled game time.
	/// </summary>
	public float checkPeriod= 4; //once in every 4 seconds, outlanderAI will evaluate the best scenario and strategi and will apply it
    public float chanceForWildSelection = 0.2f;

	private GameObject choosedBaseForAction; //the base game object for selected to make some move this time
	private int[] choosedBaseForActionsNeighboursNodeID; //selected's base's neighbour nodeIDs, which is its other avaliable choosen
	private List<GameObject> choosedBaseForActionsNeighbours = new List<GameObject>();//selected's base's neighbour gameobjects, relevant with the nodeID list above
	private List<int> choosedBaseForActionsNeighboursPopulation = new List<int>();//selected's base's neighbour's troop amounts

	private List<GameObject> neutralNeighbours = new List<GameObject>(); //only the Neutral type nodeIDs in the list of neighbours list
	private List<int> neutralNeighboursNodeID = new List<int>(); //only the Neutral type node IDs in the neighbours node ID list
	private List<int> neutralNeighboursPopulation = new List<int>(); //the neutral gameobject's populations in the list of neighbours list

	private List<GameObject> playerNeighbours = new List<GameObject>(); //only the Player type nodeIDs in the list of neighbours list
	private List<int> playerNeighboursNodeID = new List<int>(); //only the Player type nodeIDs in the list of neighbours list
	private List<int> playerNeighboursPopulation = new List<int>(); //the player type gameobject's populations in the list of neighbours list

    private List<GameObject> enemyNeighbours = new List<GameObject>(); //only the Enemy type nodeIDs in the list of neighbours list
    private List<int> enemyNeighboursNodeID = new List<int>(); //only the Enemy type node IDs in the neighbours node ID list
    private List<int> enemyNeighboursPopulation = new List<int>(); //the enemy gameobject's populations in the list of neighbours list

    private List<GameObject> outlanderNeighbours = new List<GameObject>(); //only the Outlander type nodeIDs in the list of neighbours list
    private List<int> outlanderNeighboursNodeID = new List<int>(); //only the Outlander type node IDs in the neighbours node ID list
    private List<int> outlanderNeighboursPopulation = new List<int>(); //the outlander gameobject's populations in the list of neighbours list

    /// <summary>
    /// Vector2 stores the integer population and index as floats, which are exact for the small
    /// values used here.
    /// </summary>
    private Vector2 minimumNeutralPopulation; //The first value is; the minimum Neutral type node's population
                                              //The secont value is; the Neutral type node IDs array index number for this unit
									          //Therfore, we can access its nodeID and main baseContent code 
    private Vector2 minimumEnemyPopulation;    //Enemy type troops minimum value, and index of the troop in the relevant list

    private Vector2 minimumOutlanderPopulation; //Outlander basement type troops minimum value, and index of the troop in the relevant list

    private Vector2 minimumPlayerPopulation;    //Player type troops minimum value, and the caller's baseObject index in the list

    private GameObject destinationBaseToSalute;  //These are the selected basements that are positively going to be invaded by the outlander type basements


	
	private void Awake()
	{
        // SetActive(false) does not stop the rest of Awake. Start and Update never run while the
        // object is inactive, so the AI stays idle.
        if (!outlanderIsInTheScene)
            this.gameObject.SetActive(false);

        // FindGameObjectsWithTag returns only active objects, and the array is cached here. Bases
        // that are inactive now or spawned later are never considered.
        totalBasesInTheScene = GameObject.FindGameObjectsWithTag("Base");
        getGameStatus();
    }

    private IEnumerator Start()
	{
        // No decision is made during the first 3 seconds, because canCheckGameStatus stays false
        // until this wait ends.
        yield return new WaitForSeconds(3);
        canCheckGameStatus = true;
        minimumNeutralPopulation = new Vector2(0, 0);
        minimumEnemyPopulation = new Vector2(0, 0);
        minimumOutlanderPopulation = new Vector2(0, 0);
        minimumPlayerPopulation = new Vector2(0, 0);

        // These lists are cleared again here, but Update refills them through getGameStatus before
        // checkForPossibleMoves reads them.
        totalNeutralBase.Clear();
        totalEnemyBase.Clear();
        totalOutlanderBase.Clear();
        totalPlayerBase.Clear();

        choosedBaseForActionsNeighbours.Clear();            //IMPORTANT:clear all lists once back to active
        choosedBaseForActionsNeighboursPopulation.Clear();  //IMPORTANT:clear all lists once back to active
	}


	private void Update()
	{
		if (!gameManager.GameIsFinished)
		{
            if (canCheckGameStatus)
			{
                // The flag is cleared before the recheck coroutine starts. This gives exactly one
                // decision per checkPeriod, timed from the start of each cycle.
                canCheckGameStatus = false;
                StartCoroutine(activateRecheck());

                getGameStatus();
                checkForPossibleMoves();
			}
		}
	}
	
	private void checkForPossibleMoves()
	{
        #region GettingGameStatus
        if (totalOutlanderBase.Count < 1) // if there is no outlander bases in the scene then there is nothing we can do about it
        {
            return;
        }
        int biggestTroopAmountParty = 0;
        GameObject biggestTroopAmountPartyGameobject = null;
        foreach (GameObject GO in totalOutlanderBase)
        {
            // Starting from 0 with <=, a base with zero population can still be picked, and ties
            // go to the later base in the list.
            if (biggestTroopAmountParty <= GO.GetComponent<baseManager>().baseCurrentPopulation)
            {
                biggestTroopAmountParty = GO.GetComponent<baseManager>().baseCurrentPopulation;
                biggestTroopAmountPartyGameobject = GO;
            }
        }
        float wildSelect = UnityEngine.Random.value;
        // With probability chanceForWildSelection a random outlander base acts instead of the
        // strongest. Random.Range with ints excludes its upper bound.
        if (wildSelect < chanceForWildSelection)
        {
            choosedBaseForAction = totalOutlanderBase[UnityEngine.Random.Range(0, totalOutlanderBase.Count)];
        }
        else { choosedBaseForAction = biggestTroopAmountPartyGameobject; }

        if (choosedBaseForAction == null) //if all outlander bases get eliminated their power may hit to 0, so no need to go beyond this point
        {
            return;
        }

        choosedBaseForActionsNeighboursNodeID = choosedBaseForAction.GetComponent<baseManager>().nodesInReach; //taking avaliable neighbours of the choosed base

        choosedBaseForActionsNeighbours.Clear();//use for this code for node id's too
		choosedBaseForActionsNeighboursPopulation.Clear();//node id

		
		neutralNeighbours.Clear();
		neutralNeighboursNodeID.Clear();
        neutralNeighboursPopulation.Clear();

		playerNeighbours.Clear();
        playerNeighboursNodeID.Clear();
        playerNeighboursPopulation.Clear();

        enemyNeighbours.Clear();
        enemyNeighboursNodeID.Clear();
        enemyNeighboursPopulation.Clear();

        outlanderNeighbours.Clear();
        outlanderNeighboursNodeID.Clear();
        outlanderNeighboursPopulation.Clear();
        #endregion

        destinationBaseToSalute = null;
        // Neighbours keep the order of nodesInReach. Each lookup returns the last base with that
        // node ID, or null if none matches.
        foreach (int i in choosedBaseForActionsNeighboursNodeID)
        {
            choosedBaseForActionsNeighbours.Add(findObjectFromNodeID(i));
        }

        // The population list stays index-aligned with choosedBaseForActionsNeighbours.
        foreach (GameObject GO in choosedBaseForActionsNeighbours)
        {
            choosedBaseForActionsNeighboursPopulation.Add(GO.GetComponent<baseManager>().baseCurrentPopulation);
        }



        foreach (GameObject GO in choosedBaseForActionsNeighbours)
		{
            #region BigSwitchForAction
            if (GO.GetComponent<baseManager>().baseAlliance == baseManager.baseSide.neutral)// if it is neutral then prioritize it
			{
                neutralNeighbours.Add(GO);
				neutralNeighboursPopulation.Add(GO.GetComponent<baseManager>().baseCurrentPopulation);
				neutralNeighboursNodeID.Add(GO.GetComponent<baseManager>().nodeID);
			}
			else if (GO.GetComponent<baseManager>().baseAlliance == baseManager.baseSide.enemy) //if it is enemy then save it for f strategy
			{
                enemyNeighbours.Add(GO);
                enemyNeighboursPopulation.Add(GO.GetComponent<baseManager>().baseCurrentPopulation);
                enemyNeighboursNodeID.Add(GO.GetComponent<baseManager>().nodeID);
			}
            else if (GO.GetComponent<baseManager>().baseAlliance == baseManager.baseSide.outlander) //if it is outlander then save it for reinforcement
            {
                outlanderNeighbours.Add(GO);
                outlanderNeighboursPopulation.Add(GO.GetComponent<baseManager>().baseCurrentPopulation);
                outlanderNeighboursNodeID.Add(GO.GetComponent<baseManager>().nodeID);
            }
            else if (GO.GetComponent<baseManager>().baseAlliance == baseManager.baseSide.captured)//if it is player then save it for h operation
			{
                playerNeighbours.Add(GO);
                playerNeighboursPopulation.Add(GO.GetComponent<baseManager>().baseCurrentPopulation);
                playerNeighboursNodeID.Add(GO.GetComponent<baseManager>().nodeID);
            }
            #endregion
        }
        // Find the minimums for the operation
        minimumNeutralPopulation = findMinInArray(neutralNeighboursPopulation);
        minimumEnemyPopulation = findMinInArray(enemyNeighboursPopulation);
        minimumOutlanderPopulation = findMinInArray(outlanderNeighboursPopulation);

        minimumPlayerPopulation = findMinInArray(playerNeighboursPopulation);

        float randomrange = UnityEngine.Random.Range(0f, 1f);

        if (neutralNeighbours.Count > 0) //then attack to Neutral ones regardles of the outcome
        {
            // Neutral neighbours always win over every other option. The .y of the minimum is the
            // index into neutralNeighbours, because the population list is filled in step with it.
            destinationBaseToSalute = neutralNeighbours[(int)minimumNeutralPopulation.y];
        }
        else if (enemyNeighbours.Count > 0 && randomrange >= 0.5f )
        {
            destinationBaseToSalute = enemyNeighbours[(int)minimumEnemyPopulation.y];
        }
        else if (playerNeighbours.Count > 0 && randomrange < 0.5f)
        {
            destinationBaseToSalute = playerNeighbours[(int)minimumPlayerPopulation.y];
        }
        else if (outlanderNeighbours.Count>0)
        {
            Vector2 maxOutlanderBase = findMaxInArray(outlanderNeighboursPopulation);
            destinationBaseToSalute = outlanderNeighbours[(int)maxOutlanderBase.y];
        }

        if (destinationBaseToSalute == null)
        {
            return;
        }
        int origin_baseContent = choosedBaseForAction.GetComponent<baseManager>().baseCurrentPopulation;
        int dest_baseContent = destinationBaseToSalute.GetComponent<baseManager>().baseCurrentPopulation;

        if (destinationBaseToSalute.GetComponent<baseManager>().baseAlliance == baseManager.baseSide.captured 
            || destinationBaseToSalute.GetComponent<baseManager>().baseAlliance == baseManager.baseSide.neutral 
            || destinationBaseToSalute.GetComponent<baseManager>().baseAlliance == baseManager.baseSide.enemy)
        {
            // A destination with zero population skips the ratio, which also keeps the division
            // away from zero, and the whole base is sent.
            if (dest_baseContent != 0)
            {
                // Integer division floors the ratio. Origin 30 against destination 8 gives ratio
                // 3, so (int)(30 / 1.4f) = 21 troops are sent. Origin 40 against 10 gives ratio 4,
                // so half (20) is sent.
                int populationRatio = origin_baseContent / dest_baseContent;
                if (populationRatio >= 4)
                {
                    attackOrder(origin_baseContent / 2);
                }
                else if (populationRatio >= 2 && populationRatio < 4)
                {
                    attackOrder((int)(origin_baseContent / 1.4f));
                }
                else if (populationRatio >= 1 && populationRatio < 2)
                {
                    attackOrder(origin_baseContent);
                }
                else if (populationRatio < 1)
                {
                    float randChance = UnityEngine.Random.value;
                    if (randChance < 0.3f)
                    {
                        attackOrder(origin_baseContent);
                    }
                    else
                    {
                        print("I WANT TO WAIT ANOTHER TURN, for a better oppertunity ;)");
                    }
                }
            }
            else
            {
                attackOrder(origin_baseContent);
            }
        }
        else
        {
            attackOrder(origin_baseContent);
        }


	}

    private void attackOrder (int _attackPower)
    {
        #region troopAndSalutePathInstantiation
        print("Attack at (" + Time.time + ") with (" + _attackPower + ") Unit");
        // The attack is logged before this check, so zero-power orders still print, but no troop
        // spawns and the population is left unchanged.
        if (_attackPower == 0)
        {
            return;
        }
        GameObject troopToSalute = Instantiate(troops, choosedBaseForAction.transform.position, Quaternion.Euler(new Vector3(0, 0, 0))) as GameObject;

        troopToSalute.GetComponent<troopMover>().destination = destinationBaseToSalute.transform;
        troopToSalute.GetComponent<troopMover>().startPoint = choosedBaseForAction.transform;
        troopToSalute.GetComponent<troopMover>().troopAlliance = troopMover.troopSide.outlander;
        troopToSalute.GetComponent<troopMover>().troopPower = _attackPower;
        
        

        // Only ground troops get a path. Aerial troops are given only destination and start point.
        switch (choosedBaseForAction.GetComponent<baseManager>().baseAppliance)
        {
            case (baseManager.baseType.ground):
                troopToSalute.GetComponent<troopMover>().pathToFollow = getPath(destinationBaseToSalute, choosedBaseForAction);
                // The number only varies the name. Two troops can end up with the same name.
                troopToSalute.name = "OutlanderGroundTroop_" + UnityEngine.Random.Range(1, 10001).ToString();
                troopToSalute.GetComponent<troopMover>().speed = 1;
                troopToSalute.GetComponent<troopMover>().troopAppliance = troopMover.troopType.ground;
                break;
            case (baseManager.baseType.aerial):
                troopToSalute.name = "OutlanderAerialTroop_" + UnityEngine.Random.Range(1, 10001).ToString();
                troopToSalute.GetComponent<troopMover>().speed = 2;
                troopToSalute.GetComponent<troopMover>().troopAppliance = troopMover.troopType.aerial;
                break;
        }


        // Sending the whole population leaves the origin base at 0.
        choosedBaseForAction.GetComponent<baseManager>().baseCurrentPopulation = (choosedBaseForAction.GetComponent<baseManager>().baseCurrentPopulation - _attackPower);
        #endregion
    }


    private Transform getPath(GameObject _end, GameObject _start)
    {
        int start_nodeID = _start.GetComponent<baseManager>().nodeID;
        int end_nodeID = _end.GetComponent<baseManager>().nodeID;

        // Paths are always taken from the acting base, whatever _start is passed in. If several
        // match, the last wins. Without a match the result is null.
        GameObject[] path_buffer = choosedBaseForAction.GetComponent<baseManager>().pathsToNodesInReach;
        Transform returningPath = null;
        for (int i = 0; i < path_buffer.Length; i++)
        {
            if (path_buffer[i].GetComponent<pathManager>().fromNodeID == start_nodeID && path_buffer[i].GetComponent<pathManager>().toNodeID == end_nodeID)
            {
                returningPath = path_buffer[i].transform;
            }
        }
        return returningPath;
    }

    private Vector2 findMinInArray(List<int> _populationArray) //picks the minimum one, sizeless strategy for now
    {
        // Only populations below 1000000 can be picked. An empty list returns (1000000, -1), so
        // every caller checks Count before using the index.
        int index = -1, min = 1000000;

        for (int i = 0; i < _populationArray.Count; i++)
        {
            if (_populationArray[i] < min)
            {
                min = _populationArray[i];
                index = i;
            }
        }
        return new Vector2(min, index);
    }

    private Vector2 findMaxInArray(List<int> _populationArray) //picks the maximum one, sizeless strategy for now
    {
        // The search starts at 0 and uses >=, so ties go to the later entry. An empty list returns
        // (0, -1).
        int index = -1, max = 0;

        for (int i = 0; i < _populationArray.Count; i++)
        {
            if (_populationArray[i] >= max)
            {
                max = _populationArray[i];
                index = i;
            }
        }
        return new Vector2(max, index);
    }

    private GameObject findObjectFromNodeID(int _nodeID)
    {
        GameObject buffer = null;
        for (int i = 0; i < totalBasesInTheScene.Length; i++)
		{
			if (totalBasesInTheScene[i].GetComponent<baseManager>().nodeID == _nodeID)
			{
				buffer = totalBasesInTheScene[i];
			}
		}
        return (buffer);
    }

	private void getGameStatus()
	{
        // The lists are rebuilt each cycle from the cached base array. A base whose alliance
        // matches none of the four sides lands in no list.
        totalNeutralBase.Clear();
		totalEnemyBase.Clear();
		totalOutlanderBase.Clear();
		totalPlayerBase.Clear();
		
		for (int i = 0; i < totalBasesInTheScene.Length; i++)
		{
			if (totalBasesInTheScene[i].GetComponent<baseManager>().baseAlliance == baseManager.baseSide.neutral)
			{
				totalNeutralBase.Add(totalBasesInTheScene[i]);
			}
			else if (totalBasesInTheScene[i].GetComponent<baseManager>().baseAlliance == baseManager.baseSide.enemy)
			{
				totalEnemyBase.Add(totalBasesInTheScene[i]);
			}
			else if (totalBasesInTheScene[i].GetComponent<baseManager>().baseAlliance == baseManager.baseSide.outlander)
			{
				totalOutlanderBase.Add(totalBasesInTheScene[i]);
			}
			else if (totalBasesInTheScene[i].GetComponent<baseManager>().baseAlliance == baseManager.baseSide.captured)
			{
				totalPlayerBase.Add(totalBasesInTheScene[i]);
			}
		}
	}

    //some printers for remember where i am

    private void fullDebug()
    {
        print("////*******************************************************////");
        print("Outlander AI reporting for duty:");
        print("Total Bases in the scene: " + totalBasesInTheScene.Length);
        print("Total Neutral Bases in the scene: " + totalNeutralBase.Count);
        print("Total Player Bases in the scene: " + totalPlayerBase.Count);
        print("Total Enemy Bases in the scene: " + totalEnemyBase.Count);
        print("Total Outlander Bases in the scene: " + totalOutlanderBase.Count);

        print("Base Selection for action: " + choosedBaseForAction.name + " And it has " + choosedBaseForAction.GetComponent<baseManager>().baseCurrentPopulation + " troop in it");
        print("SelectedBase's Neighbours Are: ");
        foreach (GameObject GO in choosedBaseForActionsNeighbours)
        {
            print(GO.name);
        }
        foreach (int i in choosedBaseForActionsNeighboursPopulation)
        {
            print(i);
        }
        print("Minimums Are: " + minimumNeutralPopulation + " - " + minimumEnemyPopulation + " - " + minimumPlayerPopulation + " - " + minimumOutlanderPopulation);
        print("AND THE POOR DESTINATION IS: " + destinationBaseToSalute);
    }

    private IEnumerator activateRecheck()
    {
        yield return new WaitForSeconds(checkPeriod);
        // Once outlanderLost is true the flag is never set again, so the decision loop stops for
        // good.
        if (!gameManager.outlanderLost) {
            canCheckGameStatus = true;
        } 
        
    }
    
}
