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
		// Needs an object tagged ball in the scene; layer masks 1280 and 256 switch which layers
		// the shadow projector ignores.
		this.ballObject = GameObject.FindWithTag("ball");
		base.transform.rotation = this.ballObject.transform.rotation;
		this.bShadow.GetComponent<Projector>().ignoreLayers = 1280;
		GameObject gameObject = GameObject.Find("Camera");
		if (gameObject != null)
		{
			gameObject.SendMessage("Setup");
		}
	}

	public void SetDeltaMouseX(float dmx)
	{
		this.deltaMouseX2 = dmx;
	}

	public void OnDrawGizmos()
	{
		Gizmos.DrawIcon(base.transform.position, "camcontrol.png");
	}

	/// <summary>
	/// Mouse delta is set from outside through SetDeltaMouseX and scaled by four here.
	/// </summary>
	public void Update()
	{
		this.deltaMouseX = 0;
		this.deltaMouseX = this.deltaMouseX2 * 4;
		if (GolfGameManager.playing)
		{
			base.transform.position = new Vector3(this.ballObject.transform.position.x, this.ballObject.transform.position.y, this.ballObject.transform.position.z);
			base.transform.Rotate((float)0, this.deltaMouseX, (float)0);
		}
		RaycastHit raycastHit = default(RaycastHit);
		// Chooses the shadow mask by what lies straight below the pivot, terrain or course.
		if (Physics.Raycast(base.transform.position, new Vector3((float)0, -1, (float)0), out raycastHit))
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
