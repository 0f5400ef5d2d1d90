/*
 * Runs the cooling upgrade screen. Start aims the main camera at the cooling view point, tints
 * this object green and resets every Upgrade field in GlobalVariables to the current part types.
 * It then prices the next cooling level and, as a coroutine, swaps the stat bars between upgraded
 * and current values every 25 frames. ShowUpgradedStats and ShowCurrentStats fill the five stat
 * fields, which UpdateBars turns into bar widths through SetBarLength. When other code makes
 * CoolingTypeUpgrade equal CoolingType, the loop ends, UpdateBike is added and this component
 * removes itself.
 */
using System;
using System.Collections;
[System.Serializable]
public class Cooling1 : UnityEngine.MonoBehaviour
{
    /// <summary>
    /// Shared game state located in Start; every other method reads it, so none of them may run
    /// before Start has assigned it.
    /// </summary>
    private GlobalVariables GlobalVariables;
    public MainCamera MainCamera;
    public float TopSpeedMod;
    public float AccSpeedMod;
    public float Penetreability;
    public float Steering;
    public float Energy;
    [System.Diagnostics.DebuggerHidden]
    public virtual IEnumerator Start()
    {
        this.GlobalVariables = (GlobalVariables)UnityEngine.GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
        this.MainCamera = (MainCamera)UnityEngine.Camera.main.GetComponent("MainCamera");
        this.MainCamera.LookAtObj = UnityEngine.GameObject.Find("ViewPoint_Cooling").transform;
        this.renderer.material.color = UnityEngine.Color.green;
        // Resetting every Upgrade field to its current type makes the upgraded preview differ from
        // the current stats only in cooling, which is set just below.
        this.GlobalVariables.JetTypeUpgrade = this.GlobalVariables.JetType;
        this.GlobalVariables.CoolingTypeUpgrade = this.GlobalVariables.CoolingType;
        this.GlobalVariables.NebTypeUpgrade = this.GlobalVariables.NebType;
        this.GlobalVariables.PowerCellTypeUpgrade = this.GlobalVariables.PowerCellType;
        this.GlobalVariables.TailTypeUpgrade = this.GlobalVariables.TailType;
        this.GlobalVariables.UpWingsTypeUpgrade = this.GlobalVariables.UpWingsType;
        this.GlobalVariables.WingsTypeUpgrade = this.GlobalVariables.WingsType;
        this.GlobalVariables.StabilizerTypeUpgrade = this.GlobalVariables.StabilizerType;
        this.GlobalVariables.GlassTypeUpgrade = this.GlobalVariables.GlassType;
        UnityEngine.TextMesh costText = (UnityEngine.TextMesh)UnityEngine.GameObject.Find("Cost_Show").transform.GetComponent("TextMesh");
        this.GlobalVariables.Cost = 0;
        // Level 3 is the highest. At 3 no upgrade is offered: Cost stays 0, CoolingTypeUpgrade
        // equals CoolingType and the flashing loop below is skipped.
        if (this.GlobalVariables.CoolingType < 3)
        {
            this.GlobalVariables.CoolingTypeUpgrade = this.GlobalVariables.CoolingType + 1;
            // Example: CoolingType 1 gives CoolingTypeUpgrade 2 and Cost 500 + 2 * 335 = 1170.
            this.GlobalVariables.Cost = 500 + this.GlobalVariables.CoolingTypeUpgrade * 335;
            UnityEngine.TextMesh creditsText = (UnityEngine.TextMesh)UnityEngine.GameObject.Find("Credits_Show").transform.GetComponent("TextMesh");
            creditsText.text = string.Empty + this.GlobalVariables.Credits;
        }

        costText.text = string.Empty + this.GlobalVariables.Cost;
        UnityEngine.GameObject[] Parts = UnityEngine.GameObject.FindGameObjectsWithTag("BikeParts");
        foreach (UnityEngine.GameObject part in Parts)
        {
            // DontRequireReceiver lets parts that lack these methods ignore the message instead of
            // logging an error.
            part.SendMessage("HideGlass", UnityEngine.SendMessageOptions.DontRequireReceiver);
            part.SendMessage("HideEngine", UnityEngine.SendMessageOptions.DontRequireReceiver);
        }

        // Alternates the two stat sets every 25 frames until other code sets CoolingTypeUpgrade to
        // CoolingType. The inner checks only turn the colour white early, and the current 25-frame
        // phase still runs to its end.
        while (this.GlobalVariables.CoolingTypeUpgrade != this.GlobalVariables.CoolingType)
        {
            this.ShowUpgradedStats();
            for (int i = 0; i < 25; i++)
            {
                if (this.GlobalVariables.CoolingTypeUpgrade == this.GlobalVariables.CoolingType)
                {
                    this.renderer.material.color = UnityEngine.Color.white;
                }

                yield return null;
            }

            this.ShowCurrentStats();
            for (int i = 0; i < 25; i++)
            {
                if (this.GlobalVariables.CoolingTypeUpgrade == this.GlobalVariables.CoolingType)
                {
                    this.renderer.material.color = UnityEngine.Color.white;
                }

                yield return null;
            }
        }

        this.ShowUpgradedStats();
        // UpdateBike is added before this component destroys itself, and Destroy(this) removes
        // only this script, not the game object.
        this.gameObject.AddComponent("UpdateBike");
        this.renderer.material.color = UnityEngine.Color.white;
        UnityEngine.Object.Destroy(this);
    }

    private void ShowUpgradedStats()
    {
        // Example: JetTypeUpgrade 2 and CoolingTypeUpgrade 3 give 2 * 0.15 + 3 * 0.1 = 0.6, which
        // UpdateBars shows as a bar width of 1.6.
        this.TopSpeedMod = this.GlobalVariables.JetTypeUpgrade * 0.15f + this.GlobalVariables.CoolingTypeUpgrade * 0.1f;
        this.AccSpeedMod = this.GlobalVariables.JetTypeUpgrade * 0.0675f + this.GlobalVariables.TailTypeUpgrade * 0.125f + this.GlobalVariables.StabilizerTypeUpgrade * 0.125f;
        this.Penetreability = this.GlobalVariables.GlassTypeUpgrade * 0.175f + this.GlobalVariables.NebTypeUpgrade * 0.1f;
        this.Steering = this.GlobalVariables.WingsTypeUpgrade * 0.1f + this.GlobalVariables.UpWingsTypeUpgrade * 0.1f;
        this.Energy = this.GlobalVariables.PowerCellTypeUpgrade;
        this.UpdateBars();
    }

    private void ShowCurrentStats()
    {
        this.TopSpeedMod = this.GlobalVariables.JetType * 0.15f + this.GlobalVariables.CoolingType * 0.1f;
        this.AccSpeedMod = this.GlobalVariables.JetType * 0.0675f + this.GlobalVariables.TailType * 0.125f + this.GlobalVariables.StabilizerTypeUpgrade * 0.125f;
        this.Penetreability = this.GlobalVariables.GlassType * 0.175f + this.GlobalVariables.NebType * 0.1f;
        this.Steering = this.GlobalVariables.WingsType * 0.1f + this.GlobalVariables.UpWingsType * 0.1f;
        this.Energy = this.GlobalVariables.PowerCellType;
        this.UpdateBars();
    }

    private void UpdateBars()
    {
        // Each bar width is 1 plus its modifier, so all-zero types still give width 1.
        this.SetBarLength("TOPSpeed", 1 + this.TopSpeedMod);
        this.SetBarLength("Acceleration", 1 + this.AccSpeedMod);
        this.SetBarLength("Handling", 1 + this.Steering);
        this.SetBarLength("Penetreability", 1 + this.Penetreability);
        this.SetBarLength("Energy", 1 + this.Energy);
    }

    private void SetBarLength(string barName, float length)
    {
        // Each bar needs a scene object with exactly this name; only localScale.x changes, and y
        // and z keep their values.
        UnityEngine.Transform bar = UnityEngine.GameObject.Find(barName).transform;
        UnityEngine.Vector3 scale = bar.localScale;
        scale.x = length;
        bar.localScale = scale;
    }

    public virtual void Main()
    {
    }
}
