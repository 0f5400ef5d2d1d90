/*
 * Shares a six-entry button array through GlobalVariables, and every frame shifts this object's
 * local x by how far the screen's width-to-height ratio is from 1.666666.
 */
using System;
using UnityEngine;

[Serializable]
public class GameMainMenuInit : MonoBehaviour
{
    private float Swidth;
    private float Sheight;
    private float aspectIndex;
    private GlobalVariables GV;
    
    public virtual System.Collections.IEnumerator Start()
    {
        yield return null;
        GV = (GlobalVariables)(GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables"));
        GV.BTNArray = new int[6];
        GV.BTNlowindex = 1;
        GV.BTNmaxindex = 6;
        // Slot i-1 holds i, so the array reads 1 through 6.
        GV.BTNArray[1 - 1] = 1;
        GV.BTNArray[2 - 1] = 2;
        GV.BTNArray[3 - 1] = 3;
        GV.BTNArray[4 - 1] = 4;
        GV.BTNArray[5 - 1] = 5;
        GV.BTNArray[6 - 1] = 6;
    }
    
    public virtual void Update()
    {
        Swidth = Screen.width * 0.01f;
        Sheight = Screen.height * 0.01f;
        aspectIndex = 1.666666f - Swidth / Sheight;
        // At 1920x1080 the ratio is 1.7778 and aspectIndex is -0.1111, so x becomes 0.528.
        float x = -aspectIndex * 4.75f;
        Vector3 temp = transform.localPosition;
        temp.x = x;
        transform.localPosition = temp;
    }
    
    public virtual void Main()
    {
    }
}
