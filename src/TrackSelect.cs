/*
 * Runs once when this object starts: stores its own name as the selected track, opens the track
 * settings menu as a child of the main camera and removes the track menu object.
 */
using System;
using UnityEngine;
[System.Serializable]
public class TrackSelect : MonoBehaviour
{
    public virtual void Start()
    {
        GlobalVariables GlobalVariables = (GlobalVariables)GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
        GlobalVariables.Track = this.transform.name;
        GameObject trackSettings = (GameObject)Instantiate(Resources.Load("TrackSettings"));
        trackSettings.transform.position = Camera.main.transform.position;
        trackSettings.transform.rotation = Camera.main.transform.rotation;
        trackSettings.transform.parent = Camera.main.transform;
        trackSettings.transform.localScale = Vector3.one;
        // Named so that TrackSettings can find and destroy this object later.
        trackSettings.name = "TrackSettings";
        Destroy(GameObject.Find("TrackMenu"));
    }

    public virtual void Main()
    {
    }
}
