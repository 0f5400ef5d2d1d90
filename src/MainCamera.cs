/*
 * Drives a menu scene's camera and its gamepad navigation, all through the shared GlobalVariables
 * component found in Start. Update moves GVariables.JoySelection around button grids, and on the
 * settings rows it adds setting components to named scene objects. FixedUpdate eases the camera
 * toward LookAtObj and handles the Back input: it steps out of submenus, returns to the main menu,
 * or toggles the exit dialog. OnGUI draws that exit dialog while ExitMenu is set. MainMenuRoot
 * rebuilds the main menu, and SaveGame writes settings and race statistics to PlayerPrefs.
 */
using System;
using UnityEngine;

[Serializable]
public class MainCamera : MonoBehaviour
{
    /// <summary>
    /// Transform the camera eases toward in FixedUpdate, in both position and rotation.
    /// MainMenuRoot and the Back handling repoint it at ViewPoint_Main.
    /// </summary>
    public Transform LookAtObj;

    /// <summary>
    /// Recomputed on every fixed step: it is true only while the camera is within 0.1 units of
    /// LookAtObj's position, and rotation is not considered.
    /// </summary>
    public bool inPlace;

    /// <summary>
    /// Edge latch for Back. It is set once a Back press has been handled and cleared only when both
    /// the Back button and GVariables.BackButton are released, so holding Back acts once.
    /// </summary>
    public bool Pressed;

    /// <summary>
    /// While true, OnGUI draws the exit confirmation dialog. The Back handling toggles it and the
    /// dialog's No choice clears it.
    /// </summary>
    public bool ExitMenu;

    private GUISkin MySkin;

    private GUISkin MySkin2;

    private Texture BlackT;

    /// <summary>
    /// Scratch flag, rebuilt on each Back press. It decides whether Back toggles the exit dialog
    /// (true) or returns to the main menu (false).
    /// </summary>
    private bool Root;

    /// <summary>
    /// Cached in Start and used without null checks by Update, FixedUpdate and OnGUI, so
    /// GlobalGameVariables must exist before the first frame.
    /// </summary>
    private GlobalVariables GVariables;

    /// <summary>
    /// Stick latch: it is set when a vertical push moves the selection and cleared only when the
    /// Vertical axis returns inside (-0.5, 0.5). A held stick therefore moves one step per push,
    /// not one per frame.
    /// </summary>
    public bool JoyVert;

    /// <summary>
    /// Horizontal counterpart of JoyVert, with the same set and release rule on the Horizontal
    /// axis.
    /// </summary>
    public bool JoyHor;

    /// <summary>
    /// Which exit-dialog button has gamepad focus: 1 is Yes and 2 is No. It starts at 0, so neither
    /// button is highlighted until the first horizontal push.
    /// </summary>
    public int GamePadFocus;

    /// <summary>
    /// Horizontal latch for the exit dialog, so one push moves focus once even though OnGUI runs
    /// several times per frame.
    /// </summary>
    public bool PausePressed;

    public virtual void Start()
    {
        MySkin = (GUISkin)Resources.Load("MySkin");
        MySkin2 = (GUISkin)Resources.Load("MySkinKorean");
        BlackT = (Texture)Resources.Load("TextBackground");
        // Global time scale: it also slows the rate of FixedUpdate steps in real time. The camera
        // easing therefore runs at 0.75 of its unscaled rate.
        Time.timeScale = 0.75f;
        // Precondition: an object named GlobalGameVariables carrying a GlobalVariables component
        // must be in the scene. If Find returns null, this line throws.
        GVariables = (GlobalVariables)GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
    }

    /// <summary>
    /// Selection ranges are checked in sequence within one frame. An earlier block can change
    /// JoySelection or set a latch, and that affects the later blocks.
    /// </summary>
    public virtual void Update()
    {
        // Navigation here covers selections below 39 and from 50 through 99. Values of 100 and
        // above get no stick movement in any block.
        if (GVariables.JoySelection < 39 || (GVariables.JoySelection > 49 && GVariables.JoySelection < 100))
        {
            // Selections 10 to 16 form a grid whose rows are three apart: a vertical push moves
            // three, a horizontal push moves one.
            if (GVariables.JoySelection > 9 && GVariables.JoySelection < 17)
            {
                // A threshold of 0.5 on either side, plus the latch. Because the absolute axis
                // value exceeds 0.5 here, dividing by Mathf.Abs cannot divide by zero and gives
                // exactly +1 or -1.
                if (!JoyVert && Input.GetAxis("Vertical") < -0.5f || !JoyVert && Input.GetAxis("Vertical") > 0.5f)
                {
                    // A positive Vertical axis lowers the index. For example, at 13 with the axis
                    // at 0.8, 0.8/0.8*3 is 3, so the result is 10; with -0.8 it is 16.
                    GVariables.JoySelection = (int)(GVariables.JoySelection - Input.GetAxis("Vertical") / Mathf.Abs(Input.GetAxis("Vertical")) * 3);
                    JoyVert = true;
                    // Clamped at the edges rather than wrapped. For example, 11 pushed up gives 8,
                    // clamped to 10; 15 pushed down gives 18, which the next check sets to 17.
                    if (GVariables.JoySelection < 10)
                    {
                        GVariables.JoySelection = 10;
                    }
                    if (GVariables.JoySelection > 16)
                    {
                        GVariables.JoySelection = 17;
                    }
                }
                if (!JoyHor && Input.GetAxis("Horizontal") < -0.5f || !JoyHor && Input.GetAxis("Horizontal") > 0.5f)
                {
                    // Steps one sideways and wraps within the current BTNlowindex..BTNmaxindex
                    // range. For example, with a range of 10..16, a right push at 16 gives 17,
                    // which becomes 10.
                    GVariables.JoySelection = (int)(GVariables.JoySelection + Input.GetAxis("Horizontal") / Mathf.Abs(Input.GetAxis("Horizontal")));
                    JoyHor = true;
                    if (GVariables.JoySelection > GVariables.BTNmaxindex)
                    {
                        GVariables.JoySelection = GVariables.BTNlowindex;
                    }
                    if (GVariables.JoySelection < GVariables.BTNlowindex)
                    {
                        GVariables.JoySelection = GVariables.BTNmaxindex;
                    }
                }
            }
            else
            {
                // On selections 17 to 19 a horizontal push moves one step, with no wrap check in
                // this branch.
                if (GVariables.JoySelection > 16 && GVariables.JoySelection < 20 && (!JoyHor && Input.GetAxis("Horizontal") < -0.5f || !JoyHor && Input.GetAxis("Horizontal") > 0.5f))
                {
                    GVariables.JoySelection = (int)(GVariables.JoySelection + Input.GetAxis("Horizontal") / Mathf.Abs(Input.GetAxis("Horizontal")));
                    JoyHor = true;
                }
                // Vertical moves here are single steps with wrap. This branch also covers 22..29,
                // and because it sets JoyVert first, the vertical half of the settings block below
                // does not act in the same frame.
                if (!JoyVert && Input.GetAxis("Vertical") < -0.5f || !JoyVert && Input.GetAxis("Vertical") > 0.5f)
                {
                    GVariables.JoySelection = (int)(GVariables.JoySelection - Input.GetAxis("Vertical") / Mathf.Abs(Input.GetAxis("Vertical")));
                    JoyVert = true;
                    if (GVariables.JoySelection > GVariables.BTNmaxindex)
                    {
                        GVariables.JoySelection = GVariables.BTNlowindex;
                    }
                    if (GVariables.JoySelection < GVariables.BTNlowindex)
                    {
                        GVariables.JoySelection = GVariables.BTNmaxindex;
                    }
                }
            }
        }
        // Selections 40 through 48 use the same three-per-row vertical step as the 10..16 grid,
        // but wrap through the button range instead of clamping.
        if (GVariables.JoySelection > 39 && GVariables.JoySelection < 49)
        {
            if (!JoyVert && Input.GetAxis("Vertical") < -0.5f || !JoyVert && Input.GetAxis("Vertical") > 0.5f)
            {
                GVariables.JoySelection = (int)(GVariables.JoySelection - Input.GetAxis("Vertical") / Mathf.Abs(Input.GetAxis("Vertical")) * 3);
                JoyVert = true;
                if (GVariables.JoySelection > GVariables.BTNmaxindex)
                {
                    GVariables.JoySelection = GVariables.BTNlowindex;
                }
                if (GVariables.JoySelection < GVariables.BTNlowindex)
                {
                    GVariables.JoySelection = GVariables.BTNmaxindex;
                }
            }
            if (!JoyHor && Input.GetAxis("Horizontal") < -0.5f || !JoyHor && Input.GetAxis("Horizontal") > 0.5f)
            {
                GVariables.JoySelection = (int)(GVariables.JoySelection + Input.GetAxis("Horizontal") / Mathf.Abs(Input.GetAxis("Horizontal")));
                JoyHor = true;
                if (GVariables.JoySelection > GVariables.BTNmaxindex)
                {
                    GVariables.JoySelection = GVariables.BTNlowindex;
                }
                if (GVariables.JoySelection < GVariables.BTNlowindex)
                {
                    GVariables.JoySelection = GVariables.BTNmaxindex;
                }
            }
        }
        // Settings rows 22 to 29. Vertical moves one row with wrap; horizontal changes the value
        // of the selected row.
        if (GVariables.JoySelection > 21 && GVariables.JoySelection < 30)
        {
            if (!JoyVert && Input.GetAxis("Vertical") < -0.5f || !JoyVert && Input.GetAxis("Vertical") > 0.5f)
            {
                GVariables.JoySelection = (int)(GVariables.JoySelection - Input.GetAxis("Vertical") / Mathf.Abs(Input.GetAxis("Vertical")));
                JoyVert = true;
                if (GVariables.JoySelection > GVariables.BTNmaxindex)
                {
                    GVariables.JoySelection = GVariables.BTNlowindex;
                }
                if (GVariables.JoySelection < GVariables.BTNlowindex)
                {
                    GVariables.JoySelection = GVariables.BTNmaxindex;
                }
            }
            // One horizontal push changes the selected setting once. JoyHor is set at the end of
            // this block whether or not a row matched.
            if (!JoyHor && Input.GetAxis("Horizontal") < -0.5f || !JoyHor && Input.GetAxis("Horizontal") > 0.5f)
            {
                if (GVariables.JoySelection == 22)
                {
                    // Steps in units of 25, clamped to 0..100. For example, with Visibility 50 and
                    // the axis at 0.9, Round gives 1, so the result is 75 and the object looked up
                    // is Vis_75.
                    int newValue = (int)Mathf.Clamp(GVariables.Visibility + Mathf.Round(Input.GetAxis("Horizontal")) * 25, 0, 100);
                    // The value is applied by adding a component named Visibility to the object
                    // for the target level, which must exist, or the call throws. The same pattern
                    // is used for Vibration and Volume.
                    GameObject.Find("Vis_" + newValue).AddComponent("Visibility");
                }
                if (GVariables.JoySelection == 23)
                {
                    int newValue = (int)Mathf.Clamp(GVariables.Vibrations + Mathf.Round(Input.GetAxis("Horizontal")) * 25, 0, 100);
                    GameObject.Find("Vib_" + newValue).AddComponent("Vibration");
                }
                if (GVariables.JoySelection == 24)
                {
                    int newValue = (int)Mathf.Clamp(GVariables.Volume + Mathf.Round(Input.GetAxis("Horizontal")) * 25, 0, 100);
                    GameObject.Find("Vol_" + newValue).AddComponent("Volume");
                }
                if (GVariables.JoySelection == 25)
                {
                    // Quality steps by 33 and is then snapped to one of 1, 33, 66 or 100. For
                    // example, 66 pushed right gives 99, which becomes 100; 33 pushed left gives
                    // 0, which becomes 1.
                    int newValue = (int)Mathf.Clamp(GVariables.Quality + Mathf.Round(Input.GetAxis("Horizontal")) * 33, 0, 100);
                    // Snap thresholds. Values between two thresholds take the nearer named level,
                    // and the chosen value picks the QUA_ object that receives a Quality
                    // component.
                    if (newValue > 80)
                    {
                        newValue = 100;
                    }
                    if (newValue > 50 && newValue < 80)
                    {
                        newValue = 66;
                    }
                    if (newValue > 20 && newValue < 50)
                    {
                        newValue = 33;
                    }
                    if (newValue < 20)
                    {
                        newValue = 1;
                    }
                    GameObject.Find("QUA_" + newValue).AddComponent("Quality");
                }
                // Reused for each On/Off pair below. Only one of the three rows can match a given
                // selection.
                ButtonScript buttonScript = null;
                if (GVariables.JoySelection == 26)
                {
                    // A toggle row swaps which button owns the row index. Pushing right while
                    // Particles is on gives PartOn index 0 and PartOff index 26, then adds a
                    // Particles component to PartOff. Pushing left while Particles is off reverses
                    // this.
                    if (GVariables.Particles && Mathf.Round(Input.GetAxis("Horizontal")) == 1)
                    {
                        buttonScript = (ButtonScript)GameObject.Find("PartOn").GetComponent("ButtonScript");
                        buttonScript.BTNindex = 0;
                        buttonScript = (ButtonScript)GameObject.Find("PartOff").GetComponent("ButtonScript");
                        buttonScript.BTNindex = 26;
                        GameObject.Find("PartOff").AddComponent("Particles");
                    }
                    if (!GVariables.Particles && Mathf.Round(Input.GetAxis("Horizontal")) == -1)
                    {
                        buttonScript = (ButtonScript)GameObject.Find("PartOn").GetComponent("ButtonScript");
                        buttonScript.BTNindex = 26;
                        buttonScript = (ButtonScript)GameObject.Find("PartOff").GetComponent("ButtonScript");
                        buttonScript.BTNindex = 0;
                        GameObject.Find("PartOn").AddComponent("Particles");
                    }
                }
                // Same swap pattern for the Environment row, index 27, using EnvOn and EnvOff.
                if (GVariables.JoySelection == 27)
                {
                    if (GVariables.Environment && Mathf.Round(Input.GetAxis("Horizontal")) == 1)
                    {
                        buttonScript = (ButtonScript)GameObject.Find("EnvOn").GetComponent("ButtonScript");
                        buttonScript.BTNindex = 0;
                        buttonScript = (ButtonScript)GameObject.Find("EnvOff").GetComponent("ButtonScript");
                        buttonScript.BTNindex = 27;
                        GameObject.Find("EnvOff").AddComponent("Environment");
                    }
                    if (!GVariables.Environment && Mathf.Round(Input.GetAxis("Horizontal")) == -1)
                    {
                        buttonScript = (ButtonScript)GameObject.Find("EnvOn").GetComponent("ButtonScript");
                        buttonScript.BTNindex = 27;
                        buttonScript = (ButtonScript)GameObject.Find("EnvOff").GetComponent("ButtonScript");
                        buttonScript.BTNindex = 0;
                        GameObject.Find("EnvOn").AddComponent("Environment");
                    }
                }
                // Same swap pattern for the Gyro row, index 28, using GyrOn and GyrOff and a
                // Gyroscope component.
                if (GVariables.JoySelection == 28)
                {
                    if (GVariables.Gyro && Mathf.Round(Input.GetAxis("Horizontal")) == 1)
                    {
                        buttonScript = (ButtonScript)GameObject.Find("GyrOn").GetComponent("ButtonScript");
                        buttonScript.BTNindex = 0;
                        buttonScript = (ButtonScript)GameObject.Find("GyrOff").GetComponent("ButtonScript");
                        buttonScript.BTNindex = 28;
                        GameObject.Find("GyrOff").AddComponent("Gyroscope");
                    }
                    if (!GVariables.Gyro && Mathf.Round(Input.GetAxis("Horizontal")) == -1)
                    {
                        buttonScript = (ButtonScript)GameObject.Find("GyrOn").GetComponent("ButtonScript");
                        buttonScript.BTNindex = 28;
                        buttonScript = (ButtonScript)GameObject.Find("GyrOff").GetComponent("ButtonScript");
                        buttonScript.BTNindex = 0;
                        GameObject.Find("GyrOn").AddComponent("Gyroscope");
                    }
                }
                JoyHor = true;
            }
        }
        // Release zone: the latches clear only when the axis is strictly inside (-0.5, 0.5). That
        // is what lets the next push register.
        if (Input.GetAxis("Vertical") > -0.5f && Input.GetAxis("Vertical") < 0.5f)
        {
            JoyVert = false;
        }
        if (Input.GetAxis("Horizontal") > -0.5f && Input.GetAxis("Horizontal") < 0.5f)
        {
            JoyHor = false;
        }
        // The Menu key always returns to the main menu and selects 7, with navigation limited to
        // 1..6. A key-down lasts one frame, so it is read here and not in FixedUpdate.
        if (Input.GetKeyDown(KeyCode.Menu))
        {
            GVariables.JoySelection = 7;
            GVariables.BTNlowindex = 1;
            GVariables.BTNmaxindex = 6;
            MainMenuRoot();
        }
    }

    /// <summary>
    /// Runs once per physics step: it eases the camera, then processes a Back press through the
    /// Pressed latch.
    /// </summary>
    public virtual void FixedUpdate()
    {
        inPlace = false;
        // Each step covers 5% of the remaining gap, so the motion slows as it nears the target.
        // For example, 10 units away becomes 9.5, then 9.025.
        transform.position = Vector3.Lerp(transform.position, LookAtObj.position, 0.05f);
        transform.rotation = Quaternion.Lerp(transform.rotation, LookAtObj.rotation, 0.05f);
        if (Vector3.Distance(transform.position, LookAtObj.position) < 0.1f)
        {
            inPlace = true;
        }
        // Back counts either from the input button or from GVariables.BackButton, and only on the
        // first step after release.
        if (Input.GetButton("Back") && !Pressed || (GVariables.BackButton && !Pressed))
        {
            // Root stays true only when the camera targets ViewPoint_Main and none of
            // MultiplayerMenu, TunningMenu or GameType exists.
            Root = true;
            if (GameObject.Find("MultiplayerMenu"))
            {
                Root = false;
            }
            if (GameObject.Find("TunningMenu"))
            {
                Root = false;
            }
            if (GameObject.Find("GameType"))
            {
                Root = false;
            }
            if (LookAtObj.name != "ViewPoint_Main")
            {
                Root = false;
            }
            // Back always resets navigation to a six-button array holding 1..6, with range 1..6,
            // before any submenu swap below.
            GVariables.BTNArray = new int[6];
            GVariables.BTNlowindex = 1;
            GVariables.BTNmaxindex = 6;
            GVariables.BTNArray[0] = 1;
            GVariables.BTNArray[1] = 2;
            GVariables.BTNArray[2] = 3;
            GVariables.BTNArray[3] = 4;
            GVariables.BTNArray[4] = 5;
            GVariables.BTNArray[5] = 6;
            // Back from TrackMenu replaces it with a fresh MultiplayerMenu, parented to and
            // aligned with the main camera.
            if (GameObject.Find("TrackMenu"))
            {
                GameObject multiplayerMenu = Instantiate(Resources.Load("MultiplayerMenu")) as GameObject;
                multiplayerMenu.transform.position = Camera.main.transform.position;
                multiplayerMenu.transform.rotation = Camera.main.transform.rotation;
                multiplayerMenu.transform.parent = Camera.main.transform;
                // Scale is reset after parenting so the menu keeps unit local scale under the
                // camera.
                multiplayerMenu.transform.localScale = Vector3.one;
                multiplayerMenu.name = "MultiplayerMenu";
                Destroy(GameObject.Find("TrackMenu"));
                Root = true;
                ExitMenu = true;
            }
            // Back from TrackSettings replaces it with a new TrackMenu in the same way.
            if (GameObject.Find("TrackSettings"))
            {
                GameObject trackMenu = Instantiate(Resources.Load("TrackMenu")) as GameObject;
                trackMenu.transform.position = Camera.main.transform.position;
                trackMenu.transform.rotation = Camera.main.transform.rotation;
                trackMenu.transform.parent = Camera.main.transform;
                trackMenu.transform.localScale = Vector3.one;
                trackMenu.name = "TrackMenu";
                Destroy(GameObject.Find("TrackSettings"));
                Root = true;
                ExitMenu = true;
            }
            // Requires a SingleRaces object with ShowRaces. If that race list is showing, Back
            // hides it and shows a new GameType menu in front of the camera.
            ShowRaces showRaces = (ShowRaces)GameObject.Find("SingleRaces").GetComponent("ShowRaces");
            if (showRaces.enable)
            {
                showRaces.enable = false;
                MainCamera mainCamera = (MainCamera)Camera.main.GetComponent("MainCamera");
                mainCamera.LookAtObj = GameObject.Find("ViewPoint_Main").transform;
                GameObject oldGameType = GameObject.Find("GameType");
                if (oldGameType)
                {
                    Destroy(oldGameType);
                }
                // Any existing GameType is destroyed before a replacement is created.
                GameObject gameType = (GameObject)Instantiate(Resources.Load("GameType"), Camera.main.transform.position, Camera.main.transform.rotation);
                gameType.transform.parent = Camera.main.transform;
                gameType.name = "GameType";
                Root = true;
                ExitMenu = true;
            }
            // Trace: the submenu branches above set ExitMenu to true, and this toggle then clears
            // it, so stepping out of a submenu leaves the exit dialog closed. At the true root,
            // with no submenu, each Back press opens or closes the dialog.
            if (Root)
            {
                if (!ExitMenu)
                {
                    ExitMenu = true;
                }
                else
                {
                    ExitMenu = false;
                }
            }
            else
            {
                // Anywhere else, Back returns to the main menu with selection 7 and navigation
                // range 1..6.
                GVariables.JoySelection = 7;
                GVariables.BTNlowindex = 1;
                GVariables.BTNmaxindex = 6;
                MainMenuRoot();
            }
            Pressed = true;
        }
        // Pressed clears only when both Back sources are released, so the button and the
        // GlobalVariables flag cannot retrigger each other.
        if (!Input.GetButton("Back") && !GVariables.BackButton)
        {
            Pressed = false;
        }
    }

    /// <summary>
    /// Draws the exit dialog for Lang 1 or Lang 2 while ExitMenu is set; any other Lang value draws
    /// nothing. Both blocks share the same layout and focus logic.
    /// </summary>
    public virtual void OnGUI()
    {
        if (GVariables.Lang == 1 && ExitMenu)
        {
            GUI.skin = MySkin;
            GUI.Box(new Rect(Screen.width * 0.5f - 220f, Screen.height * 0.5f + 115f, 440f, -230f), string.Empty);
            GUI.Label(new Rect(Screen.width * 0.5f - 150f, Screen.height * 0.5f - 150f, 300f, 200f), "Do you want to exit game?");
            // Left and right both just advance focus: with two buttons, incrementing and wrapping
            // moves it either way. PausePressed prevents repeats across OnGUI's several events per
            // frame.
            if (Input.GetAxis("Horizontal") > 0.5f && !PausePressed || (Input.GetAxis("Horizontal") < -0.5f && !PausePressed))
            {
                GamePadFocus++;
                PausePressed = true;
            }
            // Wraps after 2. For example, the first push from 0 gives 1 (Yes), the next gives 2,
            // and the third gives 3, which wraps to 1.
            if (GamePadFocus > 2)
            {
                GamePadFocus = 1;
            }
            // The focused button is drawn shifted 10 pixels right through GUI.matrix, which acts
            // as the focus highlight.
            if (GamePadFocus == 1)
            {
                GUI.matrix = Matrix4x4.TRS(new Vector3(10f, 0f, 0f), Quaternion.identity, Vector3.one);
            }
            if (GUI.Button(new Rect(Screen.width * 0.5f - 170f, Screen.height * 0.5f, 160f, 75f), "Yes"))
            {
                Debug.Log("App Ended");
                Application.LoadLevel("AppEndScene");
            }
            // The matrix is reset right after each button so the shift applies only to the focused
            // one.
            GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, Vector3.one);
            // A gamepad accept on Yes has the same effect as clicking it and loads AppEndScene.
            if (GVariables.AcceptButton && GamePadFocus == 1)
            {
                Debug.Log("App Ended");
                Application.LoadLevel("AppEndScene");
            }
            if (GamePadFocus == 2)
            {
                GUI.matrix = Matrix4x4.TRS(new Vector3(10f, 0f, 0f), Quaternion.identity, Vector3.one);
            }
            if (GUI.Button(new Rect(Screen.width * 0.5f + 10f, Screen.height * 0.5f, 160f, 75f), "No"))
            {
                ExitMenu = false;
            }
            GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, Vector3.one);
            if (GVariables.AcceptButton && GamePadFocus == 2)
            {
                ExitMenu = false;
            }
            // Focus can move again once the stick returns inside (-0.5, 0.5).
            if (Input.GetAxis("Horizontal") < 0.5f && Input.GetAxis("Horizontal") > -0.5f)
            {
                PausePressed = false;
            }
        }
        // Same dialog for Lang 2, drawn with the MySkinKorean skin and its own label strings.
        if (GVariables.Lang == 2 && ExitMenu)
        {
            GUI.skin = MySkin2;
            GUI.Box(new Rect(Screen.width * 0.5f - 220f, Screen.height * 0.5f + 115f, 440f, -230f), string.Empty);
            GUI.Label(new Rect(Screen.width * 0.5f - 150f, Screen.height * 0.5f - 150f, 300f, 200f), "당신은 게임을 나가고 싶은가?");
            if (Input.GetAxis("Horizontal") > 0.5f && !PausePressed || (Input.GetAxis("Horizontal") < -0.5f && !PausePressed))
            {
                GamePadFocus++;
                PausePressed = true;
            }
            if (GamePadFocus > 2)
            {
                GamePadFocus = 1;
            }
            if (GamePadFocus == 1)
            {
                GUI.matrix = Matrix4x4.TRS(new Vector3(10f, 0f, 0f), Quaternion.identity, Vector3.one);
            }
            if (GUI.Button(new Rect(Screen.width * 0.5f - 170f, Screen.height * 0.5f, 160f, 75f), "그렇습니다"))
            {
                Debug.Log("App Ended");
                Application.LoadLevel("AppEndScene");
            }
            GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, Vector3.one);
            if (GVariables.AcceptButton && GamePadFocus == 1)
            {
                Debug.Log("App Ended");
                Application.LoadLevel("AppEndScene");
            }
            if (GamePadFocus == 2)
            {
                GUI.matrix = Matrix4x4.TRS(new Vector3(10f, 0f, 0f), Quaternion.identity, Vector3.one);
            }
            if (GUI.Button(new Rect(Screen.width * 0.5f + 10f, Screen.height * 0.5f, 160f, 75f), "아니다"))
            {
                ExitMenu = false;
            }
            GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, Vector3.one);
            if (GVariables.AcceptButton && GamePadFocus == 2)
            {
                ExitMenu = false;
            }
            if (Input.GetAxis("Horizontal") < 0.5f && Input.GetAxis("Horizontal") > -0.5f)
            {
                PausePressed = false;
            }
        }
    }

    /// <summary>
    /// Saves, then rebuilds the main-menu state: it hides the race and settings panels and bike
    /// parts, destroys submenus, retargets the camera, and reuses or creates MainMenu.
    /// </summary>
    public virtual void MainMenuRoot()
    {
        // SaveGame runs first, so every return to the main menu writes PlayerPrefs and increments
        // PlayedTimes.
        SaveGame();
        GameObject.Find("CreditsNames").transform.localScale = Vector3.one;
        ShowRaces showRaces = (ShowRaces)GameObject.Find("SingleRaces").GetComponent("ShowRaces");
        showRaces.enable = false;
        ShowSettings showSettings = (ShowSettings)GameObject.Find("SettingsMenu").GetComponent("ShowSettings");
        showSettings.enable = false;
        // DontRequireReceiver lets tagged objects without a HideGlass or HideEngine handler be
        // skipped without an error.
        foreach (GameObject part in GameObject.FindGameObjectsWithTag("BikeParts"))
        {
            part.SendMessage("HideGlass", SendMessageOptions.DontRequireReceiver);
            part.SendMessage("HideEngine", SendMessageOptions.DontRequireReceiver);
        }
        // Each submenu is destroyed only if present, so this method works from any menu depth.
        if (GameObject.Find("MultiplayerMenu"))
        {
            Destroy(GameObject.Find("MultiplayerMenu"));
        }
        if (GameObject.Find("TrackMenu"))
        {
            Destroy(GameObject.Find("TrackMenu"));
        }
        if (GameObject.Find("TrackSettings"))
        {
            Destroy(GameObject.Find("TrackSettings"));
        }
        if (GameObject.Find("TunningMenu"))
        {
            Destroy(GameObject.Find("TunningMenu"));
        }
        if (GameObject.Find("GameType"))
        {
            Destroy(GameObject.Find("GameType"));
        }
        // The final x scale of 0 collapses CreditsNames horizontally while the main menu shows.
        GameObject.Find("CreditsNames").transform.localScale = new Vector3(0f, 1f, 1f);
        LookAtObj = GameObject.Find("ViewPoint_Main").transform;
        // An existing MainMenu is reused, and only a missing one is loaded from Resources. It is
        // then snapped to the camera and parented to it.
        GameObject mainMenu = GameObject.Find("MainMenu");
        if (!mainMenu)
        {
            mainMenu = Instantiate(Resources.Load("MainMenu")) as GameObject;
        }
        mainMenu.transform.position = Camera.main.transform.position;
        mainMenu.transform.rotation = Camera.main.transform.rotation;
        mainMenu.transform.parent = Camera.main.transform;
        mainMenu.transform.localScale = Vector3.one;
        mainMenu.name = "MainMenu";
        // Stops any legacy Animation playing on the main camera so it does not fight the LookAtObj
        // easing.
        Camera.main.transform.animation.Stop();
        PhoneButtons phoneButtons = (PhoneButtons)GameObject.Find("ButtonManager").GetComponent("PhoneButtons");
        // Clears PhoneButtons' record of the last touched object by writing the marker "empty".
        phoneButtons.LastTouchedObject = "empty";
        MainCamera mainCamera = (MainCamera)Camera.main.GetComponent("MainCamera");
        mainCamera.LookAtObj = GameObject.Find("ViewPoint_Main").transform;
        // Tagged text objects get HideText, and those without a handler are skipped.
        foreach (GameObject text in GameObject.FindGameObjectsWithTag("Texts"))
        {
            text.SendMessage("HideText", SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// Persists settings, upgrade choices and race statistics to PlayerPrefs under fixed key names,
    /// after resetting the session mode flags.
    /// </summary>
    public virtual void SaveGame()
    {
        Debug.Log("Saving");
        // The component is looked up again here instead of relying on the reference cached in
        // Start.
        GVariables = (GlobalVariables)GameObject.Find("GlobalGameVariables").GetComponent("GlobalVariables");
        // Incremented on every save, including each return to the main menu, before being written
        // below.
        GVariables.PlayedTimes++;
        // These mode flags are cleared on every save and are not written to PlayerPrefs.
        GVariables.Server = false;
        GVariables.SinglePlayer = false;
        GVariables.PassShieldMode = false;
        GVariables.SpeedShieldMode = false;
        GVariables.HardCoreMode = false;
        PlayerPrefs.SetString("PlayerName", GVariables.PlayerName);
        PlayerPrefs.SetString("remoteIP", GVariables.remoteIP);
        PlayerPrefs.SetInt("remotePort", GVariables.remotePort);
        PlayerPrefs.SetInt("Visibility", GVariables.Visibility);
        PlayerPrefs.SetInt("Vibrations", GVariables.Vibrations);
        // Booleans are stored as 1 for true and 0 for false because PlayerPrefs holds only ints,
        // floats and strings.
        PlayerPrefs.SetInt("Particles", GVariables.Particles ? 1 : 0);
        PlayerPrefs.SetInt("Environment", GVariables.Environment ? 1 : 0);
        PlayerPrefs.SetInt("Gyro", GVariables.Gyro ? 1 : 0);
        PlayerPrefs.SetInt("Volume", GVariables.Volume);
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
        // Requires a RaceStats object. Its 72 string fields, four (Best, Place, Clean, Top) for
        // each of 18 prefixes, are stored under keys matching their field names.
        RaceStats raceStats = (RaceStats)GameObject.Find("RaceStats").GetComponent("RaceStats");
        PlayerPrefs.SetString("CQ_Best", raceStats.CQ_Best);
        PlayerPrefs.SetString("CQ_Place", raceStats.CQ_Place);
        PlayerPrefs.SetString("CQ_Clean", raceStats.CQ_Clean);
        PlayerPrefs.SetString("CQ_Top", raceStats.CQ_Top);
        PlayerPrefs.SetString("CS_Best", raceStats.CS_Best);
        PlayerPrefs.SetString("CS_Place", raceStats.CS_Place);
        PlayerPrefs.SetString("CS_Clean", raceStats.CS_Clean);
        PlayerPrefs.SetString("CS_Top", raceStats.CS_Top);
        PlayerPrefs.SetString("CF_Best", raceStats.CF_Best);
        PlayerPrefs.SetString("CF_Place", raceStats.CF_Place);
        PlayerPrefs.SetString("CF_Clean", raceStats.CF_Clean);
        PlayerPrefs.SetString("CF_Top", raceStats.CF_Top);
        PlayerPrefs.SetString("SQ_Best", raceStats.SQ_Best);
        PlayerPrefs.SetString("SQ_Place", raceStats.SQ_Place);
        PlayerPrefs.SetString("SQ_Clean", raceStats.SQ_Clean);
        PlayerPrefs.SetString("SQ_Top", raceStats.SQ_Top);
        PlayerPrefs.SetString("SS_Best", raceStats.SS_Best);
        PlayerPrefs.SetString("SS_Place", raceStats.SS_Place);
        PlayerPrefs.SetString("SS_Clean", raceStats.SS_Clean);
        PlayerPrefs.SetString("SS_Top", raceStats.SS_Top);
        PlayerPrefs.SetString("SF_Best", raceStats.SF_Best);
        PlayerPrefs.SetString("SF_Place", raceStats.SF_Place);
        PlayerPrefs.SetString("SF_Clean", raceStats.SF_Clean);
        PlayerPrefs.SetString("SF_Top", raceStats.SF_Top);
        PlayerPrefs.SetString("WQ_Best", raceStats.WQ_Best);
        PlayerPrefs.SetString("WQ_Place", raceStats.WQ_Place);
        PlayerPrefs.SetString("WQ_Clean", raceStats.WQ_Clean);
        PlayerPrefs.SetString("WQ_Top", raceStats.WQ_Top);
        PlayerPrefs.SetString("WS_Best", raceStats.WS_Best);
        PlayerPrefs.SetString("WS_Place", raceStats.WS_Place);
        PlayerPrefs.SetString("WS_Clean", raceStats.WS_Clean);
        PlayerPrefs.SetString("WS_Top", raceStats.WS_Top);
        PlayerPrefs.SetString("WF_Best", raceStats.WF_Best);
        PlayerPrefs.SetString("WF_Place", raceStats.WF_Place);
        PlayerPrefs.SetString("WF_Clean", raceStats.WF_Clean);
        PlayerPrefs.SetString("WF_Top", raceStats.WF_Top);
        PlayerPrefs.SetString("IQ_Best", raceStats.IQ_Best);
        PlayerPrefs.SetString("IQ_Place", raceStats.IQ_Place);
        PlayerPrefs.SetString("IQ_Clean", raceStats.IQ_Clean);
        PlayerPrefs.SetString("IQ_Top", raceStats.IQ_Top);
        PlayerPrefs.SetString("IS_Best", raceStats.IS_Best);
        PlayerPrefs.SetString("IS_Place", raceStats.IS_Place);
        PlayerPrefs.SetString("IS_Clean", raceStats.IS_Clean);
        PlayerPrefs.SetString("IS_Top", raceStats.IS_Top);
        PlayerPrefs.SetString("IF_Best", raceStats.IF_Best);
        PlayerPrefs.SetString("IF_Place", raceStats.IF_Place);
        PlayerPrefs.SetString("IF_Clean", raceStats.IF_Clean);
        PlayerPrefs.SetString("IF_Top", raceStats.IF_Top);
        PlayerPrefs.SetString("JQ_Best", raceStats.JQ_Best);
        PlayerPrefs.SetString("JQ_Place", raceStats.JQ_Place);
        PlayerPrefs.SetString("JQ_Clean", raceStats.JQ_Clean);
        PlayerPrefs.SetString("JQ_Top", raceStats.JQ_Top);
        PlayerPrefs.SetString("JS_Best", raceStats.JS_Best);
        PlayerPrefs.SetString("JS_Place", raceStats.JS_Place);
        PlayerPrefs.SetString("JS_Clean", raceStats.JS_Clean);
        PlayerPrefs.SetString("JS_Top", raceStats.JS_Top);
        PlayerPrefs.SetString("JF_Best", raceStats.JF_Best);
        PlayerPrefs.SetString("JF_Place", raceStats.JF_Place);
        PlayerPrefs.SetString("JF_Clean", raceStats.JF_Clean);
        PlayerPrefs.SetString("JF_Top", raceStats.JF_Top);
        PlayerPrefs.SetString("CoQ_Best", raceStats.CoQ_Best);
        PlayerPrefs.SetString("CoQ_Place", raceStats.CoQ_Place);
        PlayerPrefs.SetString("CoQ_Clean", raceStats.CoQ_Clean);
        PlayerPrefs.SetString("CoQ_Top", raceStats.CoQ_Top);
        PlayerPrefs.SetString("CoS_Best", raceStats.CoS_Best);
        PlayerPrefs.SetString("CoS_Place", raceStats.CoS_Place);
        PlayerPrefs.SetString("CoS_Clean", raceStats.CoS_Clean);
        PlayerPrefs.SetString("CoS_Top", raceStats.CoS_Top);
        PlayerPrefs.SetString("CoF_Best", raceStats.CoF_Best);
        PlayerPrefs.SetString("CoF_Place", raceStats.CoF_Place);
        PlayerPrefs.SetString("CoF_Clean", raceStats.CoF_Clean);
        PlayerPrefs.SetString("CoF_Top", raceStats.CoF_Top);
    }

    public virtual void Main()
    {
    }
}
