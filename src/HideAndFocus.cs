/*
 * While the main camera's LookAtObj is this object, the object stays hidden with its ButtonScript
 * disabled, shifted 0.4 along local x from its start. Once the camera looks elsewhere, it moves
 * back, reappears, re-enables its ButtonScript and removes this component.
 */
using System;
using UnityEngine;

[Serializable]
public class HideAndFocus : MonoBehaviour
{
    public MainCamera MainCamera;
    public ButtonScript ThisButton;
    public Vector3 InitPos;
    
    public virtual void Start()
    {
        ThisButton = (ButtonScript)(GetComponent("ButtonScript"));
        ThisButton.enabled = false;
        renderer.enabled = false;
        InitPos = transform.localPosition;
        this.MainCamera = (MainCamera)(Camera.main.GetComponent("MainCamera"));
        this.MainCamera.LookAtObj = transform;
        GameObject[] texts = GameObject.FindGameObjectsWithTag("Texts");
        for (int i = 0; i < texts.Length; i++)
        {
            // DontRequireReceiver keeps tagged objects that have no ShowText method from raising
            // errors.
            texts[i].SendMessage("ShowText", SendMessageOptions.DontRequireReceiver);
        }
    }

    public virtual void Update()
    {
        if (this.MainCamera.LookAtObj == transform)
        {
            float x = InitPos.x + 0.4f;
            Vector3 temp = transform.localPosition;
            temp.x = x;
            transform.localPosition = temp;
        }
        else
        {
            transform.localPosition = InitPos;
            renderer.enabled = true;
            ThisButton.enabled = true;
            ThisButton.Activated = false;
            // Destroys only this component, not the GameObject, so the reset runs once.
            UnityEngine.Object.Destroy(this);
        }
    }

    public virtual void Main()
    {
    }
}
