/*
 * Exercises the garage menu: opening it, previewing upgrades on a selector object, buying them
 * through the global variables, sliding bike parts and painting them. OpenGarage loads the main
 * menu with two tagged bike parts, each with a two-material renderer and a slide script, then adds
 * TuningMenu to open the garage. Selector adds one upgrade or colour script to a fresh object with
 * a renderer. The tests read the cost, stat bars and text meshes that script sets, and change
 * GlobalVariables levels such as NebType to make a purchase.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GarageTests : GameTest
{
	// The menu with the bike: a sliding engine part (EngineSlide) and glass part (GlassSlide).
	private static void MenuWithBike ()
	{
		Program.MainMenuLevel ();
		// Both parts share the BikeParts tag so OpenGarage can return them; the tests expect their
		// first material to take the paint while the second stays white.
		foreach (System.Type slide in new[] { typeof (EngineSlide), typeof (GlassSlide) })
		{
			GameObject part = new GameObject (slide.Name + "Part");
			part.tag = "BikeParts";
			Add<Renderer> (part).sharedMaterials = new[] { new Material ("BikeComplete-Plast"), new Material ("Metal") };
			part.AddComponent (slide);
		}
	}

	private static GameObject[] OpenGarage ()
	{
		OpenMenu (10, MenuWithBike);
		// Adding TuningMenu to an object opens the garage once the two frames have run.
		Add<TuningMenu> (new GameObject ("TuningButton"));
		Host.Run (2);
		return GameObject.FindGameObjectsWithTag ("BikeParts");
	}

	private static GameObject Selector<T> () where T : Component
	{
		// Adds T to a new object named after T, with the renderer whose colour the preview sets,
		// and runs one frame so T can act.
		GameObject selector = new GameObject (typeof (T).Name);
		Add<Renderer> (selector);
		Add<T> (selector);
		Host.Run ();
		return selector;
	}

	private static float Bar (string name)
	{
		// Stat bars are read by their x scale; these tests expect values such as 1, 1.1 and 1.2.
		return GameObject.Find (name).transform.localScale.x;
	}

	private static string Shown (string name)
	{
		return Find<TextMesh> (name).text;
	}

	[Fact]
	public void TuningMenuOpensWithItsHelpPanel ()
	{
		OpenGarage ();
		GameObject menu = GameObject.Find ("TunningMenu");
		Assert.Same (Camera.main.transform, menu.transform.parent);
		Assert.Null (GameObject.Find ("MainMenu"));
		// Opening the garage is expected to select item 22 and set 21 as the highest index.
		Assert.Equal (22, GV.JoySelection);
		Assert.Equal (21, GV.BTNmaxindex);
		Assert.NotNull (Control ("Top Speed - become faster"));
		Host.Click ("ok");
		Host.Run (2);
		Assert.Null (Control ("ok"));
	}

	[Fact]
	public void UpgradePreviewBlinksUntilBoughtThenUpdatesTheBike ()
	{
		GameObject[] parts = OpenGarage ();
		GV.Credits = 1000;
		// With red and green set to 0, the bike is expected to be blue after the purchase.
		GV.ColorRed = GV.ColorGreen = 0;
		GameObject selector = Selector<Neb1> ();
		Assert.Equal ("ViewPoint_Neb", Find<MainCamera> ("Main Camera").LookAtObj.name);
		// From NebType 0 the next part costs 410, shown in Cost_Show beside the 1000 credits, and
		// the selector turns green.
		Assert.Equal (410, GV.Cost);
		Assert.Equal ("410", Shown ("Cost_Show"));
		Assert.Equal ("1000", Shown ("Credits_Show"));
		Assert.Equal (Color.green, selector.renderer.material.color);
		Assert.Equal (1.1f, Bar ("Penetreability"), 3);
		// The bar blinks on a 25-frame beat: 1.1, then 1 after 25 frames, then 1.1 again.
		Host.Run (25);
		Assert.Equal (1f, Bar ("Penetreability"), 3);
		Host.Run (25);
		Assert.Equal (1.1f, Bar ("Penetreability"), 3);
		// Raising NebType to 1 is the purchase; within 60 frames Neb1 removes itself, the selector
		// turns white and the bar rests at 1.1.
		GV.NebType = 1;
		Host.Run (60);
		Assert.Null (selector.GetComponent ("Neb1"));
		Assert.Equal (Color.white, selector.renderer.material.color);
		Assert.Equal (1.1f, Bar ("Penetreability"), 3);
		// UpdateBike painted the stored colour and removed itself.
		Assert.Equal (Color.blue, parts [0].renderer.materials [0].color);
		Assert.Equal (Color.white, parts [0].renderer.materials [1].color);
		Assert.Null (selector.GetComponent ("UpdateBike"));
	}

	[Fact]
	public void AtTheTopLevelAnUpgradeCostsNothingAndDoesNotBlink ()
	{
		OpenGarage ();
		// At NebType 2 and CoolingType 3 both previews are at their top. The cost is 0, the bar
		// holds at 1.2 without blinking, and Cooling1 is removed from its selector at once.
		GV.NebType = 2;
		GV.CoolingType = 3;
		Selector<Neb1> ();
		Assert.Equal (0, GV.Cost);
		Assert.Equal ("0", Shown ("Cost_Show"));
		Assert.Equal (1.2f, Bar ("Penetreability"), 3);
		Host.Run (30);
		Assert.Equal (1.2f, Bar ("Penetreability"), 3);
		GameObject cooling = Selector<Cooling1> ();
		Assert.Equal (0, GV.Cost);
		Assert.Null (cooling.GetComponent ("Cooling1"));
	}

	[Fact]
	public void CoolingPreviewBlinksUntilBought ()
	{
		OpenGarage ();
		GameObject selector = Selector<Cooling1> ();
		Assert.Equal ("ViewPoint_Cooling", Find<MainCamera> ("Main Camera").LookAtObj.name);
		// Cooling from level 0 costs 835 and blinks the TOPSpeed bar on the same beat.
		Assert.Equal (835, GV.Cost);
		Assert.Equal (1.1f, Bar ("TOPSpeed"), 3);
		Host.Run (25);
		Assert.Equal (1f, Bar ("TOPSpeed"), 3);
		GV.CoolingType = 1;
		Host.Run (60);
		Assert.Null (selector.GetComponent ("Cooling1"));
		Assert.Equal (1.1f, Bar ("TOPSpeed"), 3);
	}

	[Fact]
	public void NosePartsInstallWithOneFocusArrowAndSlideThePartsBack ()
	{
		GameObject[] parts = OpenGarage ();
		// ShowEngine and ShowGlass slide the parts out over 60 frames: the engine part to x =
		// -1.25 and the glass part to y = 0.375.
		parts [0].SendMessage ("ShowEngine", SendMessageOptions.DontRequireReceiver);
		parts [1].SendMessage ("ShowGlass", SendMessageOptions.DontRequireReceiver);
		Host.Run (60);
		Assert.Equal (-1.25f, parts [0].transform.localPosition.x, 3);
		Assert.Equal (0.375f, parts [1].transform.localPosition.y, 3);
		// Neb2 sets NebType 1 and Neb3 sets 2; the second one destroys the first Foc_Neb arrow and
		// leaves a new one.
		Selector<Neb2> ();
		Assert.Equal (1, GV.NebType);
		GameObject arrow = GameObject.Find ("Foc_Neb");
		Selector<Neb3> ();
		Assert.Equal (2, GV.NebType);
		Host.Run (60);
		Assert.False (arrow);
		Assert.NotNull (GameObject.Find ("Foc_Neb"));
		// After the install both parts are back at 0.
		Assert.Equal (0, parts [0].transform.localPosition.x, 3);
		Assert.Equal (0, parts [1].transform.localPosition.y, 3);
	}

	[Fact]
	public void PaintIsStoredAndAppliedToANewlyLoadedMenu ()
	{
		GameObject[] parts = OpenGarage ();
		Selector<GreenColor> ();
		// Green paints the glass part's first material green and stores 0, 1, 0; after red it is
		// white again; blue stores 0, 0, 1.
		Assert.Equal (Color.green, parts [1].renderer.materials [0].color);
		Assert.Equal (new[] { 0, 1, 0 }, new[] { GV.ColorRed, GV.ColorGreen, GV.ColorBlue });
		Selector<RedColor> ();
		Assert.Equal (Color.white, parts [1].renderer.materials [0].color);
		Selector<BlueColor> ();
		Assert.Equal (new[] { 0, 0, 1 }, new[] { GV.ColorRed, GV.ColorGreen, GV.ColorBlue });
		// The Menu key saves; a new launch loads the colour and UpdateBike paints the new bike.
		Host.PressKey (KeyCode.Menu);
		Host.Run ();
		Host.ReleaseKey (KeyCode.Menu);
		// With GlobalGameVariables destroyed, the next menu load builds new variables and loads
		// the save, which the Loading log line shows.
		Object.Destroy (GameObject.Find ("GlobalGameVariables"));
		Application.LoadLevel ("MainMenuLevel");
		Host.Run (10);
		Assert.Contains ("Loading", Host.Log);
		GameObject part = GameObject.FindGameObjectsWithTag ("BikeParts").First ();
		Assert.Equal (Color.blue, part.renderer.materials [0].color);
	}

	[Fact]
	public void FocusedItemIsHiddenAndRestoredAfter ()
	{
		OpenGarage ();
		GameObject item = new GameObject ("Wings");
		Add<Renderer> (item);
		Add<BoxCollider> (item);
		ButtonScript button = Add<ButtonScript> (item);
		item.transform.localPosition = new Vector3 (2, 0, 0);
		Host.Run ();
		// HideAndFocus hides the item's renderer, disables its button, points the camera at it and
		// moves it from x = 2 to 2.4.
		Add<HideAndFocus> (item);
		Host.Run (2);
		Assert.False (item.renderer.enabled);
		Assert.False (button.enabled);
		Assert.Same (item.transform, Find<MainCamera> ("Main Camera").LookAtObj);
		Assert.Equal (2.4f, item.transform.localPosition.x, 3);
		// Turning the camera to another view point undoes all of that within two frames and
		// removes HideAndFocus.
		Find<MainCamera> ("Main Camera").LookAtObj = GameObject.Find ("ViewPoint_Main").transform;
		Host.Run (2);
		Assert.True (item.renderer.enabled);
		Assert.True (button.enabled);
		Assert.Equal (2f, item.transform.localPosition.x, 3);
		Assert.Null (item.GetComponent ("HideAndFocus"));
	}
}
