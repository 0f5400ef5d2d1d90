using System;
[System.Serializable]
public class TuningMenu : UnityEngine.MonoBehaviour
{
    public MainCamera MainCamera;
    public UnityEngine.GameObject MM;
    /// <summary>
    /// Pushes the main menu back 20 units, opens the tuning menu under the camera, then removes
    /// both the main menu and this component.
    /// </summary>
    public virtual void Start()
    {
        this.MM = UnityEngine.GameObject.Find("MainMenu");
        // Local z is moved through a copy because localPosition returns a struct value.
        float z = this.MM.transform.localPosition.z - 20;
        UnityEngine.Vector3 vector = this.MM.transform.localPosition;
        vector.z = z;
        this.MM.transform.localPosition = vector;
        UnityEngine.GameObject tuningMenu = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("TuningMenu"));
        tuningMenu.transform.position = UnityEngine.Camera.main.transform.position;
        tuningMenu.transform.rotation = UnityEngine.Camera.main.transform.rotation;
        tuningMenu.transform.parent = UnityEngine.Camera.main.transform;
        tuningMenu.transform.localScale = UnityEngine.Vector3.one;
        // Spelled "TunningMenu" as it stands; lookups by name must match this spelling.
        tuningMenu.name = "TunningMenu";
        UnityEngine.Object.Destroy(this.MM);
        // Destroy only this component; the GameObject it sits on stays.
        UnityEngine.Object.Destroy(this);
    }

    public virtual void Main()
    {
    }
}
