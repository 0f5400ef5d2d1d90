/*
 * Stops background running, unloads unused assets, waits one second and logs, then kills the
 * current process outright.
 */
using System;
using System.Diagnostics;
using UnityEngine;
using System.Collections;

[Serializable]
public class Exit : MonoBehaviour
{
	public virtual IEnumerator Start()
	{
		Application.runInBackground = false;
		Resources.UnloadUnusedAssets();
		yield return new WaitForSeconds(1);
		UnityEngine.Debug.Log("App Ended");
		Process.GetCurrentProcess().Kill();
	}
	
	public virtual void Main()
	{
	}
}
