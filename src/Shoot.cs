/*
 * Sends one Click message to the spawned ball object for each joystick tap, re-arming only after
 * the tap count drops back to zero. Setup must run first to find the joystick and the ball.
 */
using UnityEngine;

public class Shoot : MonoBehaviour
{

		private JoystickCS js;
		private GameObject inputControl;
		private bool clicked;

		// Use this for initialization
		void Start ()
		{
			
		}

		public void Setup ()
		{
				js = this.gameObject.GetComponent<JoystickCS> ();
				inputControl = GameObject.Find ("ball(Clone)");
		}

		// Update is called once per frame
		void Update ()
		{
				
				if (inputControl != null && js.tapCount > 0) {
						if (clicked == false) {
								inputControl.SendMessage ("Click");
								clicked = true;
						}
				}																	
				
				if (js != null && js.tapCount == 0) {
						clicked = false;
				}
		}
    
}
