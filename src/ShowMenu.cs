/*
 * Opens the object sideways by growing its x scale from 0 to its starting width at 2.5 per second.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ShowMenu : MonoBehaviour
{
		public IEnumerator Start ()
		{
				float ScaleX = transform.localScale.x;
				Vector3 scale = transform.localScale;
				scale.x = 0;
				transform.localScale = scale;
		
				while (transform.localScale.x < ScaleX)
				{
						scale = transform.localScale;
						scale.x = transform.localScale.x + 2.5f * Time.deltaTime;
						transform.localScale = scale;
						yield return null;
				}
		
				// Removes only this component once the width is reached, so the growth runs once.
				Destroy (this);
		}
}
