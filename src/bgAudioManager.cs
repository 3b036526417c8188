using UnityEngine;

public class bgAudioManager : MonoBehaviour {

	public AudioClip[] bgMusicArray;
	private AudioClip currentMusic;

	
	// Use this for initialization
	void Start () {
		// the max is exclusive, so any index 0 to Length - 1 can be picked; an empty array throws
		// here
		currentMusic = bgMusicArray[Random.Range(0,bgMusicArray.Length)];

		playSfx();
	}
	
	//play the chosen music in a loop
	void playSfx () {
		audio.clip = currentMusic;
		audio.loop = true;
		
		if(!audio.isPlaying){
			audio.Play();
		}
		
	}
}
