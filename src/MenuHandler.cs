/*
 * Adds or removes menu components on its own GameObject; each Add call adds a new component even
 * if one of that type is already there.
 */
using UnityEngine;

public class MenuHandler : MonoBehaviour {


	public void AddMenuCleared(){
		gameObject.AddComponent<MenuCleared> ();
	}

	public void AddMenuGameOver(){
		gameObject.AddComponent<MenuGameOver> ();
	}

	public void AddMenuIngame(){
		gameObject.AddComponent<MenuIngame>();
	}

	public void RemoveMenuIngame(){
		MenuIngame pMI = gameObject.GetComponent<MenuIngame> ();
		if (pMI != null) {
			Destroy(pMI);
		}
	}


}
