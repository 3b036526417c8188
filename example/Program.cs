using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

//plays the engine's part: loads the level, runs its frames at 50 a second and sends OnMouseDown to the bases the player taps
//input, a line at a time: N taps the base whose nodeID is N, "wait S" plays S seconds
const float frameTime = 0.02f;
float nextReport = 1f;

Engine.LoadLevel("endless-01");
levelBuilder.levelScene level = levelBuilder.buildLevel();
Engine.Step(frameTime);

string line;
while((line = Console.ReadLine()) != null){
	string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if(words.Length == 2 && words[0] == "wait"){
		play(float.Parse(words[1], CultureInfo.InvariantCulture));
	}
	else if(words.Length == 1 && int.TryParse(words[0], out int nodeID)){
		GameObject tapped = GameObject.FindGameObjectsWithTag("Base").FirstOrDefault(b => b.GetComponent<baseManager>().nodeID == nodeID);
		Console.WriteLine("> tap base " + nodeID);
		if(tapped != null)
			tapped.SendMessage("OnMouseDown");
	}
}

//the input is over: play on until the game is over, then one more second for the win plane to slide in
while(!gameManager.GameIsFinished && Time.timeSinceLevelLoad < 600f)
	play(1f);
play(1f);
report();

void play(float seconds){
	for(int i=0;i<Mathf.CeilToInt(seconds/frameTime);i++){
		Engine.Step(frameTime);
		if(Time.timeSinceLevelLoad >= nextReport){
			nextReport += 1f;
			report();
		}
	}
}

//what the screen shows
void report(){
	Console.WriteLine("[" + level.game.GUIClockText.GetComponent<TextMesh>().text + "]");
	foreach(baseManager b in GameObject.FindGameObjectsWithTag("Base").Select(o => o.GetComponent<baseManager>()).OrderBy(b => b.nodeID)){
		string shown = "  base " + b.nodeID + " " + b.baseAlliance;
		if(b.populationCounter.renderer.enabled)
			shown += " " + b.populationCounter.GetComponent<TextMesh>().text;
		if(b.selectedUnitBubble.activeSelf)
			shown += " (bubble " + b.selectedUnitCounter.GetComponent<TextMesh>().text + ")";
		Console.WriteLine(shown);
	}
	foreach(GameObject t in GameObject.FindGameObjectsWithTag("Troop")){
		troopMover troop = t.GetComponent<troopMover>();
		Console.WriteLine("  troop " + troop.troopAlliance + " " + troop.troopAppliance + " " + troop.troopPower + " to base " + troop.destination.GetComponent<baseManager>().nodeID);
	}
	Console.WriteLine("  wave: " + level.waveText.text);
	if(level.music.isPlaying)
		Console.WriteLine("  music: " + level.music.clip.name);
	if(gameManager.GameIsFinished)
		Console.WriteLine("  win plane: " + level.plane.GetComponent<TextMesh>().text);
}
