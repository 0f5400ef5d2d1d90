/*
 * On start, loads the AppEndScene level.
 */
using System;
using UnityEngine;

[Serializable]
public class ExitApplication : MonoBehaviour
{
	public virtual void Start()
	{
		Application.LoadLevel("AppEndScene");
	}
	
	public virtual void Main()
	{
	}
}
