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
        UnityEngine.GameObject TuningMenu;
        this.MM = UnityEngine.GameObject.Find("MainMenu");
        // Local z is moved through a copy because localPosition returns a struct value.
        float z = this.MM.transform.localPosition.z - 20;
        UnityEngine.Vector3 vector = this.MM.transform.localPosition;
        vector.z = z;
        this.MM.transform.localPosition = vector;
        TuningMenu = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("TuningMenu"));
        TuningMenu.transform.position = UnityEngine.Camera.main.transform.position;
        TuningMenu.transform.rotation = UnityEngine.Camera.main.transform.rotation;
        TuningMenu.transform.parent = UnityEngine.Camera.main.transform;
        TuningMenu.transform.localScale = new UnityEngine.Vector3(1, 1, 1);
        // Spelled "TunningMenu" as it stands; lookups by name must match this spelling.
        TuningMenu.name = "TunningMenu";
        UnityEngine.Object.Destroy(this.MM);
        // Destroy only this component; the GameObject it sits on stays.
        UnityEngine.Object.Destroy(this);
    }

    public virtual void Main()
    {
    }
}
