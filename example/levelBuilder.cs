using UnityEngine;
using System.Linq;

//the editor's part of a level: Unity loads these objects from the scene with the values saved in the editor,
//here they are built in code. The example and the tests build their levels with it.
public static class levelBuilder {
	
	//prefabs, kept out of the scene as Unity keeps them in the project
	public static readonly GameObject retreatText = makeRetreatTextPrefab();
	public static readonly GameObject troops = makeTroopPrefab();
	public static readonly GameObject waveCircle = makeWaveCirclePrefab();
	public static readonly GameObject sirenPlane = Engine.MakePrefab(new GameObject("sirenPlane"));
	
	//what the host shows of the level beside its bases and troops
	public class levelScene {
		public gameManager game;
		public enemyMastermind enemyAI;
		public TextMesh waveText;
		public AudioSource music;
		public winPlane plane;
	}
	
	//the "endless-01" level: six bases of all sides, the two AIs with backup waves, music and the win plane
	public static levelScene buildLevel(){
		baseManager player = makeBase(1, baseManager.baseSide.captured, baseManager.baseType.ground, 60, 20, new Vector3(-8,0,0));
		baseManager north = makeBase(2, baseManager.baseSide.neutral, baseManager.baseType.ground, 30, 10, new Vector3(-3,0,3));
		baseManager south = makeBase(3, baseManager.baseSide.neutral, baseManager.baseType.ground, 25, 6, new Vector3(-3,0,-3));
		baseManager middle = makeBase(4, baseManager.baseSide.neutral, baseManager.baseType.aerial, 80, 12, new Vector3(2,0,0));
		middle.baseFortification = 2;
		makeBase(5, baseManager.baseSide.enemy, baseManager.baseType.aerial, 120, 30, new Vector3(8,0,3));
		baseManager outlander = makeBase(6, baseManager.baseSide.outlander, baseManager.baseType.ground, 50, 15, new Vector3(4,0,-5));
		connect(player, north);
		connect(player, south);
		connect(north, south);
		connect(outlander, south);
		link(player, middle);
		link(north, middle);
		link(outlander, middle);
		
		levelScene l = new levelScene();
		l.game = makeGameManager();
		l.enemyAI = makeEnemyAI();
		l.enemyAI.useNewWave = true;
		l.enemyAI.newWaveStartSleep = 30;
		l.enemyAI.wavesPower = new int[] {15, 25};
		l.enemyAI.wavesSendFlag = new bool[2];
		l.enemyAI.numberOfWaves = 2;
		makeOutlanderAI(true);
		
		l.waveText = makeEndless(l.enemyAI);
		l.music = makeMusic();
		l.plane = makeWinPlane();
		return l;
	}
	
	//a base with its counters, bubble, flag, materials and touch manager, in reach of nothing yet
	public static baseManager makeBase(int nodeID, baseManager.baseSide side, baseManager.baseType type, int capacity, int population, Vector3 position){
		GameObject b = new GameObject("base " + nodeID);
		b.tag = "Base";
		b.transform.position = position;
		b.AddComponent<Renderer>();
		b.AddComponent<globalTouchManager>();
		baseManager m = b.AddComponent<baseManager>();
		m.nodeID = nodeID;
		m.baseAlliance = side;
		m.baseAppliance = type;
		m.baseCapacity = capacity;
		m.baseStartingPopulation = population;
		m.nodesInReach = new int[0];
		m.pathsToNodesInReach = new GameObject[0];
		m.troops = troops;
		m.neutralBaseMeterial = makeMaterials("neutral");
		m.capturedBaseMeterial = makeMaterials("player");
		m.enemyBaseMeterial = makeMaterials("enemy");
		m.outlanderBaseMeterial = makeMaterials("outlander");
		m.populationCounter = makeCounter("populationCounter", b, new Vector3(0,0.5f,0));
		m.selectedUnitCounter = makeCounter("selectedUnitCounter", b, new Vector3(0.8f,0.5f,0.8f));
		m.selectedUnitCounter.SetActive(false);
		m.selectedUnitBubble = new GameObject("selectedUnitBubble");
		m.selectedUnitBubble.SetActive(false);
		m.capacityFullFlag = new GameObject("capacityFullFlag");
		return m;
	}
	
	//blank materials, ground and aerial for fortification 1 to 3, in baseManager's order
	static Material[] makeMaterials(string side){
		Material[] materials = new Material[6];
		for(int i=0;i<6;i++){
			materials[i] = new Material();
			materials[i].name = side + (i%2 == 0 ? " ground " : " aerial ") + (i/2 + 1);
		}
		return materials;
	}
	
	static GameObject makeCounter(string name, GameObject target, Vector3 offset){
		GameObject counter = makeText(name);
		followTarget follow = counter.AddComponent<followTarget>();
		follow.targetToFollow = target;
		follow.offset = offset;
		return counter;
	}
	
	public static GameObject makeText(string name){
		GameObject text = new GameObject(name);
		text.AddComponent<TextMesh>();
		text.AddComponent<Renderer>();
		return text;
	}
	
	public static void connect(baseManager a, baseManager b){
		link(a, b);
		link(b, a);
	}
	
	//puts a base in reach of a ground base, along a path of two waypoints; aerial bases reach every base by themselves
	public static void link(baseManager from, baseManager to){
		if(from.baseAppliance == baseManager.baseType.aerial)
			return;
		from.nodesInReach = from.nodesInReach.Append(to.nodeID).ToArray();
		GameObject path = new GameObject("path " + from.nodeID + "-" + to.nodeID);
		pathManager p = path.AddComponent<pathManager>();
		p.fromNodeID = from.nodeID;
		p.toNodeID = to.nodeID;
		Vector3 start = from.transform.position;
		Vector3 way = to.transform.position - start;
		for(int i=1;i<=2;i++){
			GameObject waypoint = new GameObject("waypoint " + i);
			waypoint.transform.position = start + way * (i/3f) + new Vector3(0,0,1);
			waypoint.transform.SetParent(path.transform);
		}
		from.pathsToNodesInReach = from.pathsToNodesInReach.Append(path).ToArray();
	}
	
	public static gameManager makeGameManager(){
		gameManager game = new GameObject("gameManager").AddComponent<gameManager>();
		game.GUIClockText = makeText("clock");
		return game;
	}
	
	public static enemyMastermind makeEnemyAI(){
		enemyMastermind enemyAI = new GameObject("enemyAI").AddComponent<enemyMastermind>();
		enemyAI.troops = troops;
		enemyAI.waveCircle = waveCircle;
		enemyAI.sirenPlane = sirenPlane;
		return enemyAI;
	}
	
	public static outlanderMastermind makeOutlanderAI(bool outlanderIsInTheScene){
		outlanderMastermind outlanderAI = new GameObject("outlanderAI").AddComponent<outlanderMastermind>();
		outlanderAI.troops = troops;
		outlanderAI.outlanderIsInTheScene = outlanderIsInTheScene;
		return outlanderAI;
	}
	
	//the wave counter of the endless levels
	public static TextMesh makeEndless(enemyMastermind enemyAI){
		endlessManager endless = new GameObject("endlessManager").AddComponent<endlessManager>();
		endless.enemyAI = enemyAI.gameObject;
		endless.wave3dText = makeText("waveText");
		return endless.wave3dText.GetComponent<TextMesh>();
	}
	
	//background music with two blank clips
	public static AudioSource makeMusic(){
		GameObject music = new GameObject("bgAudio");
		AudioSource source = music.AddComponent<AudioSource>();
		bgAudioManager audioManager = music.AddComponent<bgAudioManager>();
		audioManager.bgMusicArray = new AudioClip[] {new AudioClip(), new AudioClip()};
		audioManager.bgMusicArray[0].name = "bgMusic1";
		audioManager.bgMusicArray[1].name = "bgMusic2";
		return source;
	}
	
	public static winPlane makeWinPlane(){
		GameObject plane = makeText("winPlane");
		plane.transform.position = new Vector3(0,5,20);
		winPlane slider = plane.AddComponent<winPlane>();
		slider.onScreenPosition = new Vector3(0,5,0);
		return slider;
	}
	
	static GameObject makeRetreatTextPrefab(){
		GameObject text = makeText("retreatText");
		text.tag = "RetreatText";
		text.AddComponent<globalTextMeshManager>();
		return Engine.MakePrefab(text);
	}
	
	static GameObject makeTroopPrefab(){
		GameObject troop = new GameObject("troops");
		troop.tag = "Troop";
		troop.AddComponent<troopMover>().retreatText = retreatText;
		return Engine.MakePrefab(troop);
	}
	
	static GameObject makeWaveCirclePrefab(){
		GameObject circle = new GameObject("waveCircle");
		circle.tag = "WaveCircle";
		circle.AddComponent<waveCircleManager>();
		return Engine.MakePrefab(circle);
	}
}
