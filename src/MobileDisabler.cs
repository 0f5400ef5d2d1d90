/*
 * Deactivates its GameObject at start on hardware without depth render texture support.
 */
using System;
using UnityEngine;

[Serializable]
public class MobileDisabler : MonoBehaviour
{
	public virtual void Start()
	{
		if (!SystemInfo.SupportsRenderTextureFormat(RenderTextureFormat.Depth)) gameObject.active = false;
	}

	public virtual void Main()
	{
	}
}
