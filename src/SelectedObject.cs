using UnityEngine;

/// <summary>
/// Holds inspector references only and has no behaviour of its own.
/// </summary>
public class SelectedObject : MonoBehaviour {

	public GameObject getMatFrom;
	public GameObject[] setMatOn;
}
