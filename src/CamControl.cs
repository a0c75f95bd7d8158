/*
 * Once Setup has run, each frame forwards the attached joystick's x value to the CamControl clone
 * through SetDeltaMouseX.
 */
using UnityEngine;

public class CamControl : MonoBehaviour
{
	private JoystickCS js;

	private GameObject camControl;

	private void Start()
	{
	}

	public void Setup()
	{
		this.js = base.gameObject.GetComponent<JoystickCS>();
		this.camControl = GameObject.Find("CamControl(Clone)");
	}

	private void Update()
	{
		if (this.camControl != null)
		{
			this.camControl.SendMessage("SetDeltaMouseX", this.js.position.x);
		}
	}
}
