using System;
using UnityEngine;

[Serializable]
public class falllimit : MonoBehaviour
{
	public Vector3 xPlus;

	public Vector3 xMinus;

	public Vector3 zPlus;

	public Vector3 zMinus;

	[NonSerialized]
	public static float fallLimit;

	public bool drawGizmos;

	public void Update()
	{
		// Updated every frame, so moving this object moves the limit.
		falllimit.fallLimit = base.transform.position.y;
	}

	public void OnDrawGizmos()
	{
		Gizmos.color = Color.red;
		this.xPlus = base.transform.position;
		this.xPlus.x += 1000f;
		this.xMinus = base.transform.position;
		this.xMinus.x -= 1000f;
		this.zPlus = base.transform.position;
		this.zPlus.z += 1000f;
		this.zMinus = base.transform.position;
		this.zMinus.z -= 1000f;
		if (this.drawGizmos)
		{
			Gizmos.DrawLine(this.xMinus, this.xPlus);
			Gizmos.DrawLine(this.zMinus, this.zPlus);
			Gizmos.DrawSphere(base.transform.position, 0.5f);
		}
	}

	public void Main()
	{
	}
}
