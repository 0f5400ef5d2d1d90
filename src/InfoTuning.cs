/*
 * Shows a one-off help panel about spending race credits on bike upgrades, in English or Korean
 * depending on the shared GlobalVariables language code. Start loads both skins and looks up
 * GlobalVariables once. OnGUI then redraws the panel on every GUI pass until its button destroys
 * this component. Both language branches use the same layout and scaling and differ only in skin
 * and text.
 */
using System;
using UnityEngine;

[Serializable]
public class InfoTuning : MonoBehaviour
{
    public GUISkin MySkin;
    public GUISkin MySkin2;
    private GlobalVariables GV;
    private Vector3 GUIscale;
    private Vector3 GUItransform;

    public virtual void Start()
    {
        MySkin = (GUISkin) Resources.Load("MySkin");
        MySkin2 = (GUISkin) Resources.Load("MySkinKorean");
        // Needs an object named GlobalGameVariables that carries a GlobalVariables component;
        // otherwise GV stays null and OnGUI throws when it reads GV.Lang.
        GV = (GlobalVariables) GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
    }

    public virtual void OnGUI()
    {
        // Lang 1 draws English and Lang 2 draws Korean. Any other value draws nothing, so no
        // button appears and nothing here removes the component.
        if (GV.Lang == 1)
        {
            GUI.skin = MySkin;
            // The scale fits the 800x480 layout to the screen, but the clamp below caps it at 1,
            // so it only ever shrinks. A 400x240 screen gives about 0.5; a 1600x960 screen gives
            // about 2, which is clamped to 1.
            GUIscale.x = Screen.width / 800.05f;
            GUIscale.y = Screen.height / 480.05f;
            GUIscale.z = 1;
            Matrix4x4 old = GUI.matrix;
            // The offset is computed from the unclamped scale and is positive only on screens
            // smaller than 800x480. On a 400x240 screen it is 400 * 0.5 * 0.5 = 100 on x and 60 on
            // y; on larger screens the clamp turns it into 0.
            GUItransform.x = (800 - Screen.width) * GUIscale.x * 0.5f;
            GUItransform.y = (480 - Screen.height) * GUIscale.y * 0.5f;
            GUItransform.z = 1;
            GUItransform.x = Mathf.Clamp(GUItransform.x, 0, 5000);
            GUItransform.y = Mathf.Clamp(GUItransform.y, 0, 5000);
            GUIscale.x = Mathf.Clamp(GUIscale.x, 0, 1);
            GUIscale.y = Mathf.Clamp(GUIscale.y, 0, 1);
            GUI.matrix = Matrix4x4.TRS(GUItransform, Quaternion.identity, GUIscale);
            // The box's y is 190 below the centre and its height is -380, so its edges sit at the
            // centre plus and minus 190, framing the text and button.
            GUI.Box(new Rect(Screen.width * 0.5f - 350, Screen.height * 0.5f + 190, 700, -380), string.Empty);
            GUI.Box(new Rect(Screen.width * 0.5f - 350, Screen.height * 0.5f + 190, 700, -380), string.Empty);
            GUI.Label(new Rect(Screen.width * 0.5f - 300, Screen.height * 0.5f - 175, 600, 100), "In each race you can win credits and spend them for upgrading your G-Bikes.");
            GUI.Label(new Rect(Screen.width * 0.5f - 300, Screen.height * 0.5f - 95, 600, 100), "Top Speed - become faster");
            GUI.Label(new Rect(Screen.width * 0.5f - 300, Screen.height * 0.5f - 65, 600, 100), "Acceleration - better starts");
            GUI.Label(new Rect(Screen.width * 0.5f - 300, Screen.height * 0.5f - 35, 600, 100), "Handling - more  manoeuvrability");
            GUI.Label(new Rect(Screen.width * 0.5f - 300, Screen.height * 0.5f - 5, 600, 100), "Penetreability - Obstacle breaker");
            GUI.Label(new Rect(Screen.width * 0.5f - 300, Screen.height * 0.5f + 25, 600, 100), "Energy - Stronger powerUps");
            // Destroying this component stops further OnGUI calls, which is what closes the panel.
            if (GUI.Button(new Rect(Screen.width * 0.5f - 160, Screen.height * 0.5f + 95, 320, 55), "ok")) UnityEngine.Object.Destroy(this);
            // Restoring the saved matrix keeps this scale and offset from affecting GUI drawn by
            // other components.
            GUI.matrix = old;
        }
        if (GV.Lang == 2)
        {
            GUI.skin = MySkin2;
            GUIscale.x = Screen.width / 800.05f;
            GUIscale.y = Screen.height / 480.05f;
            GUIscale.z = 1;
            Matrix4x4 oldk = GUI.matrix;
            GUItransform.x = (800 - Screen.width) * GUIscale.x * 0.5f;
            GUItransform.y = (480 - Screen.height) * GUIscale.y * 0.5f;
            GUItransform.z = 1;
            GUItransform.x = Mathf.Clamp(GUItransform.x, 0, 5000);
            GUItransform.y = Mathf.Clamp(GUItransform.y, 0, 5000);
            GUIscale.x = Mathf.Clamp(GUIscale.x, 0, 1);
            GUIscale.y = Mathf.Clamp(GUIscale.y, 0, 1);
            GUI.matrix = Matrix4x4.TRS(GUItransform, Quaternion.identity, GUIscale);
            GUI.Box(new Rect(Screen.width * 0.5f - 350, Screen.height * 0.5f + 190, 700, -380), string.Empty);
            GUI.Box(new Rect(Screen.width * 0.5f - 350, Screen.height * 0.5f + 190, 700, -380), string.Empty);
            GUI.Label(new Rect(Screen.width * 0.5f - 300, Screen.height * 0.5f - 175, 600, 100), "각 레이스에서 이겨서 얻은 크레딧은 당신의 g bike 를 업그레이드 하는데 사용할수 있습니다.");
            GUI.Label(new Rect(Screen.width * 0.5f - 300, Screen.height * 0.5f - 95, 600, 100), "최고 속도 - 더 빨라지다");
            GUI.Label(new Rect(Screen.width * 0.5f - 300, Screen.height * 0.5f - 65, 600, 100), "가속도    - 더 좋아진 출발");
            GUI.Label(new Rect(Screen.width * 0.5f - 300, Screen.height * 0.5f - 35, 600, 100), "핸들링    - 향상된 기동력");
            GUI.Label(new Rect(Screen.width * 0.5f - 300, Screen.height * 0.5f - 5, 600, 100), "관통성    - 장애물 브레이커");
            GUI.Label(new Rect(Screen.width * 0.5f - 300, Screen.height * 0.5f + 25, 600, 100), "에너지    - 더욱 강한 힘");
            if (GUI.Button(new Rect(Screen.width * 0.5f - 160, Screen.height * 0.5f + 95, 320, 55), "확인")) UnityEngine.Object.Destroy(this);
            GUI.matrix = oldk;
        }
    }

    public virtual void Main()
    {
    }
}
