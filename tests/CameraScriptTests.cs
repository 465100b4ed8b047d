using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Each test plays input lines through the example, which lays the scenes out. The engine's state
// and the house's checkpoints are static: the tests of this one class run one after another, and
// each asserts only on what follows its own input. Frames come 64 a second, so a wait that ends
// just short of a timer's second is followed by one that passes it.
public class CameraScriptTests {
	/// <summary>
	/// Swaps standard output for a fresh writer on each call, so the returned text holds only what
	/// these lines wrote.
	/// </summary>
	static string Run (params string[] lines) {
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		foreach (string line in lines) {
			Program.Do(line);
		}
		return output.ToString();
	}

	/// <summary>
	/// Ends each expected line with Environment.NewLine, as Console.WriteLine does, so expectations
	/// match the captured text on any platform.
	/// </summary>
	static string Lines (params string[] lines) {
		return string.Concat(lines.Select(line => line + Environment.NewLine));
	}

	// The checkpoints never clear, so this is the one test that sets them, the treat included.
	[Fact]
	public void HouseResumesFromItsCheckpointsAndATreatLetsThePlayerPass () {
		Run("load house", "Checkpoint_01");
		// After Checkpoint_01, a reload is expected to go straight from the level line to
		// camera_anim_03.
		Assert.StartsWith(Lines("level house", "cam plays camera_anim_03"), Run("load house"));
		Run("Toggle_HaveYouSeen_01", "wait 4.1");
		// 862,384 lands in tx_treat's button at 712,334, sized 300 by 100, since 712 ≤ 862 < 1012
		// and 334 ≤ 384 < 434.
		string treat = Run("click 862 384", "wait 2.95");
		Assert.Contains(Lines("jellybeans <- PlayEffect", "doorMonster plays doorMonster_youMayPass"), treat);
		Assert.DoesNotContain("camera_anim_04", treat);
		string passed = Run("wait 0.1");
		Assert.Contains("cam plays camera_anim_04", passed);
		Assert.DoesNotContain("level", passed);
		string resumed = Run("load house", "wait 5");
		// bedroomDoor has no behaviour, so SendMessage writes each message as a line of its own.
		Assert.StartsWith(Lines("level house", "bedroomDoor <- ChangeTarget", "bedroomDoor <- AlertTheDoorMonster", "cam plays camera_anim_04"), resumed);
		Assert.DoesNotContain("tx_", resumed);
	}

	[Theory]
	[InlineData("house")]
	[InlineData("theGreatOutdoors")]
	public void ResetCameraFOVNarrowsOneAFrameTo38 (string level) {
		Run("load " + level, "ResetCameraFOV");
		Camera camera = GameObject.Find("cam").camera;
		// Do always plays at least one frame, so the event's own frame already gives 59, and each
		// wait 0 adds one step, down to 38.
		for (float fieldOfView = 59; fieldOfView >= 38; fieldOfView--) {
			Assert.Equal(fieldOfView, camera.fieldOfView);
			Run("wait 0");
		}
		Assert.Equal(38, camera.fieldOfView);
	}

	[Fact]
	public void HouseEventsReachTheirObjects () {
		Run("load house", "wait 1.1");
		Assert.Equal(Lines("wardrobe <- MakeWardrobeAndWindowClickable", "window <- MakeWardrobeAndWindowClickable", "box <- MakeBoxClickable"), Run("MakeWardrobeAndWindowClickable"));
		Assert.Equal(Lines("made secondFirefly(Clone)"), Run("FireflyToBedroom"));
		Assert.Equal(Lines("cam plays camera_anim_02"), Run("PottedPlant_01_Complete"));
	}

	[Fact]
	public void SpeechBubblesShowAndHideInPairs () {
		Run("load house", "wait 1.1");
		Assert.EndsWith("drew tx_hey 704,20,300,100" + Environment.NewLine, Run("Toggle_Hey"));
		Assert.EndsWith("drew tx_hey 704,20,300,100; tx_whereDid 20,20,300,100" + Environment.NewLine, Run("Toggle_WhereDid"));
		Assert.EndsWith("drew tx_whereDid 20,20,300,100" + Environment.NewLine, Run("Toggle_Hey"));
	}

	[Fact]
	public void TrickLosesAndLeavesForSkeletonJo () {
		Run("load house", "wait 1.1", "Toggle_HaveYouSeen_01");
		Assert.DoesNotContain("[tx_trick]", Run("wait 3.95"));
		Assert.Contains("drew tx_or 362,334,300,100; [tx_trick] 12,334,300,100; [tx_treat] 712,334,300,100", Run("wait 0.1"));
		// 162,384 hits tx_trick at 12,334, since 12 ≤ 162 < 312.
		string trick = Run("click 162 384", "wait 1.45");
		Assert.Contains("cam sounds au_boo", trick);
		Assert.EndsWith("drew nothing" + Environment.NewLine, trick);
		// With nothing drawn, no button can take the click, and the drawing still equals the shown
		// "nothing", so there is no output.
		Assert.Equal("", Run("click 162 384"));
		Assert.Contains("drew loseTexture 128,7,768,768", Run("wait 0.05"));
		string fade = Run("wait 1.4");
		Assert.Contains("black 0,0,1024,768", fade);
		Assert.DoesNotContain("level", fade);
		Assert.Contains("level skeletonJo", Run("wait 0.1"));
	}

	[Fact]
	public void FoeLeadsToTheGardensAndFriendLoses () {
		Run("load house", "wait 1.1", "Toggle_HaveYouSeen_02");
		Assert.DoesNotContain("tx_friendOrFoe", Run("wait 3.95"));
		Assert.EndsWith("drew tx_friendOrFoe 362,284,300,100" + Environment.NewLine, Run("wait 0.1"));
		Assert.Equal("", Run("wait 3.85"));
		Assert.Contains("[tx_friend] 212,434,300,100; [tx_foe] 512,434,300,100", Run("wait 0.1"));
		// 662,484 lands in tx_foe at 512,434, since 512 ≤ 662 < 812 and 434 ≤ 484 < 534.
		Assert.DoesNotContain("tx_goIntoTheGardens", Run("click 662 484", "wait 2.95"));
		string gardens = Run("wait 0.1");
		Assert.Contains("window <- GoIntoTheGardens", gardens);
		Assert.Contains("drew tx_goIntoTheGardens 704,20,300,100", gardens);
		Assert.DoesNotContain("tx_sheKnows", Run("wait 5.9"));
		Assert.Contains("drew tx_sheKnows 704,20,300,100", Run("wait 0.1"));
		Assert.DoesNotContain("camera_anim_05", Run("wait 4.9"));
		Assert.Contains(Lines("cam plays camera_anim_05", "spiritParticles(Clone) <- StopEffect"), Run("wait 0.1"));

		Run("load house", "wait 1.1", "Toggle_HaveYouSeen_02", "wait 8.1");
		// 362,484 lands in tx_friend at 212,434, on this second run through the house.
		string friend = Run("click 362 484", "wait 4.1");
		Assert.Contains("cam sounds au_friend", friend);
		Assert.Contains("drew loseTexture", friend);
		Assert.Contains("level skeletonJo", friend);
	}

	[Fact]
	public void TheGreatOutdoorsFadesOutAndLoads () {
		Run("load house", "wait 1.1");
		// The fader raises alpha by 1/64 a frame and loads at 1, so from 0 the load takes 64
		// frames, one second; 0.95 seconds draw black without it.
		string fade = Run("TheGreatOutdoors", "wait 0.95");
		Assert.Contains("drew black 0,0,1024,768", fade);
		Assert.DoesNotContain("level", fade);
		Assert.StartsWith("level theGreatOutdoors", Run("wait 0.1"));
		// LayOut gives the outdoor level's camera cameraAnimEvents_02 in place of
		// cameraAnimEvents.
		Assert.NotNull(GameObject.Find("cam").GetComponent("cameraAnimEvents_02"));
	}

	[Fact]
	public void OutdoorCaptionsFollowEachOther () {
		Run("load theGreatOutdoors", "wait 1.1");
		string teddy = Run("Toggle_MyTeddy", "wait 1.95");
		// LayOut names the girlWithBear object c_girl_with_back, so its clone carries that name.
		Assert.Contains("made c_girl_with_back(Clone)", teddy);
		Assert.EndsWith("drew tx_myTeddy 704,20,300,100" + Environment.NewLine, teddy);
		Assert.EndsWith("drew tx_thankYou 704,20,300,100" + Environment.NewLine, Run("wait 0.1"));
		Assert.Equal("", Run("wait 1.9"));
		Assert.Equal(Lines("cam plays camera_anim_11"), Run("wait 0.1"));
		Assert.EndsWith("drew tx_wait 704,20,300,100" + Environment.NewLine, Run("Toggle_Wait"));
		Assert.EndsWith("drew tx_thisIsForYou 704,20,300,100" + Environment.NewLine, Run("Toggle_ThisIsForYou"));
	}

	[Fact]
	public void OutdoorEventsReachTheirObjects () {
		Run("load theGreatOutdoors", "wait 1.1");
		Run("SpawnMoonLight");
		// The moonlight field's object is laid out as moonLight, so the spawned clone is
		// moonLight(Clone).
		Assert.Equal(Lines("moonLight(Clone) <- MakeClickable"), Run("MakeMoonClickable"));
		Assert.Equal(Lines("statue_01 <- StatueReady", "statue_02 <- StatueReady", "statue_03 <- StatueReady"), Run("StatuesReady"));
	}
}
