using System;
using UnityEngine;

[Serializable]
public class portal : MonoBehaviour
{
	public float portalSpeed;

	/// <summary>
	/// Teleports the body to a random exit tagged portalexit, raised 0.2, clearing velocity then
	/// launching along the exit's forward.
	/// </summary>
	public void OnTriggerEnter(Collider col)
	{
		GameObject[] array = null;
		Vector3 forward = default(Vector3);
		Vector3 position = default(Vector3);
		Rigidbody rigidbody = null;
		rigidbody = (Rigidbody)col.GetComponent(typeof(Rigidbody));
		array = GameObject.FindGameObjectsWithTag("portalexit");
		// With no exits tagged, the ball passes through unchanged.
		if (array.Length > 0)
		{
			int num = default(int);
			num = UnityEngine.Random.Range(0, array.Length);
			position = array[num].transform.position;
			forward = array[num].transform.forward;
			rigidbody.velocity = new Vector3((float)0, (float)0, (float)0);
			col.transform.position = position + new Vector3((float)0, 0.2f, (float)0);
			rigidbody.AddForce(forward * this.portalSpeed, ForceMode.Impulse);
		}
	}

	public void Main()
	{
	}
}
