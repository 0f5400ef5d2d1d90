using System;
using UnityEngine;

/// <summary>
/// The records of the 18 single-player races: best lap, best place, clean race and top speed for
/// each. The prefixes name the track (C City, S Space, W Water, I Ice, J Jungle, Co Collos) and the
/// race (Q, S, F). Statistics writes them, InitMainMenu and MainCamera save and load them and
/// StatLoader shows them.
/// </summary>
[Serializable]
public class RaceStats : MonoBehaviour
{
	public string CQ_Best = "N/A";
	public string CQ_Place = "N/A";
	public string CQ_Clean = "Not Performed";
	public string CQ_Top = "N/A";
	public string CS_Best = "N/A";
	public string CS_Place = "N/A";
	public string CS_Clean = "Not Performed";
	public string CS_Top = "N/A";
	public string CF_Best = "N/A";
	public string CF_Place = "N/A";
	public string CF_Clean = "Not Performed";
	public string CF_Top = "N/A";
	public string SQ_Best = "N/A";
	public string SQ_Place = "N/A";
	public string SQ_Clean = "Not Performed";
	public string SQ_Top = "N/A";
	public string SS_Best = "N/A";
	public string SS_Place = "N/A";
	public string SS_Clean = "Not Performed";
	public string SS_Top = "N/A";
	public string SF_Best = "N/A";
	public string SF_Place = "N/A";
	public string SF_Clean = "Not Performed";
	public string SF_Top = "N/A";
	public string WQ_Best = "N/A";
	public string WQ_Place = "N/A";
	public string WQ_Clean = "Not Performed";
	public string WQ_Top = "N/A";
	public string WS_Best = "N/A";
	public string WS_Place = "N/A";
	public string WS_Clean = "Not Performed";
	public string WS_Top = "N/A";
	public string WF_Best = "N/A";
	public string WF_Place = "N/A";
	public string WF_Clean = "Not Performed";
	public string WF_Top = "N/A";
	public string IQ_Best = "N/A";
	public string IQ_Place = "N/A";
	public string IQ_Clean = "Not Performed";
	public string IQ_Top = "N/A";
	public string IS_Best = "N/A";
	public string IS_Place = "N/A";
	public string IS_Clean = "Not Performed";
	public string IS_Top = "N/A";
	public string IF_Best = "N/A";
	public string IF_Place = "N/A";
	public string IF_Clean = "Not Performed";
	public string IF_Top = "N/A";
	public string JQ_Best = "N/A";
	public string JQ_Place = "N/A";
	public string JQ_Clean = "Not Performed";
	public string JQ_Top = "N/A";
	public string JS_Best = "N/A";
	public string JS_Place = "N/A";
	public string JS_Clean = "Not Performed";
	public string JS_Top = "N/A";
	public string JF_Best = "N/A";
	public string JF_Place = "N/A";
	public string JF_Clean = "Not Performed";
	public string JF_Top = "N/A";
	public string CoQ_Best = "N/A";
	public string CoQ_Place = "N/A";
	public string CoQ_Clean = "Not Performed";
	public string CoQ_Top = "N/A";
	public string CoS_Best = "N/A";
	public string CoS_Place = "N/A";
	public string CoS_Clean = "Not Performed";
	public string CoS_Top = "N/A";
	public string CoF_Best = "N/A";
	public string CoF_Place = "N/A";
	public string CoF_Clean = "Not Performed";
	public string CoF_Top = "N/A";
}
