using UnityEngine;

//this script takes the player's taps on bases and turns them into orders
//one on each base, unity sends OnMouseDown to the base that is tapped
public class globalTouchManager : MonoBehaviour {
	
	//the destination and the origin of the player's order, read by baseManager.manageTroops
	public static GameObject objectTapped;
	public static GameObject selectedBase;
	
	void OnMouseDown(){
		baseManager tappedBase = GetComponent<baseManager>();
		baseManager origin = selectedBase == null ? null : selectedBase.GetComponent<baseManager>();
		
		//nothing selected: a tap on a player base selects half of its troops
		if(origin == null || !(origin.isHalfSelected || origin.isDoubleSelected)){
			if(tappedBase.baseAlliance != baseManager.baseSide.captured)
				return;
			selectedBase = gameObject;
			tappedBase.isHalfSelected = true;
			tappedBase.getTotalSelectedUnits();
			highlightNodesInReach(tappedBase, true);
		}
		//the selected base again: all of its troops, a third tap drops the selection
		else if(origin == tappedBase){
			if(tappedBase.isDoubleSelected){
				clearSelection(tappedBase);
			}
			else{
				tappedBase.isDoubleSelected = true;
				tappedBase.getTotalSelectedUnits();
			}
		}
		//a base in reach of the selected one: send the troop there on the next frame
		else if(System.Array.IndexOf(origin.nodesInReach, tappedBase.nodeID) >= 0){
			objectTapped = gameObject;
			origin.getTotalSelectedUnits();
			origin.canCreateTroops = true;
			clearSelection(origin);
		}
	}
	
	void clearSelection(baseManager origin){
		origin.isHalfSelected = false;
		origin.isDoubleSelected = false;
		highlightNodesInReach(origin, false);
	}
	
	//the bases in reach of the origin pulse while it is selected
	void highlightNodesInReach(baseManager origin, bool highlight){
		foreach(GameObject b in GameObject.FindGameObjectsWithTag("Base")){
			if(System.Array.IndexOf(origin.nodesInReach, b.GetComponent<baseManager>().nodeID) >= 0)
				b.GetComponent<baseManager>().isHighlighted = highlight;
		}
	}
}
