/*
 * Checks the scripts' behaviour on the layouts Program builds, resetting shared static state
 * before each test. Open empties Engine.objects and resets click_main1.xxx, installs
 * Program.Layout so that level loads rebuild the next level, and runs one frame so every Start has
 * run. Get finds objects by name whatever their active state, unlike GameObject.Find, so tests can
 * reach hidden objects and switch them on. Each test then drives Engine.Click, Engine.Trigger and
 * Engine.Frame directly and checks visibility, alpha, sound and the loaded level.
 */
using UnityEngine;
using Xunit;

/// <summary>One test a job, on the levels as the start lays them out, then the error paths.</summary>
public class JobTests
{
	static void Open(string level)
	{
		// Engine.objects is static and shared by every test, so leftovers from an earlier test
		// would otherwise be found first.
		Engine.objects.Clear();
		click_main1.xxx = false;
		Engine.Layout = Program.Layout;
		Program.Layout(level);
		Engine.Frame(0);
	}

	static GameObject Get(string name)
	{
		// Returns the first object with that name, hidden or not, or null if there is none.
		return Engine.objects.Find(o => o.name == name);
	}

	/// <summary>
	/// Each time is one enter plus one exit. Both objects must be active, or Engine.Trigger ignores
	/// the pair.
	/// </summary>
	static void Pass(string tool, string target, int times)
	{
		for (int i = 0; i < times; i++)
		{
			Engine.Trigger(Get(tool), Get(target), true);
			Engine.Trigger(Get(tool), Get(target), false);
		}
	}

	[Fact]
	public void PlayDropsTheTitleMusicAndLoadsMain1()
	{
		Open("main");
		Engine.Click(Get("play"));
		// The removal is expected during the click itself; the level changes only when the next
		// frame ends.
		Assert.Null(Get("nhacnen"));
		Engine.Frame(0);
		Assert.Equal("main1", Application.loadedLevelName);
	}

	[Fact]
	public void MoreOpensTheStoreAddressThatStartSet()
	{
		Open("main");
		Engine.Click(Get("more"));
		Assert.StartsWith("http", Application.openedURL);
		// The URL is read back from the component after Open's frame has run its Start.
		Assert.Equal(Get("more").GetComponent<more>().URL + "&device=UNITY_ANDROID", Application.openedURL);
	}

	[Theory]
	[InlineData("butt2_0", "mou_nuoc1", "muiten1")]
	[InlineData("butt2_1", "mou_chai", "muiten2")]
	[InlineData("butt2_2", "mou_xaphong", "muiten3")]
	[InlineData("click_nuoc2", "mou_nuoc2", "muiten1")]
	[InlineData("butt2_3", "mou_khan", "muiten1")]
	[InlineData("butt2_4", "mou_xitkho", "muiten2")]
	[InlineData("butt2_5", "mou_kinh", "muiten3")]
	public void ToolButtonShowsItsToolOnce(string button, string tool, string arrow)
	{
		Open("main1");
		// Opening butt_main2 and enabling butt2_5's collider makes all seven buttons clickable
		// within one layout.
		Get("butt_main2").SetActive(true);
		Get("butt2_5").GetComponent<Collider2D>().enabled = true;
		// The arrow is shown first so the test can see the click hide it.
		Get(arrow).SetActive(true);
		Engine.Click(Get(button));
		Assert.True(Get(tool).activeSelf);
		Assert.True(Get("muiten_car").activeSelf);
		Assert.False(Get(arrow).activeSelf);
		Assert.True(Get(button).GetComponent<AudioSource>().isPlaying);

		// A second click with the tool hidden and the arrow shown again is expected to change
		// neither.
		Get(tool).SetActive(false);
		Get(arrow).SetActive(true);
		Engine.Click(Get(button));
		Assert.False(Get(tool).activeSelf);
		Assert.True(Get(arrow).activeSelf);
	}

	[Fact]
	public void RinseFadesWithEachPassAndSwapsTheButtonsAt40()
	{
		Open("main1");
		Engine.Click(Get("click_nuoc2"));
		// After 20 strokes giot nuoc is expected at 20/40 = 0.5 and bong at 1 − 20/40 = 0.5.
		Pass("mou_nuoc2", "box_xe", 20);
		Assert.False(Get("muiten_car").activeSelf);
		Assert.Equal(0.5f, Get("giot nuoc").alpha);
		Assert.Equal(0.5f, Get("bong").alpha);
		Pass("mou_nuoc2", "box_xe", 20);
		// The frame lets changes made in Update, or by an Invoke that is already due, take effect
		// before the checks.
		Engine.Frame(0);
		Assert.False(Get("mou_nuoc2").activeSelf);
		Assert.True(Get("mou_nuoc2").GetComponent<AudioSource>().isPlaying);
		Assert.True(Get("muiten1").activeSelf);
		Assert.False(Get("butt_main1").activeSelf);
		Assert.True(Get("butt_main2").activeSelf);
	}

	[Fact]
	public void DrySprayEndsAfter40Entries()
	{
		Open("main1");
		Get("butt_main2").SetActive(true);
		Get("mou_xitkho").SetActive(true);
		// 39 entries leave the spray shown; only the 40th ends the step.
		Pass("mou_xitkho", "box_xe", 39);
		Assert.True(Get("mou_xitkho").activeSelf);
		Pass("mou_xitkho", "box_xe", 1);
		Assert.False(Get("mou_xitkho").activeSelf);
		Assert.True(Get("muiten3").activeSelf);
		Assert.True(Get("butt2_5").GetComponent<Collider2D>().enabled);
	}

	[Fact]
	public void GlassShowsSparklesOnTheFifthPassAndTheNewCarTwoSecondsAfterThree()
	{
		Open("main1");
		Get("mou_kinh").SetActive(true);
		foreach (string spot in new[] { "sao1", "sao2", "sao3" })
		{
			// The sparkle is hidden, so it is taken from the spot's children rather than looked up
			// with Find.
			GameObject sparkle = Get(spot).transform.FindChild("sparkle").gameObject;
			Pass("mou_kinh", spot, 4);
			Assert.False(sparkle.activeSelf);
			Pass("mou_kinh", spot, 1);
			Assert.True(sparkle.activeSelf);
		}
		Engine.Frame(0);
		Assert.False(Get("mou_kinh").activeSelf);
		// Engine.time moves one second at a time: the new car is expected to stay hidden after one
		// second and show after two.
		Engine.Frame(1);
		Assert.False(Get("car_new").activeSelf);
		Engine.Frame(1);
		Assert.False(Get("car_char").activeSelf);
		Assert.True(Get("car_new").activeSelf);
		Assert.True(Get("next_1").activeSelf);

		// Each click is followed by a frame so the level load finishes and the next button exists
		// before Get. The sequence goes main1 to main2, main3, main, and back to main1.
		foreach (string button in new[] { "next_1", "show", "replay", "play" })
		{
			Engine.Click(Get(button));
			Engine.Frame(0);
		}
		// In the freshly laid out main1, car_new is expected to stay hidden even after two more
		// seconds pass.
		Engine.Frame(0);
		Engine.Frame(2);
		Assert.Equal("main1", Application.loadedLevelName);
		Assert.False(Get("car_new").activeSelf);
	}

	[Fact]
	public void NextKeepsTheMusicIntoMain2()
	{
		Open("main1");
		Get("next_1").SetActive(true);
		Engine.Click(Get("next_1"));
		Engine.Frame(0);
		Assert.Equal("main2", Application.loadedLevelName);
		// nhac is expected to survive the load, so it must have been marked kept.
		Assert.NotNull(Get("nhac"));
	}

	[Fact]
	public void ShowKeepsTheAccessoriesIntoMain3()
	{
		Open("main2");
		Engine.Click(Get("show"));
		Engine.Frame(0);
		Assert.Equal("main3", Application.loadedLevelName);
		Assert.NotNull(Get("phukien"));
	}

	[Fact]
	public void ReplayDropsWhatWasKeptAndKeepsTheRenamedMusic()
	{
		Open("main3");
		// These two objects stand in as kept objects left over from the earlier levels.
		new GameObject("phukien").kept = true;
		new GameObject("nhac").kept = true;
		Engine.Click(Get("replay"));
		Engine.Frame(0);
		Assert.Equal("main", Application.loadedLevelName);
		Assert.Null(Get("phukien"));
		Assert.Null(Get("nhac"));
		Assert.NotNull(Get("nhacnennew"));
		Assert.True(click_main1.xxx);
	}

	[Fact]
	public void TriggersFromAnotherTagChangeNothing()
	{
		Open("main1");
		// other keeps the default Untagged tag, so passes against it should not count for any job.
		new GameObject("other").AddComponent<Collider2D>();
		// muiten_car is shown first so the test can see that nothing hides it.
		foreach (string tool in new[] { "mou_nuoc2", "mou_xitkho", "muiten_car" })
			Get(tool).SetActive(true);
		foreach (string tool in new[] { "mou_nuoc2", "mou_xitkho", "sao1" })
			Pass(tool, "other", 40);
		Engine.Frame(0);
		Assert.True(Get("muiten_car").activeSelf);
		Assert.Equal(1f, Get("giot nuoc").alpha);
		Assert.Equal(1f, Get("bong").alpha);
		Assert.True(Get("mou_nuoc2").activeSelf);
		Assert.True(Get("mou_xitkho").activeSelf);
		Assert.False(Get("mou_nuoc2").GetComponent<AudioSource>().isPlaying);
		Assert.False(Get("mou_xitkho").GetComponent<AudioSource>().isPlaying);
		Assert.False(Get("sao1").transform.FindChild("sparkle").gameObject.activeSelf);
	}

	[Fact]
	public void EnteringTwiceBeforeLeavingCountsOneStroke()
	{
		Open("main1");
		Get("mou_nuoc2").SetActive(true);
		Get("mou_kinh").SetActive(true);
		// Two enters without an exit count as one stroke: alpha is expected at 1/40 and 39/40.
		Engine.Trigger(Get("mou_nuoc2"), Get("box_xe"), true);
		Engine.Trigger(Get("mou_nuoc2"), Get("box_xe"), true);
		Assert.Equal(1f / 40, Get("giot nuoc").alpha);
		Assert.Equal(39f / 40, Get("bong").alpha);
		// Five enters with no exit leave the sparkle hidden, although five full passes show it.
		for (int i = 0; i < 5; i++)
			Engine.Trigger(Get("mou_kinh"), Get("sao1"), true);
		Assert.False(Get("sao1").transform.FindChild("sparkle").gameObject.activeSelf);
	}
}
