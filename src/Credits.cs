/*
 * Starts the main camera's animation with every clip state at 1.25 speed. It then removes the
 * MainMenu object and reveals CreditsNames by setting its scale to one.
 */
using System;
using UnityEngine;
using System.Collections;
using Boo.Lang.Runtime;
using UnityScript.Lang;

[Serializable]
public class Credits : MonoBehaviour
{
	public virtual void Start()
	{
		Animation cameraAnimation = (Animation) Camera.main.GetComponent(typeof(Animation));
		cameraAnimation.Play();
		IEnumerator states = UnityRuntimeServices.GetEnumerator(cameraAnimation);
		while (states.MoveNext()) {
			AnimationState state = (AnimationState) RuntimeServices.Coerce(states.Current, typeof(AnimationState));
			state.speed = 1.25f;
			// Writes the changed state back through the UnityScript runtime enumerator.
			UnityRuntimeServices.Update(states, state);
		}
		UnityEngine.Object.Destroy(GameObject.Find("MainMenu"));
		GameObject.Find("CreditsNames").transform.localScale = Vector3.one;
	}
	
	public virtual void Main()
	{
	}
}
