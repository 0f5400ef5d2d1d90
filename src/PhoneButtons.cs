using System;
using UnityEngine;

/// <summary>
/// Touch input of the menus (ButtonManager); LastTouchedObject names the button last touched.
/// </summary>
[Serializable]
public class PhoneButtons : MonoBehaviour
{
	public string LastTouchedObject = "empty";
}
