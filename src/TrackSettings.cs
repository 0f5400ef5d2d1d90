/*
 * Shows a track settings menu with three on/off options and a Continue button, operable by mouse
 * or by a joystick selection index. Start copies the Reversed, Outside and HardCoreMode flags from
 * GlobalVariables into local mirrors and sets up the selection range 50 to 53. Each OnGUI pass
 * draws one of two layouts chosen by Lang, writes every toggle back to GlobalVariables and applies
 * a joystick accept to the highlighted item. Continue, by click or by accept on index 53, opens
 * the multiplayer menu on the main camera and destroys this menu's object.
 */
using System;
[System.Serializable]
public class TrackSettings : UnityEngine.MonoBehaviour
{
    public UnityEngine.GUISkin MySkin;
    public UnityEngine.GUISkin MySkin2;
    private GlobalVariables GlobalVariables;
    /// <summary>
    /// Local mirrors of GlobalVariables.Reversed, Outside and HardCoreMode; GUI.Toggle needs the
    /// previous state each frame and returns the new one.
    /// </summary>
    private bool Rev;
    private bool Out;
    private bool HC;
    /// <summary>
    /// Scale and translation of the GUI matrix, recomputed on every OnGUI pass from the screen
    /// size.
    /// </summary>
    private UnityEngine.Vector3 GUIscale;
    private UnityEngine.Vector3 GUItransform;
    /// <summary>
    /// Latch set when a joystick accept has been acted on and cleared only once AcceptButton is
    /// released, so holding the button fires one action.
    /// </summary>
    private bool pressedBTN;
    public virtual void Start()
    {
        // Overwrites MySkin2 with the skin from this resource; MySkin is only what is assigned to
        // its public field.
        this.MySkin2 = (UnityEngine.GUISkin)UnityEngine.Resources.Load("MySkinKorean");
        this.GlobalVariables = (GlobalVariables)UnityEngine.GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
        this.Rev = this.GlobalVariables.Reversed;
        this.Out = this.GlobalVariables.Outside;
        this.HC = this.GlobalVariables.HardCoreMode;
        // 55 matches none of the item indices 50 to 53 tested in OnGUI, so no item is highlighted
        // at first.
        this.GlobalVariables.JoySelection = 55;
        // The low and max indices and BTNArray describe the four items OnGUI tests: 50 Reversed,
        // 51 Outside, 52 Hard Core, 53 Continue.
        this.GlobalVariables.BTNlowindex = 50;
        this.GlobalVariables.BTNmaxindex = 53;
        this.GlobalVariables.BTNArray = new int[]
        {
            50,
            51,
            52,
            53
        };
    }

    public virtual void OnGUI()
    {
        // Lang picks between two layouts with identical positions and input handling. Any Lang
        // other than 1 or 2 draws nothing, so the menu has no controls then.
        if (this.GlobalVariables.Lang == 1)
        {
            UnityEngine.GUI.skin = this.MySkin;
            // Maps an 800 by 480 layout onto the screen; dividing by 800.05 and 480.05 keeps the
            // scale just under 1 at exactly that size.
            this.GUIscale.x = (UnityEngine.Screen.width / 800.05f);
            this.GUIscale.y = (UnityEngine.Screen.height / 480.05f);
            this.GUIscale.z = 1;
            // The incoming matrix is saved here and restored at the end of the branch, so later
            // GUI drawing in the frame is not affected.
            UnityEngine.Matrix4x4 customMatrix = UnityEngine.GUI.matrix;
            // The offset centres the shrunk layout. On a 640 by 480 screen scale.x is about
            // 0.79998, so x is (800 - 640) * 0.79998 * 0.5, about 64.
            this.GUItransform.x = ((800 - UnityEngine.Screen.width) * this.GUIscale.x * 0.5f);
            this.GUItransform.y = ((480 - UnityEngine.Screen.height) * this.GUIscale.y * 0.5f);
            this.GUItransform.z = 1;
            // Clamping keeps the offset non-negative and the scale at most 1, so screens larger
            // than 800 by 480 get no offset and no enlargement. The offset above uses the scale
            // before clamping.
            this.GUItransform.x = UnityEngine.Mathf.Clamp(this.GUItransform.x, 0, 5000f);
            this.GUItransform.y = UnityEngine.Mathf.Clamp(this.GUItransform.y, 0, 5000f);
            this.GUIscale.x = UnityEngine.Mathf.Clamp(this.GUIscale.x, 0, 1f);
            this.GUIscale.y = UnityEngine.Mathf.Clamp(this.GUIscale.y, 0, 1f);
            UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.TRS(this.GUItransform, UnityEngine.Quaternion.identity, this.GUIscale);
            UnityEngine.GUI.Box(new UnityEngine.Rect((UnityEngine.Screen.width * 0.5f) - 195, (UnityEngine.Screen.height * 0.5f) + 200, 385, -380), string.Empty);
            UnityEngine.GUI.Label(new UnityEngine.Rect((UnityEngine.Screen.width * 0.5f) - 150, (UnityEngine.Screen.height * 0.5f) - 160, 250, 50), "Track Settings");
            UnityEngine.GUI.Label(new UnityEngine.Rect((UnityEngine.Screen.width * 0.5f) - 145, (UnityEngine.Screen.height * 0.5f) - 85, 200, 45), "Reversed");
            UnityEngine.GUI.Label(new UnityEngine.Rect((UnityEngine.Screen.width * 0.5f) - 145, (UnityEngine.Screen.height * 0.5f) - 45, 200, 45), "Outside");
            UnityEngine.GUI.Label(new UnityEngine.Rect((UnityEngine.Screen.width * 0.5f) - 145, (UnityEngine.Screen.height * 0.5f) - 5, 200, 45), "Hard Core");
            // Releasing AcceptButton re-arms the latch; while the button stays held, each accept
            // branch below sees pressedBTN true and does nothing.
            if (!this.GlobalVariables.AcceptButton)
            {
                this.pressedBTN = false;
            }

            // The selected item is drawn 10 units to the right as its highlight; the matrix is
            // reset right after the control, so only that item moves.
            if (this.GlobalVariables.JoySelection == 50)
            {
                UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.TRS(this.GUItransform + new UnityEngine.Vector3(10, 0, 0), UnityEngine.Quaternion.identity, this.GUIscale);
            }

            // Mouse clicks change Rev through the toggle's return value, and the result is pushed
            // to GlobalVariables on each pass, so the shared flag follows the toggle.
            this.Rev = UnityEngine.GUI.Toggle(new UnityEngine.Rect((UnityEngine.Screen.width * 0.5f) + 100, (UnityEngine.Screen.height * 0.5f) - 85, 40, 30), this.Rev, string.Empty);
            this.GlobalVariables.Reversed = this.Rev;
            UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.TRS(this.GUItransform, UnityEngine.Quaternion.identity, this.GUIscale);
            // The joystick path flips the shared flag and the mirror together, so the next Toggle
            // call shows the new state. Example: holding accept on index 50 for ten frames flips
            // Reversed once.
            if (this.GlobalVariables.JoySelection == 50 && this.GlobalVariables.AcceptButton && !this.pressedBTN)
            {
                this.GlobalVariables.Reversed = !this.GlobalVariables.Reversed;
                this.Rev = this.GlobalVariables.Reversed;
                this.pressedBTN = true;
            }

            if (this.GlobalVariables.JoySelection == 51)
            {
                UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.TRS(this.GUItransform + new UnityEngine.Vector3(10, 0, 0), UnityEngine.Quaternion.identity, this.GUIscale);
            }

            this.Out = UnityEngine.GUI.Toggle(new UnityEngine.Rect((UnityEngine.Screen.width * 0.5f) + 100, (UnityEngine.Screen.height * 0.5f) - 45, 40, 30), this.Out, string.Empty);
            this.GlobalVariables.Outside = this.Out;
            UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.TRS(this.GUItransform, UnityEngine.Quaternion.identity, this.GUIscale);
            if (this.GlobalVariables.JoySelection == 51 && this.GlobalVariables.AcceptButton && !this.pressedBTN)
            {
                this.GlobalVariables.Outside = !this.GlobalVariables.Outside;
                this.Out = this.GlobalVariables.Outside;
                this.pressedBTN = true;
            }

            if (this.GlobalVariables.JoySelection == 52)
            {
                UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.TRS(this.GUItransform + new UnityEngine.Vector3(10, 0, 0), UnityEngine.Quaternion.identity, this.GUIscale);
            }

            this.HC = UnityEngine.GUI.Toggle(new UnityEngine.Rect((UnityEngine.Screen.width * 0.5f) + 100, (UnityEngine.Screen.height * 0.5f) - 5, 40, 30), this.HC, string.Empty);
            this.GlobalVariables.HardCoreMode = this.HC;
            UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.TRS(this.GUItransform, UnityEngine.Quaternion.identity, this.GUIscale);
            if (this.GlobalVariables.JoySelection == 52 && this.GlobalVariables.AcceptButton && !this.pressedBTN)
            {
                this.GlobalVariables.HardCoreMode = !this.GlobalVariables.HardCoreMode;
                this.HC = this.GlobalVariables.HardCoreMode;
                this.pressedBTN = true;
            }

            if (this.GlobalVariables.JoySelection == 53)
            {
                UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.TRS(this.GUItransform + new UnityEngine.Vector3(10, 0, 0), UnityEngine.Quaternion.identity, this.GUIscale);
            }

            // Continue and an accept on index 53 run the same steps: instantiate the
            // MultiplayerMenu resource, place it at the main camera, parent it to the camera at
            // unit scale and name it.
            if (UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width * 0.5f) - 150, (UnityEngine.Screen.height * 0.5f) + 70, 300, 75), "Continue"))
            {
                UnityEngine.GameObject MultiplayerMenu = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("MultiplayerMenu"));
                MultiplayerMenu.transform.position = UnityEngine.Camera.main.transform.position;
                MultiplayerMenu.transform.rotation = UnityEngine.Camera.main.transform.rotation;
                MultiplayerMenu.transform.parent = UnityEngine.Camera.main.transform;
                MultiplayerMenu.transform.localScale = new UnityEngine.Vector3(1, 1, 1);
                MultiplayerMenu.name = "MultiplayerMenu";
                // Removes the object named TrackSettings, the name TrackSelect gives the menu
                // instance. Unity destroys it at the end of the frame, so the rest of this OnGUI
                // pass still runs.
                UnityEngine.Object.Destroy(UnityEngine.GameObject.Find("TrackSettings"));
            }

            // Resets the highlight shift that was set for index 53 and applied to the button
            // above.
            UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.TRS(this.GUItransform, UnityEngine.Quaternion.identity, this.GUIscale);
            if (this.GlobalVariables.JoySelection == 53 && this.GlobalVariables.AcceptButton && !this.pressedBTN)
            {
                UnityEngine.GameObject MultiplayerMenu = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("MultiplayerMenu"));
                MultiplayerMenu.transform.position = UnityEngine.Camera.main.transform.position;
                MultiplayerMenu.transform.rotation = UnityEngine.Camera.main.transform.rotation;
                MultiplayerMenu.transform.parent = UnityEngine.Camera.main.transform;
                MultiplayerMenu.transform.localScale = new UnityEngine.Vector3(1, 1, 1);
                MultiplayerMenu.name = "MultiplayerMenu";
                UnityEngine.Object.Destroy(UnityEngine.GameObject.Find("TrackSettings"));
                // Setting the latch stops the same held accept from acting again before the object
                // is gone.
                this.pressedBTN = true;
            }

            UnityEngine.GUI.matrix = customMatrix;
        }

        // Same steps as the Lang 1 branch, with MySkin2 and other label strings. A change to one
        // branch must be copied to the other to keep both languages alike.
        if (this.GlobalVariables.Lang == 2)
        {
            UnityEngine.GUI.skin = this.MySkin2;
            this.GUIscale.x = (UnityEngine.Screen.width / 800.05f);
            this.GUIscale.y = (UnityEngine.Screen.height / 480.05f);
            this.GUIscale.z = 1;
            // Saved like customMatrix above and restored at the end of this branch.
            UnityEngine.Matrix4x4 root = UnityEngine.GUI.matrix;
            this.GUItransform.x = ((800 - UnityEngine.Screen.width) * this.GUIscale.x * 0.5f);
            this.GUItransform.y = ((480 - UnityEngine.Screen.height) * this.GUIscale.y * 0.5f);
            this.GUItransform.z = 1;
            this.GUItransform.x = UnityEngine.Mathf.Clamp(this.GUItransform.x, 0, 5000f);
            this.GUItransform.y = UnityEngine.Mathf.Clamp(this.GUItransform.y, 0, 5000f);
            this.GUIscale.x = UnityEngine.Mathf.Clamp(this.GUIscale.x, 0, 1f);
            this.GUIscale.y = UnityEngine.Mathf.Clamp(this.GUIscale.y, 0, 1f);
            UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.TRS(this.GUItransform, UnityEngine.Quaternion.identity, this.GUIscale);
            UnityEngine.GUI.Box(new UnityEngine.Rect((UnityEngine.Screen.width * 0.5f) - 195, (UnityEngine.Screen.height * 0.5f) + 200, 385, -380), string.Empty);
            UnityEngine.GUI.Label(new UnityEngine.Rect((UnityEngine.Screen.width * 0.5f) - 150, (UnityEngine.Screen.height * 0.5f) - 160, 250, 50), "트랙 세팅");
            UnityEngine.GUI.Label(new UnityEngine.Rect((UnityEngine.Screen.width * 0.5f) - 145, (UnityEngine.Screen.height * 0.5f) - 85, 200, 45), "후진하는");
            UnityEngine.GUI.Label(new UnityEngine.Rect((UnityEngine.Screen.width * 0.5f) - 145, (UnityEngine.Screen.height * 0.5f) - 45, 200, 45), "밖");
            UnityEngine.GUI.Label(new UnityEngine.Rect((UnityEngine.Screen.width * 0.5f) - 145, (UnityEngine.Screen.height * 0.5f) - 5, 200, 45), "hardcore");
            if (!this.GlobalVariables.AcceptButton)
            {
                this.pressedBTN = false;
            }

            if (this.GlobalVariables.JoySelection == 50)
            {
                UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.TRS(this.GUItransform + new UnityEngine.Vector3(10, 0, 0), UnityEngine.Quaternion.identity, this.GUIscale);
            }

            this.Rev = UnityEngine.GUI.Toggle(new UnityEngine.Rect((UnityEngine.Screen.width * 0.5f) + 100, (UnityEngine.Screen.height * 0.5f) - 85, 40, 30), this.Rev, string.Empty);
            this.GlobalVariables.Reversed = this.Rev;
            UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.TRS(this.GUItransform, UnityEngine.Quaternion.identity, this.GUIscale);
            if (this.GlobalVariables.JoySelection == 50 && this.GlobalVariables.AcceptButton && !this.pressedBTN)
            {
                this.GlobalVariables.Reversed = !this.GlobalVariables.Reversed;
                this.Rev = this.GlobalVariables.Reversed;
                this.pressedBTN = true;
            }

            if (this.GlobalVariables.JoySelection == 51)
            {
                UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.TRS(this.GUItransform + new UnityEngine.Vector3(10, 0, 0), UnityEngine.Quaternion.identity, this.GUIscale);
            }

            this.Out = UnityEngine.GUI.Toggle(new UnityEngine.Rect((UnityEngine.Screen.width * 0.5f) + 100, (UnityEngine.Screen.height * 0.5f) - 45, 40, 30), this.Out, string.Empty);
            this.GlobalVariables.Outside = this.Out;
            UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.TRS(this.GUItransform, UnityEngine.Quaternion.identity, this.GUIscale);
            if (this.GlobalVariables.JoySelection == 51 && this.GlobalVariables.AcceptButton && !this.pressedBTN)
            {
                this.GlobalVariables.Outside = !this.GlobalVariables.Outside;
                this.Out = this.GlobalVariables.Outside;
                this.pressedBTN = true;
            }

            if (this.GlobalVariables.JoySelection == 52)
            {
                UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.TRS(this.GUItransform + new UnityEngine.Vector3(10, 0, 0), UnityEngine.Quaternion.identity, this.GUIscale);
            }

            this.HC = UnityEngine.GUI.Toggle(new UnityEngine.Rect((UnityEngine.Screen.width * 0.5f) + 100, (UnityEngine.Screen.height * 0.5f) - 5, 40, 30), this.HC, string.Empty);
            this.GlobalVariables.HardCoreMode = this.HC;
            UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.TRS(this.GUItransform, UnityEngine.Quaternion.identity, this.GUIscale);
            // Same accept handling as index 52 in the Lang 1 branch: HardCoreMode flips once per
            // press.
            if (this.GlobalVariables.JoySelection == 52 && this.GlobalVariables.AcceptButton && !this.pressedBTN)
            {
                this.GlobalVariables.HardCoreMode = !this.GlobalVariables.HardCoreMode;
                this.HC = this.GlobalVariables.HardCoreMode;
                this.pressedBTN = true;
            }

            if (this.GlobalVariables.JoySelection == 53)
            {
                UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.TRS(this.GUItransform + new UnityEngine.Vector3(10, 0, 0), UnityEngine.Quaternion.identity, this.GUIscale);
            }

            if (UnityEngine.GUI.Button(new UnityEngine.Rect((UnityEngine.Screen.width * 0.5f) - 150, (UnityEngine.Screen.height * 0.5f) + 70, 300, 75), "계속하십시오"))
            {
                UnityEngine.GameObject MultiplayerMenu = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("MultiplayerMenu"));
                MultiplayerMenu.transform.position = UnityEngine.Camera.main.transform.position;
                MultiplayerMenu.transform.rotation = UnityEngine.Camera.main.transform.rotation;
                MultiplayerMenu.transform.parent = UnityEngine.Camera.main.transform;
                MultiplayerMenu.transform.localScale = new UnityEngine.Vector3(1, 1, 1);
                MultiplayerMenu.name = "MultiplayerMenu";
                UnityEngine.Object.Destroy(UnityEngine.GameObject.Find("TrackSettings"));
            }

            UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.TRS(this.GUItransform, UnityEngine.Quaternion.identity, this.GUIscale);
            // Accept on index 53 opens the multiplayer menu exactly as the Continue button in this
            // branch does.
            if (this.GlobalVariables.JoySelection == 53 && this.GlobalVariables.AcceptButton && !this.pressedBTN)
            {
                UnityEngine.GameObject MultiplayerMenu = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("MultiplayerMenu"));
                MultiplayerMenu.transform.position = UnityEngine.Camera.main.transform.position;
                MultiplayerMenu.transform.rotation = UnityEngine.Camera.main.transform.rotation;
                MultiplayerMenu.transform.parent = UnityEngine.Camera.main.transform;
                MultiplayerMenu.transform.localScale = new UnityEngine.Vector3(1, 1, 1);
                MultiplayerMenu.name = "MultiplayerMenu";
                UnityEngine.Object.Destroy(UnityEngine.GameObject.Find("TrackSettings"));
                this.pressedBTN = true;
            }

            UnityEngine.GUI.matrix = root;
        }
    }

    public virtual void Main()
    {
    }
}
