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
        UnityEngine.GameObject trackSettings = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("TrackSettings"));
        trackSettings.transform.position = UnityEngine.Camera.main.transform.position;
        trackSettings.transform.rotation = UnityEngine.Camera.main.transform.rotation;
        trackSettings.transform.parent = UnityEngine.Camera.main.transform;
        // Reset after parenting so the panel keeps unit scale under the camera.
        trackSettings.transform.localScale = UnityEngine.Vector3.one;
        trackSettings.name = "TrackSettings";
        UnityEngine.Object.Destroy(UnityEngine.GameObject.Find("TrackMenu"));
    }

    public virtual void Main()
    {
    }
}
