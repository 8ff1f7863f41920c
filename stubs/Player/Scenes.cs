// Stand-in for Unity's scene files: the scenes the game loads, as a short table of objects (by path from the scene
// root, "!" = starts inactive) and the components on them by type name (the game's own from Assembly-CSharp, NGUI's,
// UnityEngine's), with the references a scene file would hold ("Type(field=path;...)", paths from that object, ".." = up).
// Each scene is built inactive, wired, then activated, so Awake/OnEnable run after the whole scene exists.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Player
{
	public static class Scenes
	{
		public const string First = "Start";
		const string Ui = "UI Root (2D)/Camera/Anchor";

		static readonly string[] Table =
		{
			// The first scene: Unity starts it, SDKLogo loads "AutoUpdate".
			"Start | Camera | Camera",
			"Start | codeUpdate | DontDestroyOnLoad",
			"Start | UI Root (2D)/Camera | Camera UICamera",
			"Start | " + Ui + " | UIAnchor",
			"Start | " + Ui + "/SDKLogo | SDKLogo",
			// The update check (UpdateApk, AutoUpdate), which goes on to "GameLogin".
			"AutoUpdate | AutoUpdate/Camera | Camera UICamera",
			"AutoUpdate | AutoUpdate/Camera/Anchor | UIAnchor",
			"AutoUpdate | AutoUpdate/Camera/Anchor/update/progressBar | UISlider",
			"AutoUpdate | AutoUpdate/Camera/Anchor/update/proLabel | UILabel",
			"AutoUpdate | AutoUpdate/Camera/Anchor/update/currentLoadingLabel | UILabel",
			"AutoUpdate | AutoUpdate/Camera/Anchor/update | autoUpdateDll(progressBar=progressBar;proLabel=proLabel;currentLoadingLabel=currentLoadingLabel) UpdateApk AutoUpdate",
			// Login: StartPanel (SDK sign-in), then the server list; ServerProxy on "Panel" connects to the game server.
			"GameLogin | UI Root (2D)/Camera | Camera UICamera",
			"GameLogin | " + Ui + " | UIAnchor",
			"GameLogin | " + Ui + "/Panel | UIPanel ServerProxy",
			"GameLogin | " + Ui + "/Panel/StartPanel/lblVersion | UILabel",
			"GameLogin | " + Ui + "/Panel/StartPanel/lblTip | UILabel",
			"GameLogin | " + Ui + "/Panel/StartPanel/btnStart | UISprite BoxCollider",
			"GameLogin | " + Ui + "/Panel/StartPanel | GameStartPanelDll(lblVersion=lblVersion;btnStart=btnStart) StartPanel",
			"GameLogin | " + Ui + "/Panel/!serverListpanel2/gameObject/bg | UISprite",
			"GameLogin | " + Ui + "/Panel/!serverListpanel2/gameObject/btnStart | UISprite BoxCollider",
			"GameLogin | " + Ui + "/Panel/!serverListpanel2/gameObject/btnBack | UISprite BoxCollider",
			"GameLogin | " + Ui + "/Panel/!serverListpanel2/gameObject/tab_1 | UISprite",
			"GameLogin | " + Ui + "/Panel/!serverListpanel2/gameObject/tab_2 | UISprite",
			"GameLogin | " + Ui + "/Panel/!serverListpanel2 | GameServerDll(loginPanel=../StartPanel;tipLbl=../StartPanel/lblTip;btnStart=gameObject/btnStart;btnBack=gameObject/btnBack) ServerList",
			// The game scene: the main HUD and the world (GameLoader).
			"test | UI Root (2D)/Camera | Camera UICamera",
			"test | " + Ui + " | UIAnchor",
			"test | " + Ui + "/MainPanel | MainPanel",
			"test | GameLoader | GameLoader",
		};

		static readonly HashSet<string> reported = new HashSet<string>();

		public static void Load(string scene)
		{
			var rows = Table.Select(r => r.Split('|').Select(s => s.Trim()).ToArray()).Where(r => r[0] == scene).ToList();
			if (rows.Count == 0) { Console.WriteLine("[player] no scene \"" + scene + "\" in the table"); return; }
			var roots = new List<GameObject>();
			var wiring = new List<(Component, string)>();
			foreach (string[] row in rows)
			{
				GameObject go = Place(row[1], roots);
				foreach (string spec in row[2].Split(' ', StringSplitOptions.RemoveEmptyEntries))
				{
					string typeName = spec.Split('(')[0];
					if (typeName == "DontDestroyOnLoad") { Object.DontDestroyOnLoad(go); continue; }
					Type type = FindType(typeName);
					if (type == null) continue;
					Component c = go.GetComponent(type) ?? go.AddComponent(type);
					if (spec.Contains('(')) wiring.Add((c, spec.Substring(spec.IndexOf('(') + 1).TrimEnd(')')));
				}
			}
			foreach (var (c, fields) in wiring)
				foreach (string pair in fields.Split(';'))
					Wire(c, pair.Split('=')[0], Find(c.transform, pair.Split('=')[1]));
			// Roots from earlier loads stay. Unity's single-mode scene load destroys every object
			// not marked DontDestroyOnLoad.
			foreach (GameObject root in roots) root.SetActive(true);
		}

		// Finds or makes the object at the path; a new root starts inactive until the scene is complete.
		static GameObject Place(string path, List<GameObject> roots)
		{
			Transform parent = null;
			foreach (string part in path.Split('/'))
			{
				string name = part.TrimStart('!');
				Transform t = parent == null ? roots.FirstOrDefault(r => r.name == name)?.transform : parent.Find(name);
				if (t == null)
				{
					var go = new GameObject(name);
					if (parent == null) { go.SetActive(false); roots.Add(go); }
					else { go.transform.SetParent(parent, false); if (part.StartsWith("!")) go.SetActive(false); }
					t = go.transform;
				}
				parent = t;
			}
			return parent.gameObject;
		}

		static GameObject Find(Transform from, string path)
		{
			foreach (string part in path.Split('/')) from = part == ".." ? from.parent : from.Find(part);
			return from.gameObject;
		}

		// Sets a serialized reference as a scene file would: a GameObject, or the component of the field's type on it.
		static void Wire(Component c, string field, GameObject target)
		{
			FieldInfo f = c.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (f == null) { Report(c.GetType().Name + "." + field, "no field"); return; }
			f.SetValue(c, f.FieldType == typeof(GameObject) ? target : (object)target.GetComponent(f.FieldType));
		}

		// The game's own types come from Assembly-CSharp, which may not hold them all yet: a missing one is reported once.
		static Type FindType(string name)
		{
			Type t = Type.GetType(name + ", Assembly-CSharp") ?? Type.GetType(name + ", Assembly-CSharp-firstpass")
				?? Type.GetType("UnityEngine." + name + ", UnityEngine");
			if (t == null) Report(name, "type not found, skipped");
			return t;
		}

		static void Report(string what, string problem)
		{
			if (reported.Add(what)) Console.WriteLine("[player] " + what + ": " + problem);
		}
	}
}
