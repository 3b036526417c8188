using UnityEngine;

public class endlessManager : MonoBehaviour {

	/// <summary>
	/// static so other scripts can count it down; it is read once from the enemy AI in Start
	/// </summary>
	public static int remainingWave;
	public GameObject enemyAI;
	public GameObject wave3dText;

	// Use this for initialization
	void Start () {
		remainingWave = enemyAI.GetComponent<enemyMastermind>().numberOfWaves;
	}
	
	// Update is called once per frame
	void Update () {
		if(remainingWave>0){
			wave3dText.GetComponent<TextMesh>().text = remainingWave + " Wave to go";
		}
		else{
			wave3dText.GetComponent<TextMesh>().text = "Final Wave";
		}
	}
}
