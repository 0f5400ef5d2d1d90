using System;
using UnityEngine;

[Serializable]
public class Neb3 : MonoBehaviour
{
    private GlobalVariables GlobalVariables;
    public MainCamera MainCamera;

    /// <summary>
    /// Same as Neb2, but installs nose part type 2, which is the level where Neb1 stops offering an
    /// upgrade.
    /// </summary>
    public virtual void Start()
    {
        MainCamera = (MainCamera) Camera.main.GetComponent("MainCamera");
        MainCamera.LookAtObj = GameObject.Find("ViewPoint_Neb").transform;
        GlobalVariables = (GlobalVariables) GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
        GlobalVariables.NebType = 2;
        gameObject.AddComponent("UpdateBike");
        // Any earlier Foc_Neb arrow is destroyed first, so only one focus marker exists at a time.
        GameObject foc = GameObject.Find("Foc_Neb");
        if ((bool) foc) UnityEngine.Object.Destroy(foc);
        GameObject logo2 = UnityEngine.Object.Instantiate(Resources.Load("ArrowFocus")) as GameObject;
        logo2.name = "Foc_Neb";
        logo2.transform.position = transform.position;
        logo2.transform.rotation = transform.rotation;
        logo2.transform.Rotate(Vector3.up * 90, Space.World);
        logo2.transform.parent = transform.parent;
        GameObject[] Parts = GameObject.FindGameObjectsWithTag("BikeParts");
        int i = 0;
        for (int count = Parts.Length; i < count; i++)
        {
            Parts[i].SendMessage("HideGlass", SendMessageOptions.DontRequireReceiver);
            Parts[i].SendMessage("HideEngine", SendMessageOptions.DontRequireReceiver);
        }
    }

    public virtual void Main()
    {
    }
}
