/*
 * Pushes the MainMenu object 20 units back in local z and spawns the GameType prefab at the main
 * camera, parented to the camera so it follows it.
 */
using System;
using UnityEngine;

[Serializable]
public class GameType : MonoBehaviour
{
    public GameObject MM;
    
    public virtual void Start()
    {
        MM = GameObject.Find("MainMenu");
        Vector3 temp = MM.transform.localPosition;
        temp.z = MM.transform.localPosition.z - 20;
        MM.transform.localPosition = temp;
        GameObject gameType = (GameObject)Instantiate(Resources.Load("GameType"), Camera.main.transform.position, Camera.main.transform.rotation);
        gameType.transform.parent = Camera.main.transform;
        gameType.name = "GameType";
    }

    public virtual void Main()
    {
    }
}
