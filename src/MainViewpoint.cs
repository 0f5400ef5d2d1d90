/*
 * Moves the object sideways around LookAtObj each physics step while its height follows a slow
 * sine wave between -1 and 1.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class MainViewpoint : MonoBehaviour
{
	public virtual void FixedUpdate()
	{
		transform.LookAt(LookAtObj);
		transform.position = transform.position + transform.right*Time.deltaTime*1;
		Vector3 v = transform.position;
		v.y = Mathf.Sin(Time.time*0.5f)*1;
		transform.position = v;
		// Applied after LookAt, so the view sits 15 degrees off the target.
		transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y + 15, transform.eulerAngles.z);
	}

	public Transform LookAtObj;

	public virtual void Main()
	{
	}
}
