/*
 * Loads a button texture once, draws it at the bottom-left on every GUI pass, and calls
 * HeyzapLib.checkin when it is pressed.
 */
using System;
using UnityEngine;

[Serializable]
public class HeyZapMenu : MonoBehaviour
{
    public Texture HeyZapButton;
    
    public virtual void Start()
    {
        HeyZapButton = (Texture)(Resources.Load("heyzap_circle"));
    }

    public virtual void OnGUI()
    {
        // The background is fully transparent, so only the texture shows.
        GUI.backgroundColor = new Color(0, 0, 0, 0);
        if (GUI.Button(new Rect(10, Screen.height - 91, 81, 81), HeyZapButton))
        {
            HeyzapLib.checkin();
        }
    }

    public virtual void Main()
    {
    }
}
