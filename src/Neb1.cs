/*
 * Previews the next Neb upgrade on the bike customisation screen. It tints this part green, copies
 * every installed part type into its Upgrade counterpart, raises only NebTypeUpgrade when a higher
 * type exists, and shows the cost. While the proposed and installed Neb types differ, it
 * alternates the five stat bars between upgraded and installed values every 25 frames. Once
 * NebType matches NebTypeUpgrade, it leaves the bars on the upgrade values, adds UpdateBike,
 * restores white and removes itself.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Neb1 : MonoBehaviour
{
    private GlobalVariables GlobalVariables;
    public MainCamera MainCamera;
    public float TopSpeedMod;
    public float AccSpeedMod;
    public float Penetreability;
    public float Steering;
    public float Energy;

    /// <summary>
    /// Start returns IEnumerator, so Unity runs it as a coroutine and each yield resumes on the
    /// next frame.
    /// </summary>
    public virtual IEnumerator Start()
    {
        MainCamera = (MainCamera) Camera.main.GetComponent("MainCamera");
        MainCamera.LookAtObj = GameObject.Find("ViewPoint_Neb").transform;
        GlobalVariables = (GlobalVariables) GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
        renderer.material.color = Color.green;
        // Every Upgrade field starts equal to its installed type, so the stat formulas below
        // differ from the installed ones only in the Neb term.
        GlobalVariables.JetTypeUpgrade = GlobalVariables.JetType;
        GlobalVariables.CoolingTypeUpgrade = GlobalVariables.CoolingType;
        GlobalVariables.NebTypeUpgrade = GlobalVariables.NebType;
        GlobalVariables.PowerCellTypeUpgrade = GlobalVariables.PowerCellType;
        GlobalVariables.TailTypeUpgrade = GlobalVariables.TailType;
        GlobalVariables.UpWingsTypeUpgrade = GlobalVariables.UpWingsType;
        GlobalVariables.WingsTypeUpgrade = GlobalVariables.WingsType;
        GlobalVariables.StabilizerTypeUpgrade = GlobalVariables.StabilizerType;
        GlobalVariables.GlassTypeUpgrade = GlobalVariables.GlassType;
        TextMesh costText = (TextMesh) GameObject.Find("Cost_Show").transform.GetComponent("TextMesh");
        // Cost stays 0 when no upgrade is offered, so Cost_Show then reads 0.
        GlobalVariables.Cost = 0;
        // Only NebType below 2 gets an offer. NebType 0 gives NebTypeUpgrade 1 and Cost 200 + 1 *
        // 210 = 410; NebType 1 gives 2 and Cost 620.
        if (GlobalVariables.NebType < 2)
        {
            GlobalVariables.NebTypeUpgrade = GlobalVariables.NebTypeUpgrade + 1;
            GlobalVariables.Cost = 200 + GlobalVariables.NebTypeUpgrade * 210;
            TextMesh creditsText = (TextMesh) GameObject.Find("Credits_Show").transform.GetComponent("TextMesh");
            // The credit display is refreshed only when an upgrade is offered.
            creditsText.text = string.Empty + GlobalVariables.Credits;
        }
        costText.text = string.Empty + GlobalVariables.Cost;
        GameObject[] Parts = GameObject.FindGameObjectsWithTag("BikeParts");
        foreach (GameObject part in Parts)
        {
            // DontRequireReceiver lets parts without these handlers ignore the messages instead of
            // raising an error.
            part.SendMessage("HideGlass", SendMessageOptions.DontRequireReceiver);
            part.SendMessage("HideEngine", SendMessageOptions.DontRequireReceiver);
        }
        // With no offer, the two types are already equal, so the loop is skipped and everything
        // finishes in the first frame. Otherwise it keeps blinking until one of the two fields is
        // changed outside this component.
        while (GlobalVariables.NebTypeUpgrade != GlobalVariables.NebType)
        {
            // First half of the blink: the bars show the stats with the proposed upgrade.
            // GlassTypeUpgrade 1 and NebTypeUpgrade 2 give Penetreability 0.175 + 0.2 = 0.375.
            // Energy is simply PowerCellTypeUpgrade.
            TopSpeedMod = GlobalVariables.JetTypeUpgrade * 0.15f + GlobalVariables.CoolingTypeUpgrade * 0.1f;
            AccSpeedMod = GlobalVariables.JetTypeUpgrade * 0.0675f + GlobalVariables.TailTypeUpgrade * 0.125f + GlobalVariables.StabilizerTypeUpgrade * 0.125f;
            Penetreability = GlobalVariables.GlassTypeUpgrade * 0.175f + GlobalVariables.NebTypeUpgrade * 0.1f;
            Steering = GlobalVariables.WingsTypeUpgrade * 0.1f + GlobalVariables.UpWingsTypeUpgrade * 0.1f;
            Energy = GlobalVariables.PowerCellTypeUpgrade;
            Vector3 upgradeTopSpeedScale = GameObject.Find("TOPSpeed").transform.localScale;
            // Only the x scale changes, to 1 plus the modifier, so a zero modifier leaves a bar at
            // base length; y and z are kept.
            upgradeTopSpeedScale.x = 1 + TopSpeedMod;
            GameObject.Find("TOPSpeed").transform.localScale = upgradeTopSpeedScale;
            Vector3 upgradeAccelerationScale = GameObject.Find("Acceleration").transform.localScale;
            upgradeAccelerationScale.x = 1 + AccSpeedMod;
            GameObject.Find("Acceleration").transform.localScale = upgradeAccelerationScale;
            Vector3 upgradeHandlingScale = GameObject.Find("Handling").transform.localScale;
            upgradeHandlingScale.x = 1 + Steering;
            GameObject.Find("Handling").transform.localScale = upgradeHandlingScale;
            Vector3 upgradePenetreabilityScale = GameObject.Find("Penetreability").transform.localScale;
            upgradePenetreabilityScale.x = 1 + Penetreability;
            GameObject.Find("Penetreability").transform.localScale = upgradePenetreabilityScale;
            Vector3 upgradeEnergyScale = GameObject.Find("Energy").transform.localScale;
            upgradeEnergyScale.x = 1 + Energy;
            GameObject.Find("Energy").transform.localScale = upgradeEnergyScale;
            int frame = 0;
            // Holds this state for 25 frames. If the types come to match meanwhile, the part turns
            // white at once, but the outer condition is only rechecked after the remaining frames
            // of both halves.
            while (frame < 25)
            {
                if (GlobalVariables.NebTypeUpgrade == GlobalVariables.NebType) renderer.material.color = Color.white;
                yield return null;
                frame++;
            }
            // Second half of the blink: the same formulas, fed mostly with the installed-type
            // fields, so the bars drop back to the current stats.
            TopSpeedMod = GlobalVariables.JetType * 0.15f + GlobalVariables.CoolingType * 0.1f;
            AccSpeedMod = GlobalVariables.JetType * 0.0675f + GlobalVariables.TailType * 0.125f + GlobalVariables.StabilizerTypeUpgrade * 0.125f;
            Penetreability = GlobalVariables.GlassType * 0.175f + GlobalVariables.NebType * 0.1f;
            Steering = GlobalVariables.WingsType * 0.1f + GlobalVariables.UpWingsType * 0.1f;
            Energy = GlobalVariables.PowerCellType;
            Vector3 currentTopSpeedScale = GameObject.Find("TOPSpeed").transform.localScale;
            currentTopSpeedScale.x = 1 + TopSpeedMod;
            GameObject.Find("TOPSpeed").transform.localScale = currentTopSpeedScale;
            Vector3 currentAccelerationScale = GameObject.Find("Acceleration").transform.localScale;
            currentAccelerationScale.x = 1 + AccSpeedMod;
            GameObject.Find("Acceleration").transform.localScale = currentAccelerationScale;
            Vector3 currentHandlingScale = GameObject.Find("Handling").transform.localScale;
            currentHandlingScale.x = 1 + Steering;
            GameObject.Find("Handling").transform.localScale = currentHandlingScale;
            Vector3 currentPenetreabilityScale = GameObject.Find("Penetreability").transform.localScale;
            currentPenetreabilityScale.x = 1 + Penetreability;
            GameObject.Find("Penetreability").transform.localScale = currentPenetreabilityScale;
            Vector3 currentEnergyScale = GameObject.Find("Energy").transform.localScale;
            currentEnergyScale.x = 1 + Energy;
            GameObject.Find("Energy").transform.localScale = currentEnergyScale;
            int frame2 = 0;
            while (frame2 < 25)
            {
                if (GlobalVariables.NebTypeUpgrade == GlobalVariables.NebType) renderer.material.color = Color.white;
                yield return null;
                frame2++;
            }
        }
        // After the types match, the bars are left on the Upgrade values, which now include the
        // installed Neb type.
        TopSpeedMod = GlobalVariables.JetTypeUpgrade * 0.15f + GlobalVariables.CoolingTypeUpgrade * 0.1f;
        AccSpeedMod = GlobalVariables.JetTypeUpgrade * 0.0675f + GlobalVariables.TailTypeUpgrade * 0.125f + GlobalVariables.StabilizerTypeUpgrade * 0.125f;
        Penetreability = GlobalVariables.GlassTypeUpgrade * 0.175f + GlobalVariables.NebTypeUpgrade * 0.1f;
        Steering = GlobalVariables.WingsTypeUpgrade * 0.1f + GlobalVariables.UpWingsTypeUpgrade * 0.1f;
        Energy = GlobalVariables.PowerCellTypeUpgrade;
        Vector3 finalTopSpeedScale = GameObject.Find("TOPSpeed").transform.localScale;
        finalTopSpeedScale.x = 1 + TopSpeedMod;
        GameObject.Find("TOPSpeed").transform.localScale = finalTopSpeedScale;
        Vector3 finalAccelerationScale = GameObject.Find("Acceleration").transform.localScale;
        finalAccelerationScale.x = 1 + AccSpeedMod;
        GameObject.Find("Acceleration").transform.localScale = finalAccelerationScale;
        Vector3 finalHandlingScale = GameObject.Find("Handling").transform.localScale;
        finalHandlingScale.x = 1 + Steering;
        GameObject.Find("Handling").transform.localScale = finalHandlingScale;
        Vector3 finalPenetreabilityScale = GameObject.Find("Penetreability").transform.localScale;
        finalPenetreabilityScale.x = 1 + Penetreability;
        GameObject.Find("Penetreability").transform.localScale = finalPenetreabilityScale;
        Vector3 finalEnergyScale = GameObject.Find("Energy").transform.localScale;
        finalEnergyScale.x = 1 + Energy;
        GameObject.Find("Energy").transform.localScale = finalEnergyScale;
        // UpdateBike takes over on this object once this preview component removes itself.
        gameObject.AddComponent("UpdateBike");
        renderer.material.color = Color.white;
        UnityEngine.Object.Destroy(this);
    }

    public virtual void Main()
    {
    }
}
