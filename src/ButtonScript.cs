/*
 * Turns a scene object into a pressable button: mouse presses, touch messages and a gamepad
 * selection each move it out of its rest position and attach a script component to this object.
 * The script is named by BScriptOnDown on press and BScript on release. Start records the rest
 * position and collider size, and Update snaps back to them unless a touch is held.
 * GlobalVariables supplies the selection index and accept state that Update compares with
 * BTNindex.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class ButtonScript : MonoBehaviour
{
	/// <summary>
	/// Rest position captured in Start. Every press path, and Update, restores it before applying
	/// any offset.
	/// </summary>
	public Vector3 origPosition;
	public Vector3 origSize;
	public BoxCollider BC;
	/// <summary>
	/// Set only by TouchedButton on a name match. While it is true, Update stops restoring the rest
	/// position.
	/// </summary>
	public bool Touched;
	/// <summary>
	/// Guards LastTouched so one touch fires BScript once. TouchedButton clears it on each new
	/// matching touch.
	/// </summary>
	public bool Activated;
	public string BScript;
	public string BScriptOnDown;
	public bool zAxis;
	public float PushValue;
	public AudioClip ButtonS1;
	public AudioClip ButtonS2;
	public int BTNindex;
	private GlobalVariables GVariables;
	/// <summary>
	/// Edge latch for the gamepad accept input. It is set when a script fires and cleared by Update
	/// once AcceptButton is released, so holding accept fires only once.
	/// </summary>
	public bool JoyBtnDown;
    
	public ButtonScript()
	{
		this.PushValue = 0.1f;
	}
    
	public virtual IEnumerator Start()
	{
		this.origPosition = this.transform.localPosition;
		// Requires a BoxCollider on this object; the cast throws for any other collider type.
		this.BC = (BoxCollider) this.collider;
		this.origSize = this.BC.size;
		this.ButtonS2 = (AudioClip) Resources.Load("button-35", typeof(AudioClip));
		this.ButtonS1 = (AudioClip) Resources.Load("button-3", typeof(AudioClip));
		// The shared variables are looked up one frame later, so Update skips its gamepad handling
		// until then.
		yield return null;
		this.GVariables = (GlobalVariables) GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
		yield break;
	}
	
	public virtual void OnMouseExit()
	{
		if (!this.enabled) {
			return;
		}
		this.transform.localPosition = this.origPosition;
		this.BC.size = this.origSize;
	}
	
	public virtual void OnMouseOver()
	{
	}
	
	public virtual void OnMouseDown()
	{
		if (!this.enabled) {
			return;
		}
		// Each press restarts from the rest position, so repeated presses do not stack offsets.
		this.transform.localPosition = this.origPosition;
		this.BC.size = this.origSize;
		if (!this.zAxis) {
			float newX = this.transform.localPosition.x + this.PushValue;
			Vector3 position = this.transform.localPosition;
			position.x = newX;
			this.transform.localPosition = position;
		} else {
			float newZ = this.transform.localPosition.z + this.PushValue;
			Vector3 position = this.transform.localPosition;
			position.z = newZ;
			this.transform.localPosition = position;
		}
		// The collider grows 1.5 times while pressed. OnMouseExit, OnMouseUp and Update put back
		// the original size.
		this.BC.size = this.BC.size * 1.5f;
		if (this.BScriptOnDown != String.Empty) {
			// Any existing instance is destroyed and a fresh one is added, so the named script
			// starts again on each press.
			if (!this.gameObject.GetComponent(this.BScriptOnDown)) {
				this.gameObject.AddComponent(this.BScriptOnDown);
			}
			else
			{
				UnityEngine.Object.Destroy(this.gameObject.GetComponent(this.BScriptOnDown));
				this.gameObject.AddComponent(this.BScriptOnDown);
			}
		}
	}
	
	public virtual void OnMouseUp()
	{
		// The click sound plays even when this component is disabled. The sound object follows the
		// main camera and is destroyed once the clip has finished.
		GameObject soundObject = new GameObject("ButtonSound");
		soundObject.transform.position = Camera.main.transform.position;
		soundObject.transform.parent = Camera.main.transform;
		AudioSource soundSource = (AudioSource) soundObject.AddComponent(typeof(AudioSource));
		soundSource.clip = this.ButtonS1;
		soundSource.spread = 360f;
		soundSource.dopplerLevel = 0.0f;
		soundSource.minDistance = 3f;
		soundSource.maxDistance = 100f;
		soundSource.volume = 1f;
		soundSource.loop = false;
		soundSource.Play();
		UnityEngine.Object.Destroy(soundObject, soundSource.clip.length);
		if (!this.enabled) {
			return;
		}
		this.transform.localPosition = this.origPosition;
		this.BC.size = this.origSize;
		if (this.BScript != String.Empty) {
			if (!this.gameObject.GetComponent(this.BScript)) {
				this.gameObject.AddComponent(this.BScript);
			}
			else
			{
				UnityEngine.Object.Destroy(this.gameObject.GetComponent(this.BScript));
				this.gameObject.AddComponent(this.BScript);
			}
		}
	}
	
	public virtual void TouchedButton(string ButtonName)
	{
		// Only a name match enters the pressed state; any other name clears Touched.
		if (ButtonName == this.transform.name) {
			this.Activated = false;
			this.Touched = true;
			this.transform.localPosition = this.origPosition;
			this.BC.size = this.origSize;
			if (!this.zAxis) {
				float newX = this.transform.localPosition.x + this.PushValue;
				Vector3 position = this.transform.localPosition;
				position.x = newX;
				this.transform.localPosition = position;
			} else {
				float newZ = this.transform.localPosition.z + this.PushValue;
				Vector3 position = this.transform.localPosition;
				position.z = newZ;
				this.transform.localPosition = position;
			}
			this.BC.size = this.BC.size * 1.5f;
			if (this.BScriptOnDown != String.Empty) {
				if (!this.gameObject.GetComponent(this.BScriptOnDown)) {
					this.gameObject.AddComponent(this.BScriptOnDown);
				}
				else
				{
					UnityEngine.Object.Destroy(this.gameObject.GetComponent(this.BScriptOnDown));
					this.gameObject.AddComponent(this.BScriptOnDown);
				}
			}
		}
		else
		{
			this.Touched = false;
		}
	}
	
	public virtual void NotTouched()
	{
		this.Touched = false;
	}
    
	public virtual void LastTouched(string LastTouchedObject)
	{
		this.Touched = false;
		// Fires at most once per touch, because Activated stays true until TouchedButton starts a
		// new one.
		if (LastTouchedObject == this.transform.name && !this.Activated) {
			this.Activated = true;
			this.transform.localPosition = this.origPosition;
			this.BC.size = this.origSize;
			if (this.BScript != String.Empty) {
				if (!this.gameObject.GetComponent(this.BScript)) {
					this.gameObject.AddComponent(this.BScript);
				}
				else
				{
					UnityEngine.Object.Destroy(this.gameObject.GetComponent(this.BScript));
					this.gameObject.AddComponent(this.BScript);
				}
			}
			GameObject soundObject = new GameObject("ButtonSound");
			soundObject.transform.position = Camera.main.transform.position;
			soundObject.transform.parent = Camera.main.transform;
			AudioSource soundSource = (AudioSource) soundObject.AddComponent(typeof(AudioSource));
			soundSource.clip = this.ButtonS1;
			soundSource.spread = 360f;
			soundSource.dopplerLevel = 0.0f;
			soundSource.minDistance = 3f;
			soundSource.maxDistance = 100f;
			soundSource.volume = 1f;
			soundSource.loop = false;
			soundSource.Play();
			UnityEngine.Object.Destroy(soundObject, soundSource.clip.length);
		}
	}
    
	public virtual void Update()
	{
		if (!this.Touched) {
			// Runs every frame, so the offset from OnMouseDown lasts only until the next Update
			// unless TouchedButton has set Touched.
			this.transform.localPosition = this.origPosition;
			this.BC.size = this.origSize;
		}
		if (this.GVariables) {
			if (this.GVariables.JoySelection == this.BTNindex) {
				if (this.GetWorldScale().z != 0) {
					// Dividing by the accumulated z scale keeps the pull-back near 0.2 world
					// units. With a world z scale of 2, the local shift is 0.1.
					float newZ = this.transform.localPosition.z - 0.2f * (1 / this.GetWorldScale().z);
					Vector3 position = this.transform.localPosition;
					position.z = newZ;
					this.transform.localPosition = position;
				}
				if (this.GVariables.AcceptButton && !this.JoyBtnDown) {
					string script = this.BScript;
					if (script == String.Empty) {
						script = this.BScriptOnDown;
					}
					if (!this.gameObject.GetComponent(script)) {
						this.gameObject.AddComponent(script);
					}
					else
					{
						UnityEngine.Object.Destroy(this.gameObject.GetComponent(script));
						this.gameObject.AddComponent(script);
					}
					this.JoyBtnDown = true;
				}
			}
			// Releasing accept re-arms both the selected-button path above and the -10 path below.
			if (!this.GVariables.AcceptButton) {
				this.JoyBtnDown = false;
			}
			// A button with index -10 responds to accept whatever the selection is, once until
			// accept is released.
			if (this.GVariables.AcceptButton && this.BTNindex == -10 && !this.JoyBtnDown) {
				this.gameObject.AddComponent(this.BScript);
				this.JoyBtnDown = true;
			}
		}
	}
	
	public virtual Vector3 GetWorldScale()
	{
		// Multiplies local scales up the parent chain and ignores rotation. A local scale of
		// (1,1,2) under a parent of (2,2,0.5) gives (2,2,1).
		Vector3 scale = this.transform.localScale;
		for (Transform parent = this.transform.parent; parent != null; parent = parent.parent) {
			scale = Vector3.Scale(scale, parent.localScale);
		}
		return scale;
	}
	
	public virtual void Main()
	{
	}
}
