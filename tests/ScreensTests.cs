/*
 * Checks the menu screens that turn stored data into text: the credits animation, the records
 * screen that StatLoader fills from the Records fields, and the Korean swap done by ChangeLanguage
 * and the menus' GUI. The records tests build the screen by hand and give the loader eight frames.
 */
using UnityEngine;
using Xunit;

public class ScreensTests : GameTest
{
	// The records screen: a panel for each track and race, each with four labels.
	private static void RecordsScreen ()
	{
		// The six tracks times the three race kinds Q, S and F make 18 panels, named like City_Q.
		// Each panel has four labels preset to "-", so a label the loader left alone can be told
		// apart.
		foreach (string track in new[] { "City", "Space", "Water", "Ice", "Jungle", "Collos" })
			foreach (char race in "QSF")
			{
				GameObject panel = new GameObject (track + "_" + race);
				foreach (string label in new[] { "Best", "Place", "Clean", "Speed" })
				{
					GameObject text = new GameObject (label);
					text.transform.parent = panel.transform;
					Add<TextMesh> (text).text = "-";
				}
			}
		new GameObject ("Records").AddComponent (typeof (StatLoader));
	}

	private static string Label (string panel, string label)
	{
		return ((TextMesh)GameObject.Find (panel).transform.Find (label).GetComponent (typeof (TextMesh))).text;
	}

	[Fact]
	public void CreditsPlayTheCameraAnimationAndShowTheNames ()
	{
		OpenMenu ();
		Animation animation = Find<Animation> ("Main Camera");
		animation.states.Add (new AnimationState { length = 10 });
		GameObject.Find ("CreditsNames").transform.localScale = new Vector3 (0, 1, 1);
		Add<Credits> (new GameObject ("CreditsButton"));
		Host.Run ();
		Assert.True (animation.isPlaying);
		// Credits plays the camera animation at speed 1.25, removes MainMenu, and widens the names
		// from x scale 0 to 1.
		Assert.Equal (1.25f, animation.states [0].speed);
		Assert.Null (GameObject.Find ("MainMenu"));
		Assert.Equal (1, GameObject.Find ("CreditsNames").transform.localScale.x);
	}

	[Fact]
	public void RecordsScreenShowsTheRaceStats ()
	{
		OpenMenu ();
		Records.CQ_Best = "1:05.20";
		Records.CQ_Clean = "Yes";
		Records.CoF_Top = "180 Kmh";
		RecordsScreen ();
		Host.Run (8);
		// Each label puts a prefix before its record. An empty Place becomes N/A and an empty
		// Clean becomes Not Performed, and CoF_Top lands on the Collos_F panel.
		Assert.Equal ("Best Lap: 1:05.20", Label ("City_Q", "Best"));
		Assert.Equal ("Clean Race: Yes", Label ("City_Q", "Clean"));
		Assert.Equal ("Top Speed: 180 Kmh", Label ("Collos_F", "Speed"));
		Assert.Equal ("Best Place: N/A", Label ("Space_S", "Place"));
		Assert.Equal ("Clean Race: Not Performed", Label ("Jungle_Q", "Clean"));
	}

	[Fact]
	public void RecordsScreenInKoreanRewritesCleanAndPlace ()
	{
		OpenMenu ();
		GV.Lang = 2;
		Records.CQ_Clean = "Yes";
		Records.CS_Place = "2/4";
		RecordsScreen ();
		Host.Run (8);
		// In Korean, the loader rewrites a stored Clean value of Yes in Records itself, not only
		// on the label, and an empty Place reads ? rather than N/A.
		Assert.Equal ("그렇습니다", Records.CQ_Clean);
		Assert.Equal ("완벽한 인종: 그렇습니다", Label ("City_Q", "Clean"));
		Assert.Equal ("완벽한 인종: 수행되지", Label ("City_S", "Clean"));
		Assert.Equal ("최고의 장소: ?", Label ("City_Q", "Place"));
		Assert.Equal ("최고의 장소: 2/4", Label ("City_S", "Place"));
		Assert.Equal ("최고 lap: N/A", Label ("Ice_F", "Best"));
	}

	[Fact]
	public void RecordsScreenWithoutRaceStatsChangesNothing ()
	{
		RecordsScreen ();
		Host.Run (8);
		// Without OpenMenu there are no race stats to read, so the labels keep their dashes and no
		// error line is logged.
		Assert.Equal ("-", Label ("City_Q", "Best"));
		Assert.DoesNotContain (Host.Log, line => line.StartsWith ("Error"));
	}

	/// <summary>
	/// Builds a sign at (1, 1, 1) with English text and a ChangeLanguage holding its Korean text
	/// and tweaks.
	/// </summary>
	private static GameObject Sign (string text)
	{
		GameObject sign = new GameObject ("Sign");
		Add<TextMesh> (sign).text = text;
		Add<Renderer> (sign);
		sign.transform.localPosition = new Vector3 (1, 1, 1);
		ChangeLanguage change = Add<ChangeLanguage> (sign);
		change.SetText = "시작";
		change.TweakPos = new Vector3 (0, 0.5f, 0);
		change.TweakScale = new Vector3 (1, 0, 0);
		change.ScaleFactor = 2;
		return sign;
	}

	[Fact]
	public void KoreanSwapsTextFontAndMaterialAndAppliesTheTweaks ()
	{
		OpenMenu ();
		GV.Lang = 2;
		GameObject sign = Sign ("Start");
		Host.Run (2);
		TextMesh text = (TextMesh)sign.GetComponent (typeof (TextMesh));
		Assert.Equal ("시작", text.text);
		Assert.Equal ("hline", text.font.name);
		Assert.Equal ("hlineMat", sign.renderer.material.name);
		// The results fit a position of 1 + 0.5 = 1.5 on y and a scale of each axis times 2 plus
		// its tweak: x = 1 × 2 + 1 = 3 and y = 1 × 2 + 0 = 2.
		Assert.Equal (1.5f, sign.transform.localPosition.y);
		Assert.Equal (3f, sign.transform.localScale.x);
		Assert.Equal (2f, sign.transform.localScale.y);
	}

	[Fact]
	public void EnglishKeepsTheSign ()
	{
		OpenMenu ();
		GameObject sign = Sign ("Start");
		Host.Run (2);
		Assert.Equal ("Start", ((TextMesh)sign.GetComponent (typeof (TextMesh))).text);
		Assert.Equal (1f, sign.transform.localScale.x);
		Assert.Equal (1f, sign.transform.localPosition.y);
	}

	[Fact]
	public void KoreanMenusDrawKoreanTextInTheKoreanSkin ()
	{
		OpenMenu ();
		GV.Lang = 2;
		GV.mpWelcome = false;
		// With mpWelcome off, Back opens the quit dialog in the Korean skin, and the clicked
		// answer closes it.
		Host.SetButton ("Back", true);
		Host.Run ();
		Host.SetButton ("Back", false);
		Host.Run ();
		Assert.Equal ("MySkinKorean", Control ("당신은 게임을 나가고 싶은가?").skin);
		Host.Click ("아니다");
		Host.Run (2);
		Assert.Null (Control ("당신은 게임을 나가고 싶은가?"));
		Add<TuningMenu> (new GameObject ("TuningButton"));
		Host.Run (2);
		Assert.Equal ("MySkinKorean", Control ("확인").skin);
		Add<TrackSelect> (new GameObject ("City"));
		Host.Run (2);
		Assert.NotNull (Control ("트랙 세팅"));
		Host.Click ("계속하십시오");
		Host.Run (3);
		Assert.Equal ("MySkinKorean", Control ("주인 게임").skin);
		Assert.NotNull (Control ("선택된"));
	}
}
