/*
 * Moves player state between GlobalVariables, RaceStats and PlayerPrefs from a coroutine Start. If
 * no object named GlobalGameVariables exists, it instantiates one from Resources. When a nonzero
 * PlayedTimes has been stored, it then loads settings, part types, colors and 72 RaceStats
 * strings, adds UpdateBike and applies a quality preset. If the object already exists, it resets
 * five mode flags, counts another play and writes the same values back under the same keys. Both
 * branches wait four frames first and look up RaceStats by name, so the load and save key lists
 * must stay in step.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class InitMainMenu : MonoBehaviour
{
    /// <summary>
    /// Unity runs an IEnumerator Start as a coroutine, so each yield return null below resumes on
    /// the next frame.
    /// </summary>
    public virtual IEnumerator Start()
    {
        // Requests 60 frames per second before either branch runs.
        Application.targetFrameRate = 60;
        // GameObject.Find returns null when no active object has that name, and a null Unity
        // Object converts to false, so this branch runs only when the shared object is missing.
        if (!GameObject.Find("GlobalGameVariables"))
        {
            // Instantiate returns an Object; the as cast gives null if the resource is not a
            // GameObject, and the next line would then throw.
            GameObject GGV = Instantiate(Resources.Load("GlobalGameVariables")) as GameObject;
            // Renaming drops the (Clone) suffix that Instantiate adds, which every
            // GameObject.Find("GlobalGameVariables") in these scripts depends on.
            GGV.name = "GlobalGameVariables";
            GlobalVariables GVariables2 = (GlobalVariables)(GGV.GetComponent("GlobalVariables"));
            // GetInt returns 0 for a missing key, so a first run with nothing saved skips loading
            // and keeps the prefab's defaults; it also skips UpdateBike and the quality presets
            // below.
            if (PlayerPrefs.GetInt("PlayedTimes") != 0)
            {
                // The object already exists under its name during these four frames, so scripts
                // that find it early, as GameMainMenuInit does after one frame, see prefab values
                // until loading finishes.
                yield return null;
                yield return null;
                yield return null;
                yield return null;
                Debug.Log("Loading");
                GVariables2.PlayedTimes = GVariables2.PlayedTimes + 1;
                // GetString gives an empty string and GetInt gives 0 for any key never saved.
                GVariables2.PlayerName = PlayerPrefs.GetString("PlayerName");
                GVariables2.remoteIP = PlayerPrefs.GetString("remoteIP");
                GVariables2.remotePort = PlayerPrefs.GetInt("remotePort");
                GVariables2.Visibility = PlayerPrefs.GetInt("Visibility");
                GVariables2.Vibrations = PlayerPrefs.GetInt("Vibrations");
                // Booleans are stored as integers; any value above zero reads back as true,
                // matching the 1 or 0 written by the save branch.
                GVariables2.Particles = PlayerPrefs.GetInt("Particles") > 0;
                GVariables2.Environment = PlayerPrefs.GetInt("Environment") > 0;
                GVariables2.Gyro = PlayerPrefs.GetInt("Gyro") > 0;
                GVariables2.Volume = PlayerPrefs.GetInt("Volume");
                // AudioListener.volume runs from 0 to 1, so the stored integer is scaled by 0.01:
                // a Volume of 75 sets 0.75.
                AudioListener.volume = GVariables2.Volume * 0.01f;
                GVariables2.Quality = PlayerPrefs.GetInt("Quality");
                GVariables2.SelectedTrack = PlayerPrefs.GetInt("SelectedTrack");
                // A stored 0, or a missing key, becomes track 1.
                if (GVariables2.SelectedTrack == 0)
                {
                    GVariables2.SelectedTrack = 1;
                }
                GVariables2.Credits = PlayerPrefs.GetInt("Credits");
                // Each part type is a plain integer, 0 when never saved.
                GVariables2.JetType = PlayerPrefs.GetInt("JetType");
                GVariables2.CoolingType = PlayerPrefs.GetInt("CoolingType");
                GVariables2.NebType = PlayerPrefs.GetInt("NebType");
                GVariables2.PowerCellType = PlayerPrefs.GetInt("PowerCellType");
                GVariables2.TailType = PlayerPrefs.GetInt("TailType");
                GVariables2.UpWingsType = PlayerPrefs.GetInt("UpWingsType");
                GVariables2.WingsType = PlayerPrefs.GetInt("WingsType");
                GVariables2.StabilizerType = PlayerPrefs.GetInt("StabilizerType");
                GVariables2.GlassType = PlayerPrefs.GetInt("GlassType");
                GVariables2.TrackUnlocked = PlayerPrefs.GetInt("TrackUnlocked");
                GVariables2.PlayedTimes = PlayerPrefs.GetInt("PlayedTimes");
                GVariables2.mpWelcome = PlayerPrefs.GetInt("mpWelcome") > 0;
                // Colors are read red, blue, green and saved red, green, blue; each has its own
                // key, so the order does not matter.
                GVariables2.ColorRed = PlayerPrefs.GetInt("ColorRed");
                GVariables2.ColorBlue = PlayerPrefs.GetInt("ColorBlue");
                GVariables2.ColorGreen = PlayerPrefs.GetInt("ColorGreen");
                // RaceStats must exist and be active by now; if Find returns null the coroutine
                // throws here, and none of the stats, UpdateBike or quality settings that follow
                // are applied.
                RaceStats RS2 = (RaceStats)(GameObject.Find("RaceStats").GetComponent("RaceStats"));
                // Each of the 72 RaceStats strings uses its own field name as its key: the six
                // prefixes C, S, W, I, J and Co, times Q, S and F, times Best, Place, Clean and
                // Top.
                RS2.CQ_Best = PlayerPrefs.GetString("CQ_Best");
                RS2.CQ_Place = PlayerPrefs.GetString("CQ_Place");
                RS2.CQ_Clean = PlayerPrefs.GetString("CQ_Clean");
                RS2.CQ_Top = PlayerPrefs.GetString("CQ_Top");
                RS2.CS_Best = PlayerPrefs.GetString("CS_Best");
                RS2.CS_Place = PlayerPrefs.GetString("CS_Place");
                RS2.CS_Clean = PlayerPrefs.GetString("CS_Clean");
                RS2.CS_Top = PlayerPrefs.GetString("CS_Top");
                RS2.CF_Best = PlayerPrefs.GetString("CF_Best");
                RS2.CF_Place = PlayerPrefs.GetString("CF_Place");
                RS2.CF_Clean = PlayerPrefs.GetString("CF_Clean");
                RS2.CF_Top = PlayerPrefs.GetString("CF_Top");
                RS2.SQ_Best = PlayerPrefs.GetString("SQ_Best");
                RS2.SQ_Place = PlayerPrefs.GetString("SQ_Place");
                RS2.SQ_Clean = PlayerPrefs.GetString("SQ_Clean");
                RS2.SQ_Top = PlayerPrefs.GetString("SQ_Top");
                RS2.SS_Best = PlayerPrefs.GetString("SS_Best");
                RS2.SS_Place = PlayerPrefs.GetString("SS_Place");
                RS2.SS_Clean = PlayerPrefs.GetString("SS_Clean");
                RS2.SS_Top = PlayerPrefs.GetString("SS_Top");
                RS2.SF_Best = PlayerPrefs.GetString("SF_Best");
                RS2.SF_Place = PlayerPrefs.GetString("SF_Place");
                RS2.SF_Clean = PlayerPrefs.GetString("SF_Clean");
                RS2.SF_Top = PlayerPrefs.GetString("SF_Top");
                RS2.WQ_Best = PlayerPrefs.GetString("WQ_Best");
                RS2.WQ_Place = PlayerPrefs.GetString("WQ_Place");
                RS2.WQ_Clean = PlayerPrefs.GetString("WQ_Clean");
                RS2.WQ_Top = PlayerPrefs.GetString("WQ_Top");
                RS2.WS_Best = PlayerPrefs.GetString("WS_Best");
                RS2.WS_Place = PlayerPrefs.GetString("WS_Place");
                RS2.WS_Clean = PlayerPrefs.GetString("WS_Clean");
                RS2.WS_Top = PlayerPrefs.GetString("WS_Top");
                RS2.WF_Best = PlayerPrefs.GetString("WF_Best");
                RS2.WF_Place = PlayerPrefs.GetString("WF_Place");
                RS2.WF_Clean = PlayerPrefs.GetString("WF_Clean");
                RS2.WF_Top = PlayerPrefs.GetString("WF_Top");
                RS2.IQ_Best = PlayerPrefs.GetString("IQ_Best");
                RS2.IQ_Place = PlayerPrefs.GetString("IQ_Place");
                RS2.IQ_Clean = PlayerPrefs.GetString("IQ_Clean");
                RS2.IQ_Top = PlayerPrefs.GetString("IQ_Top");
                RS2.IS_Best = PlayerPrefs.GetString("IS_Best");
                RS2.IS_Place = PlayerPrefs.GetString("IS_Place");
                RS2.IS_Clean = PlayerPrefs.GetString("IS_Clean");
                RS2.IS_Top = PlayerPrefs.GetString("IS_Top");
                RS2.IF_Best = PlayerPrefs.GetString("IF_Best");
                RS2.IF_Place = PlayerPrefs.GetString("IF_Place");
                RS2.IF_Clean = PlayerPrefs.GetString("IF_Clean");
                RS2.IF_Top = PlayerPrefs.GetString("IF_Top");
                RS2.JQ_Best = PlayerPrefs.GetString("JQ_Best");
                RS2.JQ_Place = PlayerPrefs.GetString("JQ_Place");
                RS2.JQ_Clean = PlayerPrefs.GetString("JQ_Clean");
                RS2.JQ_Top = PlayerPrefs.GetString("JQ_Top");
                RS2.JS_Best = PlayerPrefs.GetString("JS_Best");
                RS2.JS_Place = PlayerPrefs.GetString("JS_Place");
                RS2.JS_Clean = PlayerPrefs.GetString("JS_Clean");
                RS2.JS_Top = PlayerPrefs.GetString("JS_Top");
                RS2.JF_Best = PlayerPrefs.GetString("JF_Best");
                RS2.JF_Place = PlayerPrefs.GetString("JF_Place");
                RS2.JF_Clean = PlayerPrefs.GetString("JF_Clean");
                RS2.JF_Top = PlayerPrefs.GetString("JF_Top");
                // The Co keys are distinct from the C keys, so CoQ_Best and CQ_Best never
                // overwrite each other.
                RS2.CoQ_Best = PlayerPrefs.GetString("CoQ_Best");
                RS2.CoQ_Place = PlayerPrefs.GetString("CoQ_Place");
                RS2.CoQ_Clean = PlayerPrefs.GetString("CoQ_Clean");
                RS2.CoQ_Top = PlayerPrefs.GetString("CoQ_Top");
                RS2.CoS_Best = PlayerPrefs.GetString("CoS_Best");
                RS2.CoS_Place = PlayerPrefs.GetString("CoS_Place");
                RS2.CoS_Clean = PlayerPrefs.GetString("CoS_Clean");
                RS2.CoS_Top = PlayerPrefs.GetString("CoS_Top");
                RS2.CoF_Best = PlayerPrefs.GetString("CoF_Best");
                RS2.CoF_Place = PlayerPrefs.GetString("CoF_Place");
                RS2.CoF_Clean = PlayerPrefs.GetString("CoF_Clean");
                RS2.CoF_Top = PlayerPrefs.GetString("CoF_Top");
                // AddComponent by name attaches UpdateBike to this object; it is reached only when
                // saved data was loaded.
                this.gameObject.AddComponent("UpdateBike");
                // Only the exact values 1, 33, 66 and 100 change QualitySettings; any other stored
                // value, including 0, leaves the current settings in place.
                if (GVariables2.Quality == 1)
                {
                    // A masterTextureLimit of 2 drops two mipmap levels, so a 1024 texture renders
                    // at 256; 1 gives 512 and 0 gives full size.
                    QualitySettings.masterTextureLimit = 2;
                    // The pixel light budget is 0 for Quality 1, 33 and 66, and 1 only for Quality
                    // 100.
                    QualitySettings.pixelLightCount = 0;
                }
                if (GVariables2.Quality == 33)
                {
                    QualitySettings.masterTextureLimit = 1;
                    QualitySettings.pixelLightCount = 0;
                }
                if (GVariables2.Quality == 66)
                {
                    QualitySettings.masterTextureLimit = 0;
                    QualitySettings.pixelLightCount = 0;
                }
                if (GVariables2.Quality == 100)
                {
                    QualitySettings.masterTextureLimit = 0;
                    QualitySettings.pixelLightCount = 1;
                }
            }
        }
        else
        {
            // Reached when GlobalGameVariables already exists as this Start runs; the four-frame
            // wait comes before any value is read.
            yield return null;
            yield return null;
            yield return null;
            yield return null;
            Debug.Log("Saving");
            // Looked up again by name, since GGV from the other branch is not in scope here.
            GlobalVariables GVariables = (GlobalVariables)(GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables"));
            // These five flags are reset here and are not among the saved keys.
            GVariables.Server = false;
            GVariables.SinglePlayer = false;
            GVariables.PassShieldMode = false;
            GVariables.SpeedShieldMode = false;
            GVariables.HardCoreMode = false;
            // Counting the play before saving means a PlayedTimes of 0 in memory is stored as 1,
            // so a later run's check above takes the load branch.
            GVariables.PlayedTimes = GVariables.PlayedTimes + 1;
            // These keys match the ones the load branch reads, one for one; a field added to one
            // list needs the same key in the other.
            PlayerPrefs.SetString("PlayerName", GVariables.PlayerName);
            PlayerPrefs.SetString("remoteIP", GVariables.remoteIP);
            PlayerPrefs.SetInt("remotePort", GVariables.remotePort);
            PlayerPrefs.SetInt("Visibility", GVariables.Visibility);
            PlayerPrefs.SetInt("Vibrations", GVariables.Vibrations);
            // Booleans go out as 1 or 0, so the load branch's greater-than-zero test restores
            // them.
            PlayerPrefs.SetInt("Particles", GVariables.Particles ? 1 : 0);
            PlayerPrefs.SetInt("Environment", GVariables.Environment ? 1 : 0);
            PlayerPrefs.SetInt("Gyro", GVariables.Gyro ? 1 : 0);
            PlayerPrefs.SetInt("Volume", GVariables.Volume);
            // Quality is saved as whatever integer GlobalVariables holds; only 1, 33, 66 and 100
            // have an effect when it is loaded.
            PlayerPrefs.SetInt("Quality", GVariables.Quality);
            PlayerPrefs.SetInt("SelectedTrack", GVariables.SelectedTrack);
            PlayerPrefs.SetInt("Credits", GVariables.Credits);
            PlayerPrefs.SetInt("JetType", GVariables.JetType);
            PlayerPrefs.SetInt("CoolingType", GVariables.CoolingType);
            PlayerPrefs.SetInt("NebType", GVariables.NebType);
            PlayerPrefs.SetInt("PowerCellType", GVariables.PowerCellType);
            PlayerPrefs.SetInt("TailType", GVariables.TailType);
            PlayerPrefs.SetInt("UpWingsType", GVariables.UpWingsType);
            PlayerPrefs.SetInt("WingsType", GVariables.WingsType);
            PlayerPrefs.SetInt("StabilizerType", GVariables.StabilizerType);
            PlayerPrefs.SetInt("GlassType", GVariables.GlassType);
            PlayerPrefs.SetInt("TrackUnlocked", GVariables.TrackUnlocked);
            PlayerPrefs.SetInt("PlayedTimes", GVariables.PlayedTimes);
            PlayerPrefs.SetInt("mpWelcome", GVariables.mpWelcome ? 1 : 0);
            PlayerPrefs.SetInt("ColorRed", GVariables.ColorRed);
            PlayerPrefs.SetInt("ColorGreen", GVariables.ColorGreen);
            PlayerPrefs.SetInt("ColorBlue", GVariables.ColorBlue);
            // RaceStats must be present here too; a null result throws and stops the coroutine
            // before any stats are written, though the settings above already are.
            RaceStats RS = (RaceStats)(GameObject.Find("RaceStats").GetComponent("RaceStats"));
            PlayerPrefs.SetString("CQ_Best", RS.CQ_Best);
            PlayerPrefs.SetString("CQ_Place", RS.CQ_Place);
            PlayerPrefs.SetString("CQ_Clean", RS.CQ_Clean);
            PlayerPrefs.SetString("CQ_Top", RS.CQ_Top);
            PlayerPrefs.SetString("CS_Best", RS.CS_Best);
            PlayerPrefs.SetString("CS_Place", RS.CS_Place);
            PlayerPrefs.SetString("CS_Clean", RS.CS_Clean);
            PlayerPrefs.SetString("CS_Top", RS.CS_Top);
            PlayerPrefs.SetString("CF_Best", RS.CF_Best);
            PlayerPrefs.SetString("CF_Place", RS.CF_Place);
            PlayerPrefs.SetString("CF_Clean", RS.CF_Clean);
            PlayerPrefs.SetString("CF_Top", RS.CF_Top);
            PlayerPrefs.SetString("SQ_Best", RS.SQ_Best);
            PlayerPrefs.SetString("SQ_Place", RS.SQ_Place);
            PlayerPrefs.SetString("SQ_Clean", RS.SQ_Clean);
            PlayerPrefs.SetString("SQ_Top", RS.SQ_Top);
            PlayerPrefs.SetString("SS_Best", RS.SS_Best);
            PlayerPrefs.SetString("SS_Place", RS.SS_Place);
            PlayerPrefs.SetString("SS_Clean", RS.SS_Clean);
            PlayerPrefs.SetString("SS_Top", RS.SS_Top);
            PlayerPrefs.SetString("SF_Best", RS.SF_Best);
            PlayerPrefs.SetString("SF_Place", RS.SF_Place);
            PlayerPrefs.SetString("SF_Clean", RS.SF_Clean);
            PlayerPrefs.SetString("SF_Top", RS.SF_Top);
            PlayerPrefs.SetString("WQ_Best", RS.WQ_Best);
            PlayerPrefs.SetString("WQ_Place", RS.WQ_Place);
            PlayerPrefs.SetString("WQ_Clean", RS.WQ_Clean);
            PlayerPrefs.SetString("WQ_Top", RS.WQ_Top);
            PlayerPrefs.SetString("WS_Best", RS.WS_Best);
            PlayerPrefs.SetString("WS_Place", RS.WS_Place);
            PlayerPrefs.SetString("WS_Clean", RS.WS_Clean);
            PlayerPrefs.SetString("WS_Top", RS.WS_Top);
            PlayerPrefs.SetString("WF_Best", RS.WF_Best);
            PlayerPrefs.SetString("WF_Place", RS.WF_Place);
            PlayerPrefs.SetString("WF_Clean", RS.WF_Clean);
            PlayerPrefs.SetString("WF_Top", RS.WF_Top);
            PlayerPrefs.SetString("IQ_Best", RS.IQ_Best);
            PlayerPrefs.SetString("IQ_Place", RS.IQ_Place);
            PlayerPrefs.SetString("IQ_Clean", RS.IQ_Clean);
            PlayerPrefs.SetString("IQ_Top", RS.IQ_Top);
            PlayerPrefs.SetString("IS_Best", RS.IS_Best);
            PlayerPrefs.SetString("IS_Place", RS.IS_Place);
            PlayerPrefs.SetString("IS_Clean", RS.IS_Clean);
            PlayerPrefs.SetString("IS_Top", RS.IS_Top);
            PlayerPrefs.SetString("IF_Best", RS.IF_Best);
            PlayerPrefs.SetString("IF_Place", RS.IF_Place);
            PlayerPrefs.SetString("IF_Clean", RS.IF_Clean);
            PlayerPrefs.SetString("IF_Top", RS.IF_Top);
            PlayerPrefs.SetString("JQ_Best", RS.JQ_Best);
            PlayerPrefs.SetString("JQ_Place", RS.JQ_Place);
            PlayerPrefs.SetString("JQ_Clean", RS.JQ_Clean);
            PlayerPrefs.SetString("JQ_Top", RS.JQ_Top);
            PlayerPrefs.SetString("JS_Best", RS.JS_Best);
            PlayerPrefs.SetString("JS_Place", RS.JS_Place);
            PlayerPrefs.SetString("JS_Clean", RS.JS_Clean);
            PlayerPrefs.SetString("JS_Top", RS.JS_Top);
            PlayerPrefs.SetString("JF_Best", RS.JF_Best);
            PlayerPrefs.SetString("JF_Place", RS.JF_Place);
            PlayerPrefs.SetString("JF_Clean", RS.JF_Clean);
            PlayerPrefs.SetString("JF_Top", RS.JF_Top);
            PlayerPrefs.SetString("CoQ_Best", RS.CoQ_Best);
            PlayerPrefs.SetString("CoQ_Place", RS.CoQ_Place);
            PlayerPrefs.SetString("CoQ_Clean", RS.CoQ_Clean);
            PlayerPrefs.SetString("CoQ_Top", RS.CoQ_Top);
            PlayerPrefs.SetString("CoS_Best", RS.CoS_Best);
            PlayerPrefs.SetString("CoS_Place", RS.CoS_Place);
            PlayerPrefs.SetString("CoS_Clean", RS.CoS_Clean);
            PlayerPrefs.SetString("CoS_Top", RS.CoS_Top);
            // CoF is the last of the 18 groups, and the list mirrors the load branch exactly.
            PlayerPrefs.SetString("CoF_Best", RS.CoF_Best);
            PlayerPrefs.SetString("CoF_Place", RS.CoF_Place);
            PlayerPrefs.SetString("CoF_Clean", RS.CoF_Clean);
            PlayerPrefs.SetString("CoF_Top", RS.CoF_Top);
        }
    }
    
    public virtual void Main()
    {
    }
}
