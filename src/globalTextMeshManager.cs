using UnityEngine;
using System.Collections;

//this script keep track of text mesh and math their life and lifetime
public class globalTextMeshManager : MonoBehaviour {
	
	//the text to be showned on the stage
	public string textOutput = " ... Killed in retreat"; //defult text
	
	//proper starting point for this game object
	public Vector3 startingPoint;
	private float startingSize = 0.035f;
	private float lifetime = 4f;
	
	// Use this for initialization
	IEnumerator  Start () {
		
		init();
		
		// destroyed after 4 s; the fade runs from 1 s to 3 s and the move takes 3 s
		Destroy(gameObject,lifetime);
		
		//start animations: lifetime 4 seconds
		//grow size
		//move 3 seconds
		//fade 2 seconds out
		StartCoroutine(increaseScale());
		StartCoroutine(move());
		
		//wait 1 second and then fade out in 2 seconds
		yield return new WaitForSeconds(1); 
		StartCoroutine(fadeout());
	}

	void init(){
		//fetch the starting position
		startingPoint = transform.position;
		// the y set here is never used; move only reads z
		startingPoint = new Vector3(startingPoint.x,0.5f,startingPoint.z);
		
		//update text visual property
		GetComponent<TextMesh>().text =textOutput;
		GetComponent<TextMesh>().characterSize = startingSize;
	}
	
	//zoom text output
	IEnumerator increaseScale(){
		float t =0f;
		while(t<1){
			t += Time.deltaTime * 1.4f;
			// grows from 0.035 to about 0.077 over roughly 0.71 s
			GetComponent<TextMesh>().characterSize = 
				startingSize + (t/24);
			yield return 0;
		}
	}
	
	//move text output
	IEnumerator move(){
		float t = 0f;
		while(t < 3){
			t += Time.deltaTime * 1f;
			transform.position = new Vector3(transform.position.x,transform.position.y, 
				startingPoint.z + (t/1.5f) );
			yield return 0;
		}
	}
	
	//text output fade ot
	IEnumerator fadeout(){
		float t = 0f;
		while(t < 2){
			t += Time.deltaTime * 1f;
			renderer.material.color = new Color( renderer.material.color.r,
												renderer.material.color.g,
												renderer.material.color.b,
												1- (t/2) );
			yield return 0;
		}
	}
}
