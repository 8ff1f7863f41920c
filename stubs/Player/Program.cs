// Stand-in for Unity's player: builds the first scene, runs the frame loop at about 30 frames a second, builds the
// scene each Application.LoadLevel asks for (Scenes), and plays what a person types on standard input, between frames:
//   click <path>        press and release on an active object (a path from a root, or its last parts; <path>#n: the n-th)
//   drag <path> <dx> <dy>  presses on an active object, drags by (dx, dy), runs a frame and releases
//   type <path> <text>  types the text (no spaces) into the UIInput on that object, in place of what it held (no text: empty)
//   show                prints the live UI tree: names, label texts, [sprite names]
//   key <n>             a gamepad key as the phone SDK reports it to the game (5: the bottom icon bar)
//   frames <n>          runs n frames before the next command
//   quit                ends; so does the end of the input
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using UnityEngine;

namespace Player
{
	public static class Program
	{
		public static void Main()
		{
			var lines = new BlockingCollection<string>();
			new Thread(() => { for (string l; (l = Console.ReadLine()) != null;) lines.Add(l); lines.CompleteAdding(); }) { IsBackground = true }.Start();
			EngineLoop.SceneLoader = Scenes.Load;
			Scenes.Load(Scenes.First);
			int wait = 0;
			while (!Application.quitRequested)
			{
				EngineLoop.RunFrame();
				Thread.Sleep(33);
				if (wait > 0) { wait--; continue; }
				if (lines.IsCompleted) break;
				if (lines.TryTake(out string line)) wait = Run(line.Trim());
			}
		}

		// Runs one command; returns the frames to run before the next one.
		public static int Run(string line)
		{
			string[] words = line.Split(' ', 2);
			string rest = words.Length > 1 ? words[1].Trim() : "";
			switch (words[0])
			{
				case "": return 0;
				case "click": Click(rest); return 0;
				case "drag": Drag(rest); return 0;
				case "type": Type(rest); return 0;
				case "key": Key(rest); return 0;
				case "show": foreach (GameObject root in EngineLoop.RootObjects) Show(root.transform, 0); return 0;
				case "frames": return int.TryParse(rest, out int n) ? n : 0;
				case "quit": Application.Quit(); return 0;
			}
			Console.WriteLine("[player] commands: click <path>, drag <path> <dx> <dy>, type <path> <text>, key <n>, show, frames <n>, quit");
			return 0;
		}

		// A path ending in #n is the n-th active object matching it (from 1), in the order "show" prints them.
		static GameObject Find(string path)
		{
			int hash = path.LastIndexOf('#');
			int n = hash > 0 && int.TryParse(path.Substring(hash + 1), out n) ? n : 0;
			string name = n > 0 ? path.Substring(0, hash) : path;
			GameObject go = EngineLoop.RootObjects.SelectMany(r => r.GetComponentsInChildren<Transform>())
				.Select(t => t.gameObject).Where(g => PathOf(g) == name || PathOf(g).EndsWith("/" + name))
				.Skip(n > 0 ? n - 1 : 0).FirstOrDefault();
			if (go == null) Console.WriteLine("[player] no active object " + path);
			return go;
		}

		static string PathOf(GameObject go)
		{
			return go.transform.parent == null ? go.name : PathOf(go.transform.parent.gameObject) + "/" + go.name;
		}

		// What NGUI's UICamera does for a tap on the object's collider: press, select, release, click.
		static void Click(string path)
		{
			GameObject go = Find(path);
			if (go == null) return;
			if (go.GetComponent<Collider>() == null || !go.GetComponent<Collider>().enabled)
			{
				Console.WriteLine("[player] " + path + " has no collider to touch");
				return;
			}
			// No raycast is made, so the object gets the touch even when another collider covers
			// it. This differs from UICamera, which picks the nearest collider hit.
			UICamera.hoveredObject = go;
			UICamera.currentTouch = new UICamera.MouseOrTouch { current = go, pressed = go };
			go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
			UICamera.selectedObject = go;
			go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
			go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			UICamera.currentTouch = null;
		}

		// What UICamera does for a touch that moves by (dx, dy) before it ends: press, drag, release (no click).
		static void Drag(string rest)
		{
			string[] w = rest.Split(' ');
			GameObject go = w.Length == 3 ? Find(w[0]) : null;
			if (go == null || !float.TryParse(w[1], out float dx) || !float.TryParse(w[2], out float dy)) { Console.WriteLine("[player] drag <path> <dx> <dy>"); return; }
			var delta = new Vector2(dx, dy);
			UICamera.currentTouch = new UICamera.MouseOrTouch { current = go, pressed = go, delta = delta, totalDelta = delta };
			go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
			go.SendMessage("OnDrag", delta, SendMessageOptions.DontRequireReceiver);
			EngineLoop.RunFrame();	// a drag lasts frames: what it is dragged onto is touched before it ends
			// The release sends no OnDrop to the object under the touch, unlike UICamera.
			go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
			UICamera.currentTouch = null;
		}

		// Selects the input as a tap would, clears it and types the text key by key (its validator and limits apply);
		// with no text it is left empty.
		static void Type(string rest)
		{
			int split = rest.LastIndexOf(' ');
			if (split < 0) split = rest.Length;
			GameObject go = split > 0 ? Find(rest.Substring(0, split)) : null;
			UIInput input = go != null ? go.GetComponent<UIInput>() : null;
			if (input == null) { Console.WriteLine("[player] type <path of a UIInput> <text>"); return; }
			input.isSelected = true;
			input.value = "";
			if (split < rest.Length) input.Insert(rest.Substring(split + 1));
		}

		// What the phone SDK does for a key of its gamepad: UnitySendMessage("SDKInterface", "OnPress", "<n>").
		static void Key(string n)
		{
			GameObject sdk = GameObject.Find("SDKInterface");
			if (sdk == null || !int.TryParse(n, out _)) { Console.WriteLine("[player] key <n>: a gamepad key of the phone SDK"); return; }
			sdk.SendMessage("OnPress", n);
		}

		static void Show(Transform t, int depth)
		{
			if (!t.gameObject.activeInHierarchy) return;
			string line = new string(' ', depth * 2) + t.name;
			UILabel label = t.GetComponent<UILabel>();
			UISprite sprite = t.GetComponent<UISprite>();
			if (label != null) line += " \"" + label.text + "\"";
			if (sprite != null) line += " [" + sprite.spriteName + "]";
			Console.WriteLine(line);
			foreach (Transform child in t) Show(child, depth + 1);
		}
	}
}
