/*
 * Shows the detector's speed as a camera-facing Km/h text label, removed in multiplayer when the
 * bike's NetworkView belongs to another player.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class SpeedMeter : MonoBehaviour
{
	public virtual void Start()
	{
		GlobalVariables = (GlobalVariables) GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
		FrontDetectorScript = (FrontDetector) FrontDetector.GetComponent("FrontDetector");
		NetView = (NetworkView) Bike.GetComponent("NetworkView");
		// In multiplayer only the local player's bike keeps its meter.
		if (!GlobalVariables.SinglePlayer && !NetView.isMine)
			Object.Destroy(gameObject);
		TM = (TextMesh) transform.GetComponent("TextMesh");
	}

	public virtual void Update()
	{
		// Speed is scaled by 100 and truncated: 0.456 shows as 45 Km/h.
		Speed = (int) (FrontDetectorScript.Speed*100);
		TM.text = Speed + " Km/h";
		transform.rotation = Camera.main.transform.rotation;
	}

	public GameObject FrontDetector;
	public GameObject Bike;
	private FrontDetector FrontDetectorScript;
	private NetworkView NetView;
	private int Speed;
	private TextMesh TM;
	private GlobalVariables GlobalVariables;

	public virtual void Main()
	{
	}
}
