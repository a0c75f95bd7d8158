/*
 * Pushes any body inside the trigger along the booster's forward axis on every physics step it
 * stays; the body must have a Rigidbody.
 */
using System;
using UnityEngine;

[Serializable]
public class booster : MonoBehaviour
{
	public float boosterPower;

	public void OnTriggerStay(Collider col)
	{
		Vector3 forward = base.transform.forward;
		col.GetComponent<Rigidbody>().AddForce(forward.normalized * this.boosterPower, ForceMode.Acceleration);
	}

	public void Main()
	{
	}
}
