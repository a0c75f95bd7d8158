/*
 * Keeps a camera pivot on the ball and turns it by mouse input, and switches the shadow
 * projector's ignored layers according to whether the surface below the pivot is terrain.
 */
using System;
using UnityEngine;

[Serializable]
public class camPivot : MonoBehaviour
{
	public float sensitivity;

	public float deltaMouseX;

	public GameObject ballObject;

	public GameObject bShadow;

	public float deltaMouseX2;

	public void Start()
	{
		this.ballObject = GameObject.FindWithTag("ball");
		base.transform.rotation = this.ballObject.transform.rotation;
		// Starts with the non-terrain mask, the same one that Update uses when no terrain is
		// below.
		this.bShadow.GetComponent<Projector>().ignoreLayers = 1280;
		GameObject gameObject = GameObject.Find("Camera");
		if (gameObject != null)
		{
			gameObject.SendMessage("Setup");
		}
	}

	/// <summary>
	/// The value is kept until set again, so Update keeps rotating by it every frame.
	/// </summary>
	public void SetDeltaMouseX(float dmx)
	{
		this.deltaMouseX2 = dmx;
	}

	public void OnDrawGizmos()
	{
		Gizmos.DrawIcon(base.transform.position, "camcontrol.png");
	}

	public void Update()
	{
		// Turn per frame is four times the stored input; for example, 0.5 turns the pivot 2
		// degrees each frame.
		this.deltaMouseX = this.deltaMouseX2 * 4;
		if (GolfGameManager.playing)
		{
			base.transform.position = this.ballObject.transform.position;
			base.transform.Rotate(0f, this.deltaMouseX, 0f);
		}
		RaycastHit raycastHit;
		// Looks straight down from the pivot, which sits on the ball during play, to pick the
		// projector mask.
		if (Physics.Raycast(base.transform.position, Vector3.down, out raycastHit))
		{
			if (raycastHit.collider.tag == "terrain" || raycastHit.collider.name == "Terrain")
			{
				this.bShadow.GetComponent<Projector>().ignoreLayers = 256;
			}
			else
			{
				this.bShadow.GetComponent<Projector>().ignoreLayers = 1280;
			}
		}
	}

	public void Main()
	{
	}
}
