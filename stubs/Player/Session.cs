// Stand-in for the Unity player: builds the scene that Unity's scene file and inspector would
// hold, runs the life cycle and turns typed commands into mouse, keyboard and GUI input.
// Tests drive the same class.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Reflection.Emit;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

namespace Player
{
	/// <summary>One play of the game: a fresh engine, fresh statics and the scene.</summary>
	public class Session
	{
		public const string Help = "commands: click TEXT [#N] | type LABEL TEXT | key K [K2] | cube F L S | drag DX DY [right] | scroll D | wait SECONDS | show | quit";
		const int SettleFrames = 2;
		const float MouseAxisPerPixel = 0.1f;	// Unity's default mouse sensitivity
		static readonly Vector3 GridCenter = new Vector3(-10.5f, -10.5f, 10.5f);	// cube (5,5,5) as GenerateGrid places it

		public GridClass Grid;
		public GUIClass Gui;
		public Camera Camera;
		public GameObject CubeTemplate;
		public string DataPath;

		readonly List<string> urls = new List<string>();
		bool quitCommand;

		/// <summary>True once Application.Quit was called (or the quit command given).</summary>
		public bool Quit { get { return quitCommand || Engine.QuitRequested; } }

		/// <summary>Resets the engine and the game's statics, builds the scene (configureGrid may
		/// change the "Grid" object's inspector values before Awake), runs Awake, Start and a few
		/// frames. Application.persistentDataPath is dataPath; the log is dataPath/Player.log.</summary>
		public Session(string dataPath, Action<GameObject> configureGrid = null)
		{
			Engine.Reset();
			ResetStatics(typeof(GridClass).Assembly);
			DataPath = Path.GetFullPath(dataPath);
			Application.persistentDataPath = DataPath;
			Engine.LogPath = Path.Combine(DataPath, "Player.log");
			Engine.OnOpenURL = url => urls.Add(url);
			string imageURL = new Uri(BlankImage()).AbsoluteUri;

			GameObject cameraObject = new GameObject("Main Camera");
			cameraObject.tag = "MainCamera";
			Camera = cameraObject.AddComponent<Camera>();
			Camera.cullingMask = ~(1 << GridClass.UNITY_LAYER_INVISIBLE);
			cameraObject.transform.position = new Vector3(0, 0, -40);
			cameraObject.transform.LookAt(GridCenter);

			GameObject gridObject = new GameObject("Grid");
			Grid = gridObject.AddComponent<GridClass>();
			GameObject guiObject = new GameObject("GUI");
			Gui = guiObject.AddComponent<GUIClass>();
			guiObject.AddComponent<GUIText>();
			GameObject helper = new GameObject("Helper");
			helper.AddComponent<ClipboardClass>();
			helper.AddComponent<Popup>();

			CubeTemplate = new GameObject("Cube");
			CubeTemplate.AddComponent<CubeClass>();
			CubeTemplate.AddComponent<Renderer>().material.color = Color.white;
			GameObject noteBook = Part("noteBook", CubeTemplate, new Vector3(0, 0, -1));
			noteBook.AddComponent<TextMesh>();
			Engine.MakePrefab(CubeTemplate);

			for (int k = 1; k <= 9; k++)
			{
				GameObject symbol = new GameObject("EN" + k);
				symbol.AddComponent<Renderer>();
				symbol.transform.position = new Vector3(10 + 2 * k, 10, 0);
				Part("Cap 1", symbol, new Vector3(0, 0.5f, 0));
				Part("Cap 2", symbol, new Vector3(0, -0.5f, 0));
			}

			Grid.BUILDTYPE = 4;		// BUILDWINSHAREWARE as InitFeatures numbers it
			Grid.grid = gridObject;
			Grid.cube = CubeTemplate;
			Grid.gui = guiObject;
			Grid.guiClass = Gui;
			Grid.numberColor = Color.blue;
			Grid.errorColor = Color.red;
			foreach (FieldInfo f in typeof(GUIClass).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				if (f.FieldType == typeof(Texture2D))
					f.SetValue(Gui, new Texture2D(100, 40) { name = f.Name });
			Gui.moreImageURL = imageURL;
			Gui.marketingImageURL = imageURL;
			if (configureGrid != null)
				configureGrid(gridObject);

			Engine.StartScene();
			Frames(3);
			urls.Clear();
			Engine.FlushLog();
		}

		static GameObject Part(string name, GameObject parent, Vector3 localPosition)
		{
			GameObject part = new GameObject(name);
			part.AddComponent<Renderer>();
			part.transform.parent = parent.transform;
			part.transform.localPosition = localPosition;
			return part;
		}

		/// <summary>Unity reloads statics at each play: every static field of the game's types
		/// goes back to its default, then the static initializers run again.</summary>
		public static void ResetStatics(Assembly assembly)
		{
			Type[] types;
			try { types = assembly.GetTypes(); }
			catch (ReflectionTypeLoadException e) { types = Array.FindAll(e.Types, t => t != null); }
			foreach (Type t in types)
			{
				if (t.ContainsGenericParameters) continue;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (!f.IsLiteral && !f.IsInitOnly)
						f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			}
			foreach (Type t in types)
				if (!t.ContainsGenericParameters && t.TypeInitializer != null)
					RerunTypeInitializer(t);
		}

		/// <summary>Reflection will not run a static initializer twice; a call from IL does.</summary>
		static void RerunTypeInitializer(Type t)
		{
			DynamicMethod rerun = new DynamicMethod("Rerun" + t.Name, null, Type.EmptyTypes, t.Module, true);
			ILGenerator il = rerun.GetILGenerator();
			il.Emit(OpCodes.Call, t.TypeInitializer);
			il.Emit(OpCodes.Ret);
			((Action)rerun.CreateDelegate(typeof(Action)))();
		}

		public void Frames(int count)
		{
			for (int i = 0; i < count; i++)
				Engine.Frame();
		}

		/// <summary>The cell's script, null before the grid exists.</summary>
		public CubeClass Cube(int f, int l, int s)
		{
			if (GridClass.GridArray != null && f >= 1 && l >= 1 && s >= 1
				&& f < GridClass.GridArray.GetLength(0) && l < GridClass.GridArray.GetLength(1) && s < GridClass.GridArray.GetLength(2)
				&& GridClass.GridArray[f, l, s])
				return GridClass.GridArray[f, l, s];
			GameObject go = GameObject.Find("Cube(" + f + "," + l + "," + s + ")");
			return go ? (CubeClass)go.GetComponent(typeof(CubeClass)) : null;
		}

		// ------------------------------------------------------------------ commands

		/// <summary>Runs one command line and returns what the player prints for it: the command,
		/// a note if it could not be done, the controls of the last frame, URLs opened, the
		/// clipboard if it changed, and "application quit" when the game quit.</summary>
		public string Run(string commandLine)
		{
			string line = (commandLine ?? string.Empty).Trim();
			if (line.Length == 0) return string.Empty;
			StringBuilder output = new StringBuilder();
			output.Append("> ").Append(line).Append('\n');
			if (Quit)
				return output.Append("(the player has quit)\n").ToString();

			string clipboard = GUIUtility.systemCopyBuffer;
			bool quitBefore = Engine.QuitRequested;
			urls.Clear();
			string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			string rest = words.Length > 1 ? line.Substring(words[0].Length).Trim() : string.Empty;
			string note = null;
			bool showCube = false;

			switch (words[0].ToLowerInvariant())
			{
				case "click": note = ClickCommand(rest); break;
				case "type": note = TypeCommand(words, rest); break;
				case "key": note = KeyCommand(words); break;
				case "cube": note = CubeCommand(words); break;
				case "drag": note = DragCommand(words); break;
				case "scroll": note = ScrollCommand(words); break;
				case "wait": note = WaitCommand(words); break;
				case "show": showCube = true; break;
				case "quit":
					quitCommand = true;
					Engine.FlushLog();
					return output.Append("bye\n").ToString();
				default:
					return output.Append(Help).Append('\n').ToString();
			}

			if (note != null) output.Append(note).Append('\n');
			output.Append(Describe());
			if (showCube) output.Append(ShowCube());
			foreach (string url in urls) output.Append("url: ").Append(url).Append('\n');
			urls.Clear();
			if (GUIUtility.systemCopyBuffer != clipboard)
				output.Append("clipboard: ").Append(Flatten(GUIUtility.systemCopyBuffer)).Append('\n');
			if (Engine.QuitRequested && !quitBefore)
				output.Append("application quit\n");
			Engine.FlushLog();
			return output.ToString();
		}

		static readonly Regex Occurrence = new Regex(@"^(.*?)\s*#(\d+)$");

		string ClickCommand(string text)
		{
			int n = 1;
			Match m = Occurrence.Match(text);
			if (m.Success) { text = m.Groups[1].Value; n = int.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture); }
			GUIControl target = FindControl(text, n);
			if (target == null)
				return "no control \"" + text + "\"" + (n > 1 ? " #" + n : string.Empty);
			Vector2 p = target.Rect.center;
			Input.mousePosition = new Vector3(p.x, Screen.height - p.y, 0);
			Engine.Click(p, target.Clickable ? target.Text : null);
			Frames(1 + SettleFrames);
			return null;
		}

		/// <summary>The n-th clickable control (button, toggle) with this text in the last frame;
		/// failing that the n-th control of any kind. An empty text counts the untitled ones.</summary>
		static GUIControl FindControl(string text, int n)
		{
			foreach (bool clickableOnly in new[] { true, false })
			{
				int seen = 0;
				foreach (GUIControl c in Engine.Controls)
					if ((!clickableOnly || c.Clickable) && (c.Text == text || Flatten(c.Text) == text) && ++seen == n)
						return c;
			}
			return null;
		}

		string TypeCommand(string[] words, string rest)
		{
			if (words.Length < 2) return "usage: type LABEL TEXT";
			string label = words[1];
			string text = rest.Substring(label.Length).TrimStart();
			bool labelSeen = false, fieldAfter = false;
			foreach (GUIControl c in Engine.Controls)
			{
				if (c.Kind == "label" && c.Text == label) labelSeen = true;
				else if (labelSeen && c.Kind == "field") { fieldAfter = true; break; }
			}
			if (!fieldAfter) return "no text field after the label \"" + label + "\"";
			Engine.Type(label, text);
			Frames(1 + SettleFrames);
			return null;
		}

		string KeyCommand(string[] words)
		{
			if (words.Length < 2) return "usage: key K [K2]";
			string key = words[1].ToLowerInvariant();
			char character = words.Length > 2 ? words[2][0] : (words[1].Length == 1 ? words[1][0] : '\0');
			KeyCode code = KeyCode.None;
			if (key == "escape") code = KeyCode.Escape;
			else if (key.Length == 1 && ((key[0] >= 'a' && key[0] <= 'z') || (key[0] >= '0' && key[0] <= '9'))) code = (KeyCode)key[0];
			Input.SetKey(key, true);
			Event.current = new Event { type = EventType.KeyDown, character = character, keyCode = code };
			Frames(1);
			Input.SetKey(key, false);
			Frames(SettleFrames);
			return null;
		}

		string CubeCommand(string[] words)
		{
			int f, l, s;
			if (words.Length < 4 || !int.TryParse(words[1], out f) || !int.TryParse(words[2], out l) || !int.TryParse(words[3], out s))
				return "usage: cube F L S";
			CubeClass cube = Cube(f, l, s);
			if (!cube) return "no cube " + f + " " + l + " " + s + " (no game yet?)";
			GameObject go = cube.gameObject;
			bool rendered = (Camera.cullingMask & (1 << go.layer)) != 0;
			Input.mousePosition = FreePoint(Camera.WorldToScreenPoint(go.transform.position));
			Input.SetMouseButton(0, true);
			if (rendered) Engine.MouseTarget = go;
			Frames(1);
			Input.SetMouseButton(0, false);
			Frames(1 + SettleFrames);
			return rendered ? null : "cube " + f + " " + l + " " + s + " is hidden: the click reached no cube";
		}

		string DragCommand(string[] words)
		{
			float dx, dy;
			const int steps = 5;
			if (words.Length < 3 || !TryFloat(words[1], out dx) || !TryFloat(words[2], out dy))
				return "usage: drag DX DY [right]";
			int button = words.Length > 3 && words[3].ToLowerInvariant() == "right" ? 1 : 0;
			Vector3 p = FreePoint(new Vector3(Screen.width / 2f, Screen.height / 2f, 0));
			Input.mousePosition = p;
			Input.SetMouseButton(button, true);
			Frames(1);
			for (int i = 0; i < steps; i++)
			{
				p += new Vector3(dx / steps, dy / steps, 0);
				Input.mousePosition = p;
				Input.SetAxis("Mouse X", dx / steps * MouseAxisPerPixel);
				Input.SetAxis("Mouse Y", dy / steps * MouseAxisPerPixel);
				Frames(1);
			}
			Input.SetMouseButton(button, false);
			Frames(1 + SettleFrames);
			return null;
		}

		string ScrollCommand(string[] words)
		{
			float d;
			if (words.Length < 2 || !TryFloat(words[1], out d)) return "usage: scroll D";
			Input.mousePosition = FreePoint(new Vector3(Screen.width / 2f, Screen.height / 2f, 0));
			Input.SetAxis("Mouse ScrollWheel", d);
			Frames(1 + SettleFrames);
			return null;
		}

		string WaitCommand(string[] words)
		{
			float seconds;
			if (words.Length < 2 || !TryFloat(words[1], out seconds) || seconds < 0) return "usage: wait SECONDS";
			float end = Time.time + seconds - 1E-4f;
			while (Time.time < end && !Engine.QuitRequested)
				Engine.Frame();
			return null;
		}

		static bool TryFloat(string s, out float v)
		{
			return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v);
		}

		/// <summary>A screen point (y up) over no GUI: the wish if it is free, else the screen
		/// centre, else the first free point of a coarse scan.</summary>
		static Vector3 FreePoint(Vector3 wish)
		{
			List<Vector3> candidates = new List<Vector3> { wish, new Vector3(Screen.width / 2f, Screen.height / 2f, 0) };
			for (int y = 20; y < Screen.height; y += 40)
				for (int x = 20; x < Screen.width; x += 40)
					candidates.Add(new Vector3(x, y, 0));
			foreach (Vector3 p in candidates)
				if (p.x >= 0 && p.x < Screen.width && p.y >= 0 && p.y < Screen.height && !OverGUI(p))
					return new Vector3(p.x, p.y, 0);
			return wish;
		}

		static bool OverGUI(Vector3 screen)
		{
			Vector2 gui = new Vector2(screen.x, Screen.height - screen.y);
			foreach (GUIControl c in Engine.Controls)
				if (c.Rect.Contains(gui)) return true;
			return GUIClass.guiRects != null && GUIClass.guiRectsVisible != null && GUIClass.Contains(gui);
		}

		// ------------------------------------------------------------------ printing

		/// <summary>The controls drawn in the last frame, one a line, indented inside windows:
		/// window "T", button "T", label "T", box "T", field "LABEL" [TEXT] (a field right after
		/// its label), toggle "T" [x]; a texture shows as &lt;name&gt;; "(disabled)" when drawn with
		/// GUI.enabled false. Three or more short buttons or labels in a row share one line
		/// ("buttons: 1 2 3"); untitled toggles are numbered for "click #N" ("toggles #1-#27: x x -").</summary>
		public string Describe()
		{
			StringBuilder sb = new StringBuilder();
			IList<GUIControl> list = Engine.Controls;
			int untitled = 0;
			for (int i = 0; i < list.Count; i++)
			{
				GUIControl c = list[i];
				string indent = new string(' ', 2 * c.Depth);
				int j = i + 1;
				if (c.Clickable && c.Text.Length == 0)
				{
					while (j < list.Count && list[j].Kind == c.Kind && list[j].Text.Length == 0 && list[j].Depth == c.Depth) j++;
					int first = untitled + 1;
					untitled += j - i;
					sb.Append(indent).Append(c.Kind);
					if (j - i == 1) sb.Append(" #").Append(first);
					else sb.Append("s #").Append(first).Append("-#").Append(untitled).Append(':');
					for (int k = i; k < j; k++)
						sb.Append(c.Kind == "toggle" ? (list[k].On ? " x" : " -") : " _").Append(list[k].Enabled ? string.Empty : "(disabled)");
					sb.Append('\n');
					i = j - 1;
					continue;
				}
				if ((c.Kind == "button" || c.Kind == "label") && Short(c))
				{
					while (j < list.Count && list[j].Kind == c.Kind && list[j].Depth == c.Depth && Short(list[j]) && list[j].Enabled == c.Enabled) j++;
					if (j - i >= 3)
					{
						sb.Append(indent).Append(c.Kind).Append("s:");
						for (int k = i; k < j; k++) sb.Append(' ').Append(list[k].Text);
						sb.Append(c.Enabled ? string.Empty : " (disabled)").Append('\n');
						i = j - 1;
						continue;
					}
				}
				if (c.Kind == "label" && !c.IsImage && i + 1 < list.Count && list[i + 1].Kind == "field" && list[i + 1].Depth == c.Depth)
				{
					GUIControl field = list[++i];
					sb.Append(indent).Append("field ").Append(Quote(c)).Append(" [").Append(field.Text).Append(']')
						.Append(field.Enabled ? string.Empty : " (disabled)").Append('\n');
					continue;
				}
				sb.Append(indent).Append(c.Kind).Append(' ');
				if (c.Kind == "field") sb.Append('[').Append(c.Text).Append(']');
				else sb.Append(Quote(c));
				if (c.Kind == "toggle") sb.Append(c.On ? " [x]" : " [ ]");
				sb.Append(c.Enabled ? string.Empty : " (disabled)").Append('\n');
			}
			return sb.ToString();
		}

		static bool Short(GUIControl c) { return !c.IsImage && c.Text.Length > 0 && c.Text.Length <= 3; }
		static string Quote(GUIControl c) { return c.IsImage ? "<" + c.Text + ">" : "\"" + Flatten(c.Text) + "\""; }

		/// <summary>Multi-line text on one line: lines trimmed, empty ones dropped, joined by " | ".</summary>
		static string Flatten(string text)
		{
			if (text == null || text.IndexOf('\n') < 0) return text;
			List<string> lines = new List<string>();
			foreach (string l in text.Split('\n'))
				if (l.Trim().Length > 0) lines.Add(l.Trim());
			return string.Join(" | ", lines);
		}

		/// <summary>The cube, faces 1..9 three side by side; each face a 9x9 block, rows level
		/// 1..9, columns slice 1..9. A cell is three characters: '>' before the selected cell,
		/// the number shown or '_' when empty, then ' for a clue or ! for an error (its symbol in
		/// the grid's errorColor). A cell the camera does not render (layer 8) is '.'. Then the
		/// selected cell: coordinates, number and its noteBook text.</summary>
		public string ShowCube()
		{
			StringBuilder sb = new StringBuilder();
			if (!Cube(1, 1, 1))
				return "cube: no grid yet\n";
			sb.Append("cube: rows level 1-9, columns slice 1-9; 5' clue, 5! error, >5 selected, _ empty, . hidden\n");
			for (int f0 = 1; f0 <= 9; f0 += 3)
			{
				StringBuilder head = new StringBuilder();
				for (int f = f0; f < f0 + 3; f++) head.Append(("face " + f).PadRight(31));
				sb.Append(head.ToString().TrimEnd()).Append('\n');
				for (int l = 1; l <= 9; l++)
				{
					StringBuilder row = new StringBuilder();
					for (int f = f0; f < f0 + 3; f++)
					{
						for (int s = 1; s <= 9; s++)
						{
							row.Append(Cell(Cube(f, l, s)));
							if (s == 3 || s == 6) row.Append(' ');
						}
						row.Append("    ");
					}
					sb.Append(row.ToString().TrimEnd()).Append('\n');
				}
			}
			sb.Append(Selected());
			return sb.ToString();
		}

		string Cell(CubeClass cube)
		{
			if (!cube) return " ? ";
			bool selected = GridClass.selectedCube && GridClass.selectedCube == cube.gameObject;
			char mark = ' ';
			string symbol = cube.number > 0 ? cube.number.ToString(CultureInfo.InvariantCulture) : "_";
			if ((Camera.cullingMask & (1 << cube.gameObject.layer)) == 0)
				symbol = ".";
			else if (cube.number > 0 && cube.isClue)
				mark = '\'';
			else if (cube.number > 0 && cube.numberSymbol && cube.numberSymbol.renderer
				&& cube.numberSymbol.renderer.material.color == Grid.errorColor)
				mark = '!';
			return (selected ? ">" : " ") + symbol + mark;
		}

		string Selected()
		{
			if (!GridClass.selectedCube) return "selected: none\n";
			CubeClass cube = (CubeClass)GridClass.selectedCube.GetComponent(typeof(CubeClass));
			if (!cube) return "selected: " + GridClass.selectedCube.name + "\n";
			Transform noteBook = cube.transform.Find("noteBook");
			TextMesh text = noteBook ? (TextMesh)noteBook.GetComponent(typeof(TextMesh)) : null;
			bool shown = noteBook && noteBook.renderer && noteBook.renderer.enabled;
			return "selected: " + cube.face + " " + cube.level + " " + cube.slice
				+ (cube.number > 0 ? " number " + cube.number + (cube.isClue ? " (clue)" : string.Empty) : " empty")
				+ " notes \"" + (text ? text.text : string.Empty) + "\"" + (shown ? " (shown)" : " (hidden)") + "\n";
		}

		// ------------------------------------------------------------------ placeholder image

		/// <summary>A blank 768x512 PNG in a temp folder: the "web" image the GUI loads.</summary>
		static string BlankImage()
		{
			string folder = Path.Combine(Path.GetTempPath(), "sudoku3d-player");
			string path = Path.Combine(folder, "blank.png");
			if (File.Exists(path)) return path;
			Directory.CreateDirectory(folder);
			string temp = path + "." + Guid.NewGuid().ToString("N");
			File.WriteAllBytes(temp, BlankPng(768, 512));
			try { File.Move(temp, path, true); }
			catch (IOException) { File.Delete(temp); }
			return path;
		}

		static byte[] BlankPng(int width, int height)
		{
			byte[] raw = new byte[height * (width + 1)];	// filter byte 0, then grey pixels
			for (int y = 0; y < height; y++)
				for (int x = 1; x <= width; x++)
					raw[y * (width + 1) + x] = 255;
			MemoryStream packed = new MemoryStream();
			using (ZLibStream z = new ZLibStream(packed, CompressionLevel.Optimal, true))
				z.Write(raw, 0, raw.Length);
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10 }, 0, 8);
			byte[] header = new byte[13];
			BigEndian(header, 0, width);
			BigEndian(header, 4, height);
			header[8] = 8;	// 8 bits, greyscale, no interlace
			Chunk(png, "IHDR", header);
			Chunk(png, "IDAT", packed.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void BigEndian(byte[] b, int at, int v)
		{
			b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v;
		}

		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] b = new byte[4];
			BigEndian(b, 0, data.Length);
			s.Write(b, 0, 4);
			byte[] body = new byte[4 + data.Length];
			Encoding.ASCII.GetBytes(type, 0, 4, body, 0);
			Buffer.BlockCopy(data, 0, body, 4, data.Length);
			s.Write(body, 0, body.Length);
			uint crc = 0xFFFFFFFFu;
			foreach (byte x in body)
			{
				crc ^= x;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320u : crc >> 1;
			}
			BigEndian(b, 0, (int)~crc);
			s.Write(b, 0, 4);
		}
	}
}
