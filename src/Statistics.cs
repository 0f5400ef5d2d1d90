/*
 * Tracks one racer's laps, lap times, top speed and race position every frame, then shows and
 * stores the results once the race ends. Start must run first: it looks up GlobalVariables and
 * AntiLag by object name and copies the lap count. Update reads distance and speed from the
 * FrontDetector object and ranks them against other networked players and AI opponents. ActualLap
 * is only read here, so something outside this class must advance it. Once ActualLap goes past
 * LapCount, Update creates the results display once and starts SetStat once, which fills the
 * labels, awards credits, unlocks tracks and writes RaceStats.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[System.Serializable]
public class Statistics : MonoBehaviour // Statistics
{
	/// <summary>
	/// Cached FrontDetector object; Update retries the lookup every frame while this is null.
	/// </summary>
	public GameObject FD;
	/// <summary>
	/// This racer's progress along the track, copied from FrontDetector.CurrentPosition; a higher
	/// value ranks as further ahead, and it is reset to 0 before lap 1.
	/// </summary>
	public float Dist;
	/// <summary>
	/// Recounted from zero each frame from objects tagged "Player"; AI opponents are never included
	/// in this count.
	/// </summary>
	public int PlayerCount = 1;
	/// <summary>
	/// One-based race rank; it is 0 while ActualLap is below 1.
	/// </summary>
	public int PlayerPOS = 1;
	/// <summary>
	/// Below 1 means the race has not started, 1 to LapCount means it is running, and anything
	/// above LapCount means it has ended.
	/// </summary>
	public int ActualLap;
	/// <summary>
	/// Holds ActualLap as it was at the end of the previous Update, so a change between frames
	/// marks a completed lap.
	/// </summary>
	public int ActualLapLast;
	/// <summary>
	/// The default of 4 is replaced in Start by GlobalVariables.LapCount.
	/// </summary>
	public int LapCount = 4;
	/// <summary>
	/// Highest FrontDetector.Speed seen during running laps; the results show it multiplied by 100
	/// and floored.
	/// </summary>
	public float TopSpeed;
	/// <summary>
	/// Seconds spent in the current lap, summed from Time.deltaTime.
	/// </summary>
	public float CurrentTimeLap;
	/// <summary>
	/// 5000 is a start value that any real lap under 5000 seconds replaces.
	/// </summary>
	public float BestTimeLap = 5000;

	public GUISkin MySkin;

	/// <summary>
	/// Filled in Start from the object named "GlobalGameVariables"; it supplies the lap count,
	/// mode, language, credits and track unlock state.
	/// </summary>
	public GlobalVariables GlobalVariables;
	public AntiLag AntiLag;

	/// <summary>
	/// Set by SetStat; together with SettingStats, it stops the end-of-race coroutine from starting
	/// again.
	/// </summary>
	public bool Finished;

	/// <summary>
	/// Set before StartCoroutine so that frames in the ended branch, which run while SetStat is
	/// still waiting, do not start a second copy.
	/// </summary>
	private bool SettingStats;

	public virtual void Start ()
	{
		Debug.Log("Statistics Running");
		BestTimeLap = 5000;
		// GameObject.Find returns null when no object has that name, so the scene must contain
		// "GlobalGameVariables" with this component, or this line throws.
		GlobalVariables = ((GlobalVariables)GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables"));
		LapCount = GlobalVariables.LapCount;
		// The scene must also contain "NetworkAntiLag"; Update only ever enables this component.
		AntiLag = ((AntiLag)GameObject.Find("NetworkAntiLag").GetComponent("AntiLag"));
	}

	// Finds FrontDector after Load Level, to ensure it exists
	public virtual void OnNetworkLoadedLevel()
	{
		FD = GameObject.Find("FrontDetector");
	}

	/// <summary>
	/// Runs once per frame in this order: count players, maybe enable AntiLag, detect lap changes,
	/// then either rank the racer or handle race end, and finally record the lap for the next
	/// frame.
	/// </summary>
	public virtual void Update ()
	{
		// The count is reset here so it does not grow across frames.
		PlayerCount = 0;
		GameObject[] players = GameObject.FindGameObjectsWithTag("Player");
		GameObject[] aiOpponents = GameObject.FindGameObjectsWithTag("AI");
		foreach (GameObject player in players) {
			PlayerCount++;
		}
		// In multiplayer, AntiLag is enabled once the number of tagged players equals
		// GlobalVariables.PlayerNumber; nothing here disables it again.
		if (!(GlobalVariables.SinglePlayer) && PlayerCount == GlobalVariables.PlayerNumber) {
			AntiLag.enabled = true;
		}
		// Counting Players
		if (ActualLap < 1) {
			PlayerPOS = 0;
			Dist = 0;
		} else {
			// If player finish a Lap, it reset lap time and set Best kap Time
			if (ActualLapLast != ActualLap) {
				// A lap is kept only if it is strictly faster than the best and longer than 10
				// seconds. With a best of 5000, a 72.3 s lap becomes the best, a later 8 s lap is
				// ignored, and a second 72.3 s lap does not replace it. At the 0 to 1 change, the
				// time is 0, so that change is rejected.
				if (!(CurrentTimeLap >= BestTimeLap) && !(CurrentTimeLap <= 10)) {
					BestTimeLap = CurrentTimeLap;
				}
				
				// The reset comes after the comparison, so the new lap starts from 0 and gains
				// this frame's deltaTime just below.
				CurrentTimeLap = 0;
			}

			// -- Race Started - Race Running
			if (ActualLap <= LapCount) {
				CurrentTimeLap += Time.deltaTime;
				
				// Defining player position
				
				if (FD != null) {
					FrontDetector frontDetector = ((FrontDetector)FD.GetComponent("FrontDetector"));
					Dist = frontDetector.CurrentPosition;
					// The negated <= means only a strictly higher speed replaces TopSpeed.
					if (!(frontDetector.Speed <= TopSpeed)) {
						TopSpeed = frontDetector.Speed;
					}
				} else {
					// On a frame without FD, distance and speed are skipped, and the previous Dist
					// is still used for ranking below.
					FD = GameObject.Find("FrontDetector");
				}
				
				
				// Rank starts at 1 and rises by one for each rival strictly ahead.
				PlayerPOS = 1;
				
				// With fewer than two tagged players, both loops are skipped, so AI opponents do
				// not affect the rank and it stays 1.
				if (PlayerCount > 1) {
					foreach (GameObject playerObject in players) {
						PlayerNetworkInit playerInit = (PlayerNetworkInit)playerObject.GetComponent(typeof(PlayerNetworkInit));
						NetworkView playerView = (NetworkView)playerObject.GetComponent("NetworkView");
						// This skips the local player's own object (isMine) and any object missing
						// either component. A tie does not count as ahead: with Dist 120, a rival
						// at 130 adds 1 and a rival at 120 adds nothing.
						if (playerView && playerInit && !(playerView.isMine) && !(Dist >= playerInit.Dist)) {
							PlayerPOS++;
						}
					}
					foreach (GameObject aiObject in aiOpponents) {
						AIOponents aiOponent = ((AIOponents)aiObject.GetComponent("AIOponents"));
						// AI opponents are compared in the same way, using AIPosition as their
						// progress value.
						if (!(Dist >= aiOponent.AIPosition)) {
							PlayerPOS++;
						}
					}
				}
			}
			// ------------------------------
			// -- Race Ended
			else {
				// The spawned instance is renamed "RaceResult" below, so later frames find it and
				// do not spawn another.
				if (!GameObject.Find("RaceResult")) {
					GameObject raceResult = UnityEngine.Object.Instantiate(Resources.Load("RaceResults")) as GameObject;
					// Parenting it to the main camera with an identity local transform places it
					// at the camera's position and makes it follow the camera.
					raceResult.transform.parent = Camera.main.transform;
					raceResult.transform.localPosition = Vector3.zero;
					raceResult.transform.localRotation = Quaternion.identity;
					raceResult.transform.localScale = Vector3.one;
					raceResult.name = "RaceResult";
				}
				
				// Both flags must be false, which limits the coroutine to one start per race end.
				if (!(Finished) && !(SettingStats)) {
					SettingStats = true;
					StartCoroutine_Auto(SetStat()); // After 3 messages check, write results to stats.
				}
			}
			// ------------------------------
		}

		// ------------------------------- Nos somente retorna a saida
		if (PlayerCount > 0) {
			string positionText = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("POS ", PlayerPOS), "/"), PlayerCount);
			string lapText = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("LAP ", ActualLap), "/"), LapCount);
		}
		// This must stay last in Update: the lap-change check at the top of the next frame
		// compares against this value.
		ActualLapLast = ActualLap;
	}

	// AH CORROTIINE, sao usadas para passar o tempo de execucao
	public virtual IEnumerator SetStat ()
	{
		// Each yield resumes on a later frame, so the body runs three frames after the start while
		// Update keeps running.
		yield return null;
		yield return null;
		yield return null;
		Debug.Log("race end");
		// Objects named "RaceStats" and "Bike1" must exist with these components; PB supplies the
		// collision and power-up counts used below.
		RaceStats RS = ((RaceStats)GameObject.Find("RaceStats").GetComponent("RaceStats"));
		PlayerBike PB = ((PlayerBike)GameObject.Find("Bike1").GetComponent("PlayerBike"));
		// These split the best lap into minutes, whole seconds and hundredths, the last two of two
		// digits each. Example: 83.456 s gives 1, 23 and 45 (45.6 truncated), shown as "1:23.45",
		// and 64.05 s shows as "1:04.05". If no lap ever replaced the 5000 start value, this shows
		// 83:20.00.
		int minutes = (int)(Mathf.Floor(BestTimeLap / 60));
		int wholeSeconds = (int)(BestTimeLap - (minutes * 60));
		string seconds = wholeSeconds.ToString("00");
		string mseconds = ((int)(((BestTimeLap - ((wholeSeconds) + (minutes * 60)))) * 100)).ToString("00");
		// These labels are looked up by name and must exist when the body runs.
		TextMesh BL = ((TextMesh)GameObject.Find("BestLap").GetComponent(typeof(TextMesh)));
		TextMesh TS = ((TextMesh)GameObject.Find("TopSpeed").GetComponent(typeof(TextMesh)));
		TextMesh PO = ((TextMesh)GameObject.Find("Position").GetComponent(typeof(TextMesh)));
		TextMesh CO = ((TextMesh)GameObject.Find("Collisions").GetComponent(typeof(TextMesh)));
		TextMesh PU = ((TextMesh)GameObject.Find("PowerUps").GetComponent(typeof(TextMesh)));
		
		// Only language values 1 and 2 set these labels; any other value leaves them as they are.
		if (GlobalVariables.Lang == 1)
		{
			BL.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(" Best Lap:    ", minutes), ":"), seconds), "."), mseconds);
			// TopSpeed 0.874 shows as "87 Kmh".
			TS.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(" Top Speed:  ", Mathf.Floor(TopSpeed * 100)), " Kmh");
			PO.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(" Position:     ", PlayerPOS), "/"), PlayerCount);
			CO.text = RuntimeServices.op_Addition(" Collisions:   ", PB.CollisionCount);
			PU.text = RuntimeServices.op_Addition(" PowerUps:  ", PB.PowerUps);
		}
		if (GlobalVariables.Lang == 2)
		{
			BL.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(" 최고 lap:   ", minutes), ":"), seconds), "."), mseconds);
			TS.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(" 최고 속도:  ", Mathf.Floor(TopSpeed * 100)), " Kmh");
			PO.text = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(" 위치:      ", PlayerPOS), "/"), PlayerCount);
			CO.text = RuntimeServices.op_Addition(" 충돌:       ", PB.CollisionCount);
			PU.text = RuntimeServices.op_Addition(" PowerUps:  ", PB.PowerUps);
		}
		
		TextMesh CT = ((TextMesh)GameObject.Find("CreditsTotal").GetComponent(typeof(TextMesh)));
		// Credits are 100 per power-up, minus 20 per collision, plus 500 times (4 minus the
		// position clamped to 1..3). For 3 power-ups, 2 collisions and first place: 300 − 40 +
		// 1500 = 1760. Fifth place clamps to 3 and adds 500.
		int CreditsCounter = PB.PowerUps * 100 - PB.CollisionCount * 20 + (4 - Mathf.Clamp(PlayerPOS, 1, 3)) * 500;
		// A run with no collisions earns 200 extra credits.
		if (PB.CollisionCount == 0) {
			CreditsCounter += 200;
		}

		// In "Generate" and "Tutorial" races, the credit label shows a not-applicable text and
		// nothing is added to GlobalVariables.Credits.
		if (GlobalVariables.RaceType == "Generate" || GlobalVariables.RaceType == "Tutorial") {
			if (GlobalVariables.Lang == 1) {
				CT.text = RuntimeServices.op_Addition(" Credits:       ", "N/A");
			}
			if (GlobalVariables.Lang == 2) {
				CT.text = RuntimeServices.op_Addition(" 신용:       ", "허용되지");
			}
		} else {
			if (GlobalVariables.Lang == 1) {
				CT.text = RuntimeServices.op_Addition(" Credits:       ", CreditsCounter);
			}
			if (GlobalVariables.Lang == 2) {
				CT.text = RuntimeServices.op_Addition(" 신용:       ", CreditsCounter);
			}
			// Only the other race types add the earned credits to the stored total; the total can
			// drop if the formula is negative.
			GlobalVariables.Credits = GlobalVariables.Credits + CreditsCounter;
		}
		
		// A top-three finish unlocks one more track, but only when racing the highest unlocked
		// track. With TrackUnlocked 2, SelectedTrack 2 and third place, TrackUnlocked becomes 3;
		// replaying track 1 unlocks nothing.
		if (PlayerPOS < 4 && GlobalVariables.TrackUnlocked == GlobalVariables.SelectedTrack) {
			Debug.Log("TrackUnlocked");
			GlobalVariables.TrackUnlocked = GlobalVariables.TrackUnlocked + 1;
		}

		// Each RaceType code selects its own set of RaceStats fields, filled in the same way: the
		// best lap as m:ss.hh, the place as position/players, the clean flag and the top speed.
		if (GlobalVariables.RaceType == "SP_CQ") {
			Finished = true;
			RS.CQ_Best = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, minutes), ":"), seconds), "."), mseconds);
			RS.CQ_Place = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, PlayerPOS), "/"), PlayerCount);
			// Zero or one collision counts as clean; two or more gives "Not Performed".
			if (PB.CollisionCount < 2) RS.CQ_Clean = "Yes";
			else RS.CQ_Clean = "Not Performed";
			RS.CQ_Top = RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, Mathf.Floor(TopSpeed * 100)), " Kmh");
		}
		if (GlobalVariables.RaceType == "SP_CS") {
			Finished = true;
			RS.CS_Best = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, minutes), ":"), seconds), "."), mseconds);
			RS.CS_Place = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, PlayerPOS), "/"), PlayerCount);
			if (PB.CollisionCount < 2) RS.CS_Clean = "Yes";
			else RS.CS_Clean = "Not Performed";
			RS.CS_Top = RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, Mathf.Floor(TopSpeed * 100)), " Kmh");
		}
		if (GlobalVariables.RaceType == "SP_CF") {
			Finished = true;
			RS.CF_Best = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, minutes), ":"), seconds), "."), mseconds);
			RS.CF_Place = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, PlayerPOS), "/"), PlayerCount);
			if (PB.CollisionCount < 2) RS.CF_Clean = "Yes";
			else RS.CF_Clean = "Not Performed";
			RS.CF_Top = RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, Mathf.Floor(TopSpeed * 100)), " Kmh");
		}
		if (GlobalVariables.RaceType == "SP_SQ") {
			Finished = true;
			RS.SQ_Best = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, minutes), ":"), seconds), "."), mseconds);
			RS.SQ_Place = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, PlayerPOS), "/"), PlayerCount);
			if (PB.CollisionCount < 2) RS.SQ_Clean = "Yes";
			else RS.SQ_Clean = "Not Performed";
			RS.SQ_Top = RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, Mathf.Floor(TopSpeed * 100)), " Kmh");
		}
		if (GlobalVariables.RaceType == "SP_SS") {
			Finished = true;
			RS.SS_Best = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, minutes), ":"), seconds), "."), mseconds);
			RS.SS_Place = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, PlayerPOS), "/"), PlayerCount);
			if (PB.CollisionCount < 2) RS.SS_Clean = "Yes";
			else RS.SS_Clean = "Not Performed";
			RS.SS_Top = RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, Mathf.Floor(TopSpeed * 100)), " Kmh");
		}
		if (GlobalVariables.RaceType == "SP_SF") {
			Finished = true;
			RS.SF_Best = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, minutes), ":"), seconds), "."), mseconds);
			RS.SF_Place = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, PlayerPOS), "/"), PlayerCount);
			if (PB.CollisionCount < 2) RS.SF_Clean = "Yes";
			else RS.SF_Clean = "Not Performed";
			RS.SF_Top = RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, Mathf.Floor(TopSpeed * 100)), " Kmh");
		}
		if (GlobalVariables.RaceType == "SP_WQ") {
			Finished = true;
			RS.WQ_Best = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, minutes), ":"), seconds), "."), mseconds);
			RS.WQ_Place = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, PlayerPOS), "/"), PlayerCount);
			if (PB.CollisionCount < 2) RS.WQ_Clean = "Yes";
			else RS.WQ_Clean = "Not Performed";
			RS.WQ_Top = RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, Mathf.Floor(TopSpeed * 100)), " Kmh");
		}
		if (GlobalVariables.RaceType == "SP_WS") {
			Finished = true;
			RS.WS_Best = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, minutes), ":"), seconds), "."), mseconds);
			RS.WS_Place = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, PlayerPOS), "/"), PlayerCount);
			if (PB.CollisionCount < 2) RS.WS_Clean = "Yes";
			else RS.WS_Clean = "Not Performed";
			RS.WS_Top = RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, Mathf.Floor(TopSpeed * 100)), " Kmh");
		}
		if (GlobalVariables.RaceType == "SP_WF") {
			Finished = true;
			RS.WF_Best = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, minutes), ":"), seconds), "."), mseconds);
			RS.WF_Place = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, PlayerPOS), "/"), PlayerCount);
			if (PB.CollisionCount < 2) RS.WF_Clean = "Yes";
			else RS.WF_Clean = "Not Performed";
			RS.WF_Top = RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, Mathf.Floor(TopSpeed * 100)), " Kmh");
		}
		if (GlobalVariables.RaceType == "SP_IQ") {
			Finished = true;
			RS.IQ_Best = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, minutes), ":"), seconds), "."), mseconds);
			RS.IQ_Place = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, PlayerPOS), "/"), PlayerCount);
			if (PB.CollisionCount < 2) RS.IQ_Clean = "Yes";
			else RS.IQ_Clean = "Not Performed";
			RS.IQ_Top = RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, Mathf.Floor(TopSpeed * 100)), " Kmh");
		}
		if (GlobalVariables.RaceType == "SP_IS") {
			Finished = true;
			RS.IS_Best = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, minutes), ":"), seconds), "."), mseconds);
			RS.IS_Place = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, PlayerPOS), "/"), PlayerCount);
			if (PB.CollisionCount < 2) RS.IS_Clean = "Yes";
			else RS.IS_Clean = "Not Performed";
			RS.IS_Top = RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, Mathf.Floor(TopSpeed * 100)), " Kmh");
		}
		if (GlobalVariables.RaceType == "SP_IF") {
			Finished = true;
			RS.IF_Best = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, minutes), ":"), seconds), "."), mseconds);
			RS.IF_Place = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, PlayerPOS), "/"), PlayerCount);
			if (PB.CollisionCount < 2) RS.IF_Clean = "Yes";
			else RS.IF_Clean = "Not Performed";
			RS.IF_Top = RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, Mathf.Floor(TopSpeed * 100)), " Kmh");
		}
		if (GlobalVariables.RaceType == "SP_JQ") {
			Finished = true;
			RS.JQ_Best = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, minutes), ":"), seconds), "."), mseconds);
			RS.JQ_Place = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, PlayerPOS), "/"), PlayerCount);
			if (PB.CollisionCount < 2) RS.JQ_Clean = "Yes";
			else RS.JQ_Clean = "Not Performed";
			RS.JQ_Top = RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, Mathf.Floor(TopSpeed * 100)), " Kmh");
		}
		if (GlobalVariables.RaceType == "SP_JS") {
			Finished = true;
			RS.JS_Best = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, minutes), ":"), seconds), "."), mseconds);
			RS.JS_Place = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, PlayerPOS), "/"), PlayerCount);
			if (PB.CollisionCount < 2) RS.JS_Clean = "Yes";
			else RS.JS_Clean = "Not Performed";
			RS.JS_Top = RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, Mathf.Floor(TopSpeed * 100)), " Kmh");
		}
		if (GlobalVariables.RaceType == "SP_JF") {
			Finished = true;
			RS.JF_Best = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, minutes), ":"), seconds), "."), mseconds);
			RS.JF_Place = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, PlayerPOS), "/"), PlayerCount);
			if (PB.CollisionCount < 2) RS.JF_Clean = "Yes";
			else RS.JF_Clean = "Not Performed";
			RS.JF_Top = RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, Mathf.Floor(TopSpeed * 100)), " Kmh");
		}
		// The codes are compared as exact strings, so a RaceType that matches none of these blocks
		// writes no RaceStats fields.
		if (GlobalVariables.RaceType == "SP_CoQ") {
			Finished = true;
			RS.CoQ_Best = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, minutes), ":"), seconds), "."), mseconds);
			RS.CoQ_Place = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, PlayerPOS), "/"), PlayerCount);
			if (PB.CollisionCount < 2) RS.CoQ_Clean = "Yes";
			else RS.CoQ_Clean = "Not Performed";
			RS.CoQ_Top = RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, Mathf.Floor(TopSpeed * 100)), " Kmh");
		}
		if (GlobalVariables.RaceType == "SP_CoS") {
			Finished = true;
			RS.CoS_Best = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, minutes), ":"), seconds), "."), mseconds);
			RS.CoS_Place = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, PlayerPOS), "/"), PlayerCount);
			if (PB.CollisionCount < 2) RS.CoS_Clean = "Yes";
			else RS.CoS_Clean = "Not Performed";
			RS.CoS_Top = RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, Mathf.Floor(TopSpeed * 100)), " Kmh");
		}
		if (GlobalVariables.RaceType == "SP_CoF") {
			Finished = true;
			RS.CoF_Best = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, minutes), ":"), seconds), "."), mseconds);
			RS.CoF_Place = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, PlayerPOS), "/"), PlayerCount);
			if (PB.CollisionCount < 2) RS.CoF_Clean = "Yes";
			else RS.CoF_Clean = "Not Performed";
			RS.CoF_Top = RuntimeServices.op_Addition(RuntimeServices.op_Addition(string.Empty, Mathf.Floor(TopSpeed * 100)), " Kmh");
		}
		// Finished is set for every race type, including those without a RaceStats block, so
		// Update's guard stays closed after this.
		Finished = true;
	}
	
}
