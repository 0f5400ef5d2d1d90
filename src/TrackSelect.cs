using System;
[System.Serializable]
public class TrackSelect : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Records this object's name as the chosen track, then swaps the track menu for a settings
    /// panel parented to the main camera so it follows the view.
    /// </summary>
    public virtual void Start()
    {
        GlobalVariables GlobalVariables = (GlobalVariables)UnityEngine.GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
        GlobalVariables.Track = this.transform.name;
        UnityEngine.GameObject TrackSettings = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("TrackSettings"));
        TrackSettings.transform.position = UnityEngine.Camera.main.transform.position;
        TrackSettings.transform.rotation = UnityEngine.Camera.main.transform.rotation;
        TrackSettings.transform.parent = UnityEngine.Camera.main.transform;
        // Reset after parenting so the panel keeps unit scale under the camera.
        TrackSettings.transform.localScale = new UnityEngine.Vector3(1, 1, 1);
        TrackSettings.name = "TrackSettings";
        UnityEngine.Object.Destroy(UnityEngine.GameObject.Find("TrackMenu"));
    }

    public virtual void Main()
    {
    }
}
