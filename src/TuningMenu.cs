/*
 * Runs once on start: moves the main menu 20 units back along its local z, opens the tuning menu
 * resource as a child of the main camera, then destroys the main menu and this component.
 */
using System;
using UnityEngine;
[System.Serializable]
public class TuningMenu : MonoBehaviour
{
    public MainCamera MainCamera;
    public GameObject MM;
    public virtual void Start()
    {
        this.MM = GameObject.Find("MainMenu");
        float z = this.MM.transform.localPosition.z - 20;
        Vector3 vector = this.MM.transform.localPosition;
        vector.z = z;
        this.MM.transform.localPosition = vector;
        GameObject tuningMenu = (GameObject)Instantiate(Resources.Load("TuningMenu"));
        tuningMenu.transform.position = Camera.main.transform.position;
        tuningMenu.transform.rotation = Camera.main.transform.rotation;
        tuningMenu.transform.parent = Camera.main.transform;
        tuningMenu.transform.localScale = Vector3.one;
        // The instance is named TunningMenu, so lookups by name must use this spelling.
        tuningMenu.name = "TunningMenu";
        Destroy(this.MM);
        Destroy(this);
    }

    public virtual void Main()
    {
    }
}
