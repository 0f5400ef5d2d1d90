/*
 * Each physics step, turns toward Bike and moves forward by the full distance, landing on the
 * Bike's position.
 */
using System;
using UnityEngine;

[Serializable]
public class Momentum : MonoBehaviour
{
	public virtual void FixedUpdate()
	{
		transform.LookAt(Bike);
		float distance = Vector3.Distance(transform.position, Bike.position);
		transform.position = transform.position + transform.forward*distance;
	}

	public Transform Bike;

	public virtual void Main()
	{
	}
}
