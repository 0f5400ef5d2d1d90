/*
 * Checks the settings panel: how it opens and closes, how Horizontal pushes change the setting
 * chosen by GV.JoySelection, and how saved PlayerPrefs place the sliders and toggles when the menu
 * opens.
 */
using UnityEngine;
using Xunit;

public class SettingsTests : GameTest
{
	private static void AssertOn (string slider, string mark)
	{
		Assert.True (Vector3.Distance (GameObject.Find (slider).transform.position, GameObject.Find (mark).transform.position) < 0.001f, slider + " is not on " + mark);
	}

	private static string MaterialOf (string button)
	{
		return GameObject.Find (button).renderer.material.name;
	}

	[Fact]
	public void SettingsPanelOpensMarksAndChangesSettings ()
	{
		OpenMenu (12);
		ShowSettings panel = Find<ShowSettings> ("SettingsMenu");
		Assert.Equal (0, panel.transform.localScale.y);
		AssertOn ("VIS_Slider", "Vis_100");
		AssertOn ("QUA_Slider", "QUA_100");
		panel.enable = true;
		// Opening grows the y scale from 0 to at least 1 within 30 frames and selects row 22, the
		// visibility row.
		Host.Run (30);
		Assert.True (panel.transform.localScale.y >= 1);
		Assert.Equal (22, GV.JoySelection);

		Push ("Horizontal", -1);
		Assert.Equal (75, GV.Visibility);
		AssertOn ("VIS_Slider", "Vis_75");
		// Visibility stops at 100, so two right pushes from 75 go no further than 100.
		Push ("Horizontal", 1);
		Push ("Horizontal", 1);
		Assert.Equal (100, GV.Visibility);
		AssertOn ("VIS_Slider", "Vis_100");

		GV.JoySelection = 24;
		Push ("Horizontal", -1);
		Assert.Equal (75, GV.Volume);
		Assert.Equal (0.75f, AudioListener.volume);
		AssertOn ("VOL_Slider", "Vol_75");

		GV.JoySelection = 25;
		// Quality steps through 100, 66, 33 and 1, and the texture limit follows: 1 at 33 and 2 at
		// 1.
		Push ("Horizontal", -1);
		Assert.Equal (66, GV.Quality);
		Push ("Horizontal", -1);
		Assert.Equal (33, GV.Quality);
		Assert.Equal (1, QualitySettings.masterTextureLimit);
		Push ("Horizontal", -1);
		Assert.Equal (1, GV.Quality);
		Assert.Equal (2, QualitySettings.masterTextureLimit);
		AssertOn ("QUA_Slider", "QUA_1");

		GV.JoySelection = 26;
		// Turning particles off swaps the On and Off materials between the two buttons; a second
		// right push keeps them off.
		Push ("Horizontal", 1);
		Assert.False (GV.Particles);
		Assert.Equal ("Off (Instance)", MaterialOf ("PartOn"));
		Assert.Equal ("On (Instance)", MaterialOf ("PartOff"));
		Push ("Horizontal", 1);
		Assert.Equal ("Off (Instance)", MaterialOf ("PartOn"));
		Push ("Horizontal", -1);
		Assert.True (GV.Particles);
		Assert.Equal ("On (Instance)", MaterialOf ("PartOn"));

		panel.enable = false;
		Host.Run (30);
		Assert.Equal (0, panel.transform.localScale.y);
	}

	[Fact]
	public void SavedSettingsPlaceTheSlidersAndSwapTheTogglesThatAreOff ()
	{
		// A PlayedTimes of 1 makes the menu run InitSettings, which places each slider from its
		// saved value and puts the unsaved Vibration slider at 0.
		PlayerPrefs.SetInt ("PlayedTimes", 1);
		PlayerPrefs.SetInt ("Volume", 25);
		PlayerPrefs.SetInt ("Visibility", 50);
		PlayerPrefs.SetInt ("Quality", 66);
		PlayerPrefs.SetInt ("Environment", 1);
		OpenMenu (12);
		Assert.Contains ("InitSettings", Host.Log);
		AssertOn ("VOL_Slider", "Vol_25");
		AssertOn ("VIS_Slider", "Vis_50");
		AssertOn ("VIB_Slider", "Vib_0");
		AssertOn ("QUA_Slider", "QUA_66");
		// Toggles that are off trade materials and indices: PartOff shows On and takes index 26,
		// while PartOn drops to 0.
		Assert.Equal ("On (Instance)", MaterialOf ("PartOff"));
		Assert.Equal (26, Find<ButtonScript> ("PartOff").BTNindex);
		Assert.Equal (0, Find<ButtonScript> ("PartOn").BTNindex);
		Assert.Equal ("On (Instance)", MaterialOf ("EnvOn"));
		Assert.Equal ("On (Instance)", MaterialOf ("GyrOff"));
	}
}
