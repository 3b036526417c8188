/*
 * Plays the game through the real scripts at 0.02 s a frame, the example's rate, and checks what
 * they leave on bases, troops, texts and statics. Each test starts with newLevel, whose
 * Engine.LoadLevel destroys the previous scene's objects before levelBuilder builds new ones. A
 * script's Awake and Start only come with the next Engine.Step, so most tests play a short while
 * before they tap or send. Taps go through SendMessage as the example's host sends them, and
 * troops are found again by their tag.
 */
using System.Linq;
using UnityEngine;
using Xunit;

//the scene, Time and the scripts' statics are shared: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

//the game played through the real scripts, in levels built by the example's levelBuilder
public class gameplayTests {
	/// <summary>
	/// short names for the enum values, kept as constants so that the InlineData arguments of the
	/// theory below can use them
	/// </summary>
	const baseManager.baseSide neutral = baseManager.baseSide.neutral;
	const baseManager.baseSide captured = baseManager.baseSide.captured;
	const baseManager.baseSide enemy = baseManager.baseSide.enemy;
	const baseManager.baseSide outlander = baseManager.baseSide.outlander;
	const baseManager.baseType ground = baseManager.baseType.ground;
	const baseManager.baseType aerial = baseManager.baseType.aerial;
	
	//a new level with its gameManager, as every level of the game has one
	static gameManager newLevel(string name = "test"){
		// every object of the last test is marked destroyed here and compares equal to null from
		// now on; the levelBuilder prefabs survive because MakePrefab took them out of the scene's
		// list
		Engine.LoadLevel(name);
		return levelBuilder.makeGameManager();
	}
	
	/// <summary>
	/// bases stand in a row on the x axis, so the distance between two of them is the difference of
	/// their x values
	/// </summary>
	static baseManager makeBase(int nodeID, baseManager.baseSide side, baseManager.baseType type, int capacity, int population, float x){
		return levelBuilder.makeBase(nodeID, side, type, capacity, population, new Vector3(x,0,0));
	}
	
	static void play(float seconds){
		// the frame count is seconds/0.02 rounded up, so play(0.02f) is exactly one frame and any
		// shorter wait still plays one
		for(int i=0;i<Mathf.CeilToInt(seconds/0.02f);i++)
			Engine.Step(0.02f);
	}
	
	/// <summary>
	/// all taps of one call land in the same frame, with no Step between them, as a quick series of
	/// taps would
	/// </summary>
	static void tap(params baseManager[] bases){
		foreach(baseManager b in bases)
			b.gameObject.SendMessage("OnMouseDown");
	}
	
	static troopMover[] troopsInMove(){
		// only active objects of the scene are found, so the troop prefab itself, kept out of the
		// scene, is never counted
		return GameObject.FindGameObjectsWithTag("Troop").Select(t => t.GetComponent<troopMover>()).ToArray();
	}
	
	//a troop set up as the AIs set theirs, flying from one unit beside its destination
	static void send(troopMover.troopSide side, int power, baseManager destination){
		// the clone copies the prefab's troopMover, retreatText included; one unit away at speed 2
		// it lands after about 0.5 s, which is why the tests play 0.6 s after a send
		GameObject troop = Object.Instantiate(levelBuilder.troops, destination.transform.position + new Vector3(1,0,0), new Quaternion()) as GameObject;
		troopMover mover = troop.GetComponent<troopMover>();
		mover.destination = destination.transform;
		mover.troopAlliance = side;
		mover.troopPower = power;
		// aerial, so the troop ignores any path and flies straight to the destination
		mover.troopAppliance = troopMover.troopType.aerial;
		mover.speed = 2f;
	}
	
	//a player base of 20 in reach of a neutral base of 5, and an enemy base away so that the game goes on
	static baseManager[] playerAndNeutral(){
		newLevel();
		baseManager player = makeBase(1, captured, ground, 60, 20, 0);
		baseManager target = makeBase(2, neutral, ground, 30, 5, 6);
		makeBase(3, enemy, ground, 30, 5, 20);
		levelBuilder.connect(player, target);
		// lets the new bases run Awake and Start before the first tap
		play(0.1f);
		return new[] {player, target};
	}
	
	//an AI base of 40, full, with a base in its reach, and a player base out of its reach
	static baseManager[] aiScene(baseManager.baseSide side, baseManager.baseSide targetSide, int targetPopulation){
		newLevel();
		// 40 of 40, so the attacker cannot breed and its population only changes by what it sends
		baseManager attacker = makeBase(1, side, ground, 40, 40, 0);
		baseManager target = makeBase(2, targetSide, ground, 100, targetPopulation, 5);
		makeBase(3, captured, ground, 100, 5, -10);
		levelBuilder.link(attacker, target);
		return new[] {attacker, target};
	}
	
	//plays to the first order of the side's AI, with its strongest base
	static troopMover firstOrder(baseManager.baseSide side){
		if(side == enemy)
			levelBuilder.makeEnemyAI().chanceForWildSelection = 0;
		else
			levelBuilder.makeOutlanderAI(true).chanceForWildSelection = 0;
		// one frame at a time until a troop exists or 5 s of the level have passed; Single then
		// fails on no troop and on more than one
		while(troopsInMove().Length == 0 && Time.timeSinceLevelLoad < 5f)
			play(0.02f);
		return troopsInMove().Single();
	}
	
	[Fact]
	public void basesBreedUpToTheirCapacityAndShowTheirSideAndSize(){
		newLevel();
		baseManager player = makeBase(1, captured, ground, 40, 5, 0);
		baseManager full = makeBase(2, captured, ground, 6, 6, 3);
		baseManager neutralBase = makeBase(3, neutral, ground, 40, 5, 6);
		baseManager enemyBase = makeBase(4, enemy, aerial, 120, 5, 9);
		enemyBase.baseFortification = 3;
		baseManager outlanderBase = makeBase(5, outlander, ground, 40, 5, 12);
		play(2.5f);
		// the full base stays at its capacity of 6 and the neutral one does not breed, while the
		// others grow from 5 to 7
		Assert.Equal(new[] {7, 6, 5, 7, 7}, new[] {player, full, neutralBase, enemyBase, outlanderBase}.Select(b => b.baseCurrentPopulation));
		Assert.Equal("7", player.populationCounter.GetComponent<TextMesh>().text);
		Assert.Equal("5", neutralBase.populationCounter.GetComponent<TextMesh>().text);
		Assert.False(enemyBase.populationCounter.renderer.enabled);
		Assert.Equal(2.3f, player.transform.localScale.x);
		Assert.Equal(3.1f, enemyBase.transform.localScale.x);
		// the name comes from makeMaterials: index 5 is odd, so aerial, and 5/2 + 1 gives
		// fortification 3
		Assert.Equal("enemy aerial 3", enemyBase.renderer.material.name);
		// link adds nothing to aerial bases, so this reach, every other base, is filled in while
		// the level runs
		Assert.Equal(new[] {1, 2, 3, 5}, enemyBase.nodesInReach.OrderBy(n => n));
	}
	
	[Fact]
	public void tappingAnOwnBaseTwiceThenABaseInReachSendsAllOfIt(){
		baseManager[] bases = playerAndNeutral();
		tap(bases[0]);
		play(0.02f);
		Assert.True(bases[0].selectedUnitBubble.activeSelf);
		// one tap selects half of the 20 units
		Assert.Equal("10", bases[0].selectedUnitCounter.GetComponent<TextMesh>().text);
		Assert.True(bases[1].isHighlighted);
		// the second tap on the selected base selects all of it, the tap on the base in reach
		// gives the order
		tap(bases[0], bases[1]);
		play(0.02f);
		Assert.Equal(20, troopsInMove().Single().troopPower);
		Assert.Equal(0, bases[0].baseCurrentPopulation);
		Assert.False(bases[1].isHighlighted);
		//emptying a base at once turns its good retreat bonus on for 2 s
		Assert.True(bases[0].goodRetreatBonus);
		play(2.1f);
		Assert.False(bases[0].goodRetreatBonus);
	}
	
	[Fact]
	public void tapsThatSelectHalfDropTheSelectionOrSendNothing(){
		newLevel();
		baseManager player = makeBase(1, captured, ground, 60, 20, 0);
		baseManager empty = makeBase(2, captured, ground, 60, 0, 3);
		baseManager inReach = makeBase(3, neutral, ground, 30, 5, 6);
		baseManager outOfReach = makeBase(4, enemy, ground, 30, 5, 20);
		levelBuilder.connect(player, inReach);
		levelBuilder.connect(empty, inReach);
		play(0.1f);
		//a base not the player's with nothing selected, or one out of reach of the selection, is ignored
		tap(outOfReach);
		Assert.True(globalTouchManager.selectedBase == null);
		// the enemy base is out of reach, so the tap leaves the selection as it was and orders
		// nothing
		tap(player, outOfReach);
		Assert.True(player.isHalfSelected && !player.canCreateTroops);
		//a third tap drops the selection
		tap(player, player);
		Assert.False(player.isHalfSelected || player.isDoubleSelected || inReach.isHighlighted);
		//one tap: half of the troops leave
		tap(player, inReach);
		play(0.02f);
		//an empty base sends nothing
		tap(empty, inReach);
		play(0.02f);
		// Single also proves that the empty base sent no troop
		Assert.Equal(10, troopsInMove().Single().troopPower);
		Assert.Equal(10, player.baseCurrentPopulation);
	}
	
	[Fact]
	public void aGroundTroopFollowsItsPathAndCapturesTheBaseWithItsSurvivors(){
		baseManager[] bases = playerAndNeutral();
		// link puts the two waypoints a third and two thirds of the way, one unit off in z: here
		// at (2,0,1) and (4,0,1)
		tap(bases[0], bases[0], bases[1]);
		play(2f);
		//the first waypoint of the path is off the straight way
		Assert.True(troopsInMove().Single().transform.position.z > 0.5f);
		play(5f);
		Assert.Empty(troopsInMove());
		Assert.Equal(captured, bases[1].baseAlliance);
		// the 20 arrivals against the neutral 5 give -15, so the base turns to the player with 15
		Assert.Equal(15, bases[1].baseCurrentPopulation);
		// index 0 of the player materials: ground, fortification 1
		Assert.Equal("player ground 1", bases[1].renderer.material.name);
	}
	
	[Fact]
	public void troopsReinforceTheirSideAndAttackOrCaptureAnyOther(){
		newLevel();
		baseManager player = makeBase(1, captured, ground, 100, 10, 0);
		baseManager enemyBase = makeBase(2, enemy, ground, 100, 30, 4);
		baseManager outlanderBase = makeBase(3, outlander, aerial, 100, 4, 8);
		play(0.1f);
		send(troopMover.troopSide.player, 5, player);
		send(troopMover.troopSide.player, 6, enemyBase);
		send(troopMover.troopSide.enemy, 10, outlanderBase);
		play(0.6f);
		// 10 + 5 reinforcing; the enemy base drops from 30 to 24
		Assert.Equal(15, player.baseCurrentPopulation);
		Assert.Equal(24, enemyBase.baseCurrentPopulation);
		Assert.Equal(enemy, outlanderBase.baseAlliance);
		// 4 - 10 = -6, so troopMover hands the outlander base to the enemy with 6
		Assert.Equal(6, outlanderBase.baseCurrentPopulation);
		Assert.Equal("enemy aerial 1", outlanderBase.renderer.material.name);
		//the player sees the units left in the base it attacked for 3 s
		Assert.True(enemyBase.populationCounter.renderer.enabled);
		play(3f);
		Assert.False(enemyBase.populationCounter.renderer.enabled);
	}
	
	[Fact]
	public void aHostileTroopLosesHalfAtABaseEmptiedInOneOrder(){
		baseManager[] bases = playerAndNeutral();
		tap(bases[0], bases[0], bases[1]);
		play(0.02f);
		send(troopMover.troopSide.enemy, 9, bases[0]);
		play(0.6f);
		Assert.Equal(1, gameManager.successfullRetreat);
		// the enemy troop of 9 loses 9/2 = 4 to the bonus, and its 5 survivors take the emptied
		// base: 0 - 5 = -5, kept as 5
		Assert.Equal(enemy, bases[0].baseAlliance);
		Assert.Equal(5, bases[0].baseCurrentPopulation);
		Assert.Equal("4 Killed in retreat", GameObject.FindGameObjectsWithTag("RetreatText").Single().GetComponent<TextMesh>().text);
	}
	
	[Fact]
	public void floatingTextGrowsDriftsFadesAndIsGoneAfterFourSeconds(){
		newLevel();
		GameObject text = Object.Instantiate(levelBuilder.retreatText, new Vector3(0,0,0), new Quaternion()) as GameObject;
		text.GetComponent<globalTextMeshManager>().textOutput = "3 Killed in retreat";
		play(2f);
		Assert.Equal("3 Killed in retreat", text.GetComponent<TextMesh>().text);
		Assert.True(text.GetComponent<TextMesh>().characterSize > 0.035f);
		Assert.True(text.transform.position.z > 1f);
		Assert.True(text.renderer.material.color.a < 1f);
		play(2.1f);
		// the destroyed text compares equal to null through the overloaded ==
		Assert.True(text == null);
	}
	
	[Fact]
	public void theEnemySendsItsStrongestBaseAtANeutralNeighbourFirst(){
		baseManager[] bases = aiScene(enemy, neutral, 10);
		levelBuilder.link(bases[0], makeBase(4, captured, ground, 100, 5, -5));
		makeBase(5, enemy, ground, 100, 5, 20);
		troopMover troop = firstOrder(enemy);
		Assert.Equal(bases[1].transform, troop.destination);
		// a ground AI troop gets the path that link made for the attacker
		Assert.Equal(bases[0].pathsToNodesInReach[0].transform, troop.pathToFollow);
		//four times the target's population: a share of 1/2.5 to 1/1.5
		Assert.InRange(troop.troopPower, 16, 26);
		// what the troop carries is taken out of the attacker
		Assert.Equal(40 - troop.troopPower, bases[0].baseCurrentPopulation);
	}
	
	[Fact]
	public void theOutlandersAttackLikeTheEnemyOrSwitchThemselvesOff(){
		aiScene(outlander, neutral, 10);
		troopMover troop = firstOrder(outlander);
		Assert.Equal(troopMover.troopSide.outlander, troop.troopAlliance);
		Assert.Equal(20, troop.troopPower);
		aiScene(outlander, neutral, 10);
		// a second scene whose outlander AI is told the outlanders are not in it
		outlanderMastermind outlanderAI = levelBuilder.makeOutlanderAI(false);
		play(4f);
		Assert.False(outlanderAI.gameObject.activeSelf);
		Assert.Empty(troopsInMove());
	}
	
	[Theory]
	[InlineData(enemy, neutral, 15, 26, 30)]
	[InlineData(enemy, neutral, 30, 30, 30)]
	[InlineData(enemy, neutral, 0, 30, 30)]
	[InlineData(enemy, enemy, 5, 30, 30)]
	[InlineData(outlander, neutral, 15, 28, 28)]
	[InlineData(outlander, neutral, 30, 40, 40)]
	[InlineData(outlander, outlander, 5, 40, 40)]
	public void theAIsSendAShareSetByThePopulationRatioOrReinforceTheirOwn(baseManager.baseSide side, baseManager.baseSide targetSide, int targetPopulation, int least, int most){
		baseManager[] bases = aiScene(side, targetSide, targetPopulation);
		troopMover troop = firstOrder(side);
		Assert.Equal(bases[1].transform, troop.destination);
		Assert.InRange(troop.troopPower, least, most);
	}
	
	[Fact]
	public void aWeakEnemyGetsABackupWaveMarkedByACircleAndCountedDown(){
		newLevel("endless-01");
		makeBase(1, captured, ground, 100, 5, 0);
		makeBase(2, enemy, ground, 100, 3, 5);
		enemyMastermind enemyAI = levelBuilder.makeEnemyAI();
		enemyAI.useNewWave = true;
		// with the first wave due after 5 s, the counter text changes between 6.5 s and 7.5 s of
		// play
		enemyAI.newWaveStartSleep = 5;
		enemyAI.wavesPower = new[] {7};
		enemyAI.wavesSendFlag = new bool[1];
		TextMesh waveText = levelBuilder.makeEndless(enemyAI);
		play(6.5f);
		Assert.Equal("1 Wave to go", waveText.text);
		Assert.Empty(GameObject.FindGameObjectsWithTag("WaveCircle"));
		play(1f);
		Assert.Equal("Final Wave", waveText.text);
		waveCircleManager circle = GameObject.FindGameObjectsWithTag("WaveCircle").Single().GetComponent<waveCircleManager>();
		play(2f);
		troopMover troop = troopsInMove().Single();
		Assert.Equal(7, troop.troopPower);
		// the circle points at its wave's troop once the troop has taken off
		Assert.Equal(troop.gameObject, circle.target);
		play(20f);
		Assert.Empty(troopsInMove());
		// waveCircleManager destroys the circle once its target has landed and compares equal to
		// null
		Assert.True(circle == null);
	}
	
	[Fact]
	public void capturingTheLastHostileBaseWinsStopsTheClockAndSlidesThePlaneIn(){
		gameManager game = newLevel();
		baseManager player = makeBase(1, captured, ground, 60, 20, 0);
		baseManager enemyBase = makeBase(2, enemy, ground, 30, 1, 3);
		levelBuilder.connect(player, enemyBase);
		winPlane plane = levelBuilder.makeWinPlane();
		// PlayerPrefs is static and keeps its values between tests, so only the increase over the
		// saved value is checked
		float savedTime = PlayerPrefs.GetFloat("totalGameplayTime");
		play(0.1f);
		tap(player, player, enemyBase);
		play(10.5f);
		Assert.Equal("WIN", plane.GetComponent<TextMesh>().text);
		// the plane starts at z 20 and moves 10 units a second, so it is on screen well within the
		// 10.5 s played
		Assert.Equal(0f, plane.transform.position.z);
		string clock = game.GUIClockText.GetComponent<TextMesh>().text;
		Assert.Matches("^00 : 0[4-6]$", clock);
		play(2f);
		// two more seconds leave the clock text as it was
		Assert.Equal(clock, game.GUIClockText.GetComponent<TextMesh>().text);
		//the play time is saved every 10 s
		Assert.InRange(PlayerPrefs.GetFloat("totalGameplayTime") - savedTime, 9.9f, 10.1f);
	}
	
	[Fact]
	public void theGameIsLostWithoutPlayerBasesAndALostSideStopsItsAI(){
		newLevel();
		makeBase(1, enemy, ground, 30, 5, 0);
		winPlane plane = levelBuilder.makeWinPlane();
		play(1f);
		Assert.Equal("LOSE", plane.GetComponent<TextMesh>().text);
		
		newLevel();
		makeBase(1, captured, ground, 30, 5, 0);
		makeBase(2, outlander, ground, 30, 5, 10);
		enemyMastermind enemyAI = levelBuilder.makeEnemyAI();
		enemyAI.useNewWave = true;
		enemyAI.newWaveStartSleep = 0;
		enemyAI.waveSendCooldownDelay = 1;
		enemyAI.wavesPower = new[] {1, 1};
		enemyAI.wavesSendFlag = new bool[2];
		// this plane's Awake clears the static slide flag that the lost game left set; without it
		// the new plane would slide in at once
		plane = levelBuilder.makeWinPlane();
		play(13f);
		//the last game's plane is gone with its level
		Assert.Equal("", plane.GetComponent<TextMesh>().text);
		Assert.True(gameManager.enemyLost);
		//only the wave of its first check goes, before it finds the enemy lost
		Assert.Equal(new[] {true, false}, enemyAI.wavesSendFlag);
	}
	
	[Fact]
	public void backgroundMusicLoopsARandomClipOfItsArray(){
		newLevel();
		AudioSource music = levelBuilder.makeMusic();
		play(0.1f);
		Assert.True(music.isPlaying && music.loop);
		Assert.Contains(music.clip.name, new[] {"bgMusic1", "bgMusic2"});
	}
	
	[Fact]
	public void countersKeepToTheirBasePlusTheOffset(){
		newLevel();
		baseManager b = makeBase(1, neutral, ground, 30, 5, 3);
		play(0.1f);
		b.transform.position = new Vector3(-2,0,4);
		play(0.1f);
		Vector3 counter = b.populationCounter.transform.position;
		// the population counter keeps the offset (0, 0.5, 0) from its base after the base moves
		Assert.Equal(new[] {-2f, 0.5f, 4f}, new[] {counter.x, counter.y, counter.z});
	}
}
