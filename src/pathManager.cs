using UnityEngine;

//a path between two bases for ground troops
//its waypoints are the child transforms of this gameObject, in order
public class pathManager : MonoBehaviour {
	
	//the node the path starts from and the node it leads to
	public int fromNodeID;
	public int toNodeID;
}
