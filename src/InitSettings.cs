/*
 * Restores the options screen from the values on the GlobalVariables component of the
 * GlobalGameVariables object. It first waits seven frames, then works in two ways. For each toggle
 * setting that is false, it swaps the look and index of that setting's pair of buttons. For each
 * slider setting, it moves the slider to the marker object named after its value.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class InitSettings : MonoBehaviour
{
	public InitSettings ()
	{
	}

	public IEnumerator Start ()
	{
		for (int frame = 0; frame < 7; frame++)
		{
			yield return null;
		}

		// The cast and the lookups below fail if the object or component is missing, and the
		// coroutine stops at that point.
		GlobalVariables globals = (GlobalVariables)GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
		Debug.Log("InitSettings");

		if (!globals.Particles)
		{
			SwapToggle("PartOff", "PartOn", 26);
		}
		if (!globals.Environment)
		{
			SwapToggle("EnvOff", "EnvOn", 27);
		}
		if (!globals.Gyro)
		{
			SwapToggle("GyrOff", "GyrOn", 28);
		}

		GameObject volumeSlider = GameObject.Find("VOL_Slider");
		// The checks are separate ifs, but the values are exclusive, so at most one fires. A value
		// that is not 0, 25, 50, 75 or 100 leaves the slider where it is.
		if (globals.Volume == 0)
		{
			MoveSlider(volumeSlider, "Vol_0");
		}
		if (globals.Volume == 25)
		{
			MoveSlider(volumeSlider, "Vol_25");
		}
		if (globals.Volume == 50)
		{
			MoveSlider(volumeSlider, "Vol_50");
		}
		if (globals.Volume == 75)
		{
			MoveSlider(volumeSlider, "Vol_75");
		}
		if (globals.Volume == 100)
		{
			MoveSlider(volumeSlider, "Vol_100");
		}

		GameObject vibrationSlider = GameObject.Find("VIB_Slider");
		if (globals.Vibrations == 0)
		{
			MoveSlider(vibrationSlider, "Vib_0");
		}
		if (globals.Vibrations == 25)
		{
			MoveSlider(vibrationSlider, "Vib_25");
		}
		if (globals.Vibrations == 50)
		{
			MoveSlider(vibrationSlider, "Vib_50");
		}
		if (globals.Vibrations == 75)
		{
			MoveSlider(vibrationSlider, "Vib_75");
		}
		if (globals.Vibrations == 100)
		{
			MoveSlider(vibrationSlider, "Vib_100");
		}

		GameObject visibilitySlider = GameObject.Find("VIS_Slider");
		if (globals.Visibility == 0)
		{
			MoveSlider(visibilitySlider, "Vis_0");
		}
		if (globals.Visibility == 25)
		{
			MoveSlider(visibilitySlider, "Vis_25");
		}
		if (globals.Visibility == 50)
		{
			MoveSlider(visibilitySlider, "Vis_50");
		}
		if (globals.Visibility == 75)
		{
			MoveSlider(visibilitySlider, "Vis_75");
		}
		if (globals.Visibility == 100)
		{
			MoveSlider(visibilitySlider, "Vis_100");
		}

		GameObject qualitySlider = GameObject.Find("QUA_Slider");
		if (globals.Quality == 1)
		{
			MoveSlider(qualitySlider, "QUA_1");
		}
		if (globals.Quality == 33)
		{
			MoveSlider(qualitySlider, "QUA_33");
		}
		if (globals.Quality == 66)
		{
			MoveSlider(qualitySlider, "QUA_66");
		}
		// A quality of 0 is placed on the same marker as 100.
		if (globals.Quality == 100 || globals.Quality == 0)
		{
			MoveSlider(qualitySlider, "QUA_100");
		}
	}

	/// <summary>
	/// Exchanges the two buttons' materials through a temporary. The off button's index becomes
	/// offIndex and the on button's becomes 0. For example, when particles are off, PartOff gets
	/// 26.
	/// </summary>
	private void SwapToggle (string offName, string onName, int offIndex)
	{
		GameObject offButton = GameObject.Find(offName);
		GameObject onButton = GameObject.Find(onName);
		Material offMaterial = offButton.renderer.material;
		offButton.renderer.material = onButton.renderer.material;
		onButton.renderer.material = offMaterial;
		ButtonScript button = (ButtonScript)offButton.GetComponent("ButtonScript");
		button.BTNindex = offIndex;
		button = (ButtonScript)onButton.GetComponent("ButtonScript");
		button.BTNindex = 0;
	}

	/// <summary>
	/// Copies the marker's world x, then its local y, then its world z. The position is read again
	/// before z is set, because the local y write changes the world position.
	/// </summary>
	private void MoveSlider (GameObject slider, string markerName)
	{
		GameObject marker = GameObject.Find(markerName);

		Vector3 position = slider.transform.position;
		position.x = marker.transform.position.x;
		slider.transform.position = position;

		Vector3 localPosition = slider.transform.localPosition;
		localPosition.y = marker.transform.localPosition.y;
		slider.transform.localPosition = localPosition;

		position = slider.transform.position;
		position.z = marker.transform.position.z;
		slider.transform.position = position;
	}

	public void Main ()
	{
	}

}
