using System.Linq;
using UnityEngine;

namespace Game.Tests.Support
{
	// What the player's "click <path>" does, for tests: find an active object by the end of its path and tap it.
	public static class Taps
	{
		public static GameObject Find(string path)
		{
			// Only active objects match. The first in root order wins, matched on the whole path
			// or its trailing parts after a "/".
			return EngineLoop.RootObjects.SelectMany(r => r.GetComponentsInChildren<Transform>())
				.Select(t => t.gameObject).FirstOrDefault(g => g.activeInHierarchy && (PathOf(g) == path || PathOf(g).EndsWith("/" + path)));
		}

		public static string Text(string path)
		{
			GameObject go = Find(path);
			// Null when the object is not found. Throws if it has no UILabel.
			return go == null ? null : go.GetComponent<UILabel>().text;
		}

		// The sprite of the icon under the object of the path (null while there is none).
		public static string Icon(string path)
		{
			GameObject icon = Find(path + "/icon");
			return icon == null ? null : icon.GetComponent<UISprite>().spriteName;
		}

		public static void Click(string path)
		{
			Click(Find(path));
		}

		// Taps the button whose label shows the text (under the object of the path, if given).
		public static void ClickText(string text, string under = null)
		{
			GameObject root = under == null ? null : Find(under);
			// First throws when no active label shows the text. An under path that finds nothing
			// falls back to searching every root.
			UILabel label = (root == null ? EngineLoop.RootObjects.SelectMany(r => r.GetComponentsInChildren<UILabel>()) : root.GetComponentsInChildren<UILabel>())
				.First(l => l.gameObject.activeInHierarchy && l.text == text);
			// The label is a child of its button, so the parent receives the tap.
			Click(label.transform.parent.gameObject);
		}

		public static void Click(GameObject go)
		{
			// Handlers that read currentTouch see this object; it is cleared afterwards so nothing
			// carries it past the tap.
			UICamera.currentTouch = new UICamera.MouseOrTouch { current = go, pressed = go };
			// Press down, release, then click, in the order of a real tap; objects without a
			// handler are passed over.
			go.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
			go.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
			go.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			UICamera.currentTouch = null;
		}

		static string PathOf(GameObject go)
		{
			return go.transform.parent == null ? go.name : PathOf(go.transform.parent.gameObject) + "/" + go.name;
		}
	}
}
