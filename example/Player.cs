// The start: does Unity's part for the game's one scene on the console. It makes the scene's object,
// sets the inspector's fields, then runs the frames and clicks what the player types.
using System;
using UnityEngine;
using Holoville.HOTween;

public static class Player
{
	public static void Main() {
		GameObject scene = new GameObject();
		scene.AddComponent<GameScript>().music = new AudioSource { name = "music" };
		GUIScript guiScript = scene.AddComponent<GUIScript>();
		guiScript.tap = new AudioSource { name = "tap" };
		guiScript.backgroundTexture = new Texture();
		guiScript.mySkin = new GUISkin();
		Application.quit = false;
		scene.SendMessage("Start");

		int click = 0;
		while (true) {
			GUI.screen.Clear();
			GUI.controls.Clear();
			GUI.click = click;
			scene.SendMessage("Update");
			scene.SendMessage("OnGUI");
			if (Application.quit) return;
			// A tween moves 0.1 s a frame; the screen waits for the player once all is still.
			if (HOTween.Advance(0.1f) || click != 0) {
				click = 0;
				continue;
			}
			Console.Write(GUI.screen + "> ");
			string line = Console.ReadLine();
			if (line == null) return;
			if (!int.TryParse(line, out click) || click > GUI.controls.Count)
				click = line == string.Empty ? 0 : GUI.controls.IndexOf(line) + 1;
		}
	}
}
