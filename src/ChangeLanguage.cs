/*
 * One frame after starting, checks whether the shared language setting is 2. If so, it switches
 * this TextMesh to SetText with the font and material loaded from Resources, then shifts its
 * position by TweakPos and rescales it.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class ChangeLanguage : MonoBehaviour
{
	public string SetText;
    private Font SetFont;
    private Material SetMaterial;
	public Vector3 TweakPos;
	public Vector3 TweakScale;
	public float ScaleFactor;
	private GlobalVariables GV;
	
	public ChangeLanguage()
	{
		this.TweakScale = Vector3.zero;
		this.ScaleFactor = 1;
	}
	
	public virtual IEnumerator Start()
	{
		yield return null;
		this.SetFont = (Font)Resources.Load("hline");
	    this.SetMaterial = (Material) Resources.Load("hlineMat");
		this.GV = (GlobalVariables) GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
		if (this.GV.Lang == 2) {
			TextMesh textMesh = (TextMesh) this.gameObject.GetComponent(typeof(TextMesh));
			textMesh.text = this.SetText;
			textMesh.font = this.SetFont;
			this.renderer.material = this.SetMaterial;
			this.transform.localPosition = this.transform.localPosition + this.TweakPos;
			// The defaults leave scale unchanged. With ScaleFactor 0.8 and TweakScale (0,0,0.1), a
			// unit scale becomes (0.8,0.8,0.9).
			this.transform.localScale = this.transform.localScale * this.ScaleFactor + this.TweakScale;
		}
	}
	
	public virtual void Main()
	{
	}
}
