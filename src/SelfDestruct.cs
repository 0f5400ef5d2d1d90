/*
 * Destroys its GameObject five seconds after it starts.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class SelfDestruct : MonoBehaviour
{
	public virtual void Start()
	{
		Destroy(gameObject, 5);
	}

	public virtual void Main()
	{
	}
}
