// Host data that Unity's editor would hold: a uGUI label or button on an object (a click calls what it was
// wired to while the object is active), and the car's controller that the coin level switches off.
using System;
using UnityEngine;

public class UiButton : MonoBehaviour
{
	public string label;

	public Action onClick;
}

public class CarController : MonoBehaviour
{
	public void DisableCarScript()
	{
		this.enabled = false;
	}
}
