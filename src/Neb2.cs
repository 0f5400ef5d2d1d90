/*
 * Selects Neb type 1. On start it aims the main camera at ViewPoint_Neb, writes NebType 1 to
 * GlobalVariables and adds UpdateBike. It then moves the Foc_Neb arrow marker onto this part and
 * hides the glass and engine on every BikeParts object.
 */
using System;
using UnityEngine;

[Serializable]
public class Neb2 : MonoBehaviour
{
    private GlobalVariables GlobalVariables;
    public MainCamera MainCamera;

    public virtual void Start()
    {
        MainCamera = (MainCamera) Camera.main.GetComponent("MainCamera");
        MainCamera.LookAtObj = GameObject.Find("ViewPoint_Neb").transform;
        GlobalVariables = (GlobalVariables) GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
        GlobalVariables.NebType = 1;
        gameObject.AddComponent("UpdateBike");
        GameObject foc = GameObject.Find("Foc_Neb");
        // Destroying the old marker before the new one takes its name keeps repeated selections
        // from piling up arrows.
        if (foc) UnityEngine.Object.Destroy(foc);
        GameObject arrow = UnityEngine.Object.Instantiate(Resources.Load("ArrowFocus")) as GameObject;
        arrow.name = "Foc_Neb";
        arrow.transform.position = transform.position;
        arrow.transform.rotation = transform.rotation;
        arrow.transform.Rotate(Vector3.up * 90, Space.World);
        arrow.transform.parent = transform.parent;
        GameObject[] Parts = GameObject.FindGameObjectsWithTag("BikeParts");
        foreach (GameObject part in Parts)
        {
            part.SendMessage("HideGlass", SendMessageOptions.DontRequireReceiver);
            part.SendMessage("HideEngine", SendMessageOptions.DontRequireReceiver);
        }
    }

    public virtual void Main()
    {
    }
}
