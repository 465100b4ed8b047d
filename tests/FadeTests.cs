using System;
using System.IO;
using UnityEngine;
using Xunit;

public class FadeTests {
	[Fact]
	public void EndSceneLoadsTheLevelOnlyOnceTheFadeIsOver () {
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		fadeInOut fader = new GameObject("sceneFade").AddComponent<fadeInOut>();
		Play(64);
		fader.levelToLoad = "skeletonJo";
		fader.sceneEnding = true;
		fader.gameObject.SendMessage("EndScene");
		Play(63);
		Assert.Equal("", output.ToString());
		Play(1);
		Assert.Equal("level skeletonJo" + Environment.NewLine, output.ToString());
	}

	static void Play (int frames) {
		for (int frame = 0; frame < frames; frame++) {
			Host.Frame();
		}
	}
}
