// Stand-in for the Unity engine: Application, Debug, WWW (file:// URLs only) and the clipboard.
using System;
using System.IO;
using System.Text.RegularExpressions;

namespace UnityEngine
{
	public static class Application
	{
		static string dataPath;
		/// <summary>The save folder; the player sets it (Unity's is read-only) and it is created.</summary>
		public static string persistentDataPath
		{
			get { return dataPath; }
			set { dataPath = value; if (!string.IsNullOrEmpty(value)) Directory.CreateDirectory(value); }
		}
		public static bool isWebPlayer { get { return false; } }
		/// <summary>Stands in for the browser: the player prints the URL.</summary>
		public static void OpenURL(string url) { Engine.UrlOpened(url); }
		/// <summary>Only window.open(...) is understood: its URL is opened.</summary>
		public static void ExternalEval(string script)
		{
			Match m = Regex.Match(script ?? string.Empty, "window\\.open\\('([^']*)'");
			Engine.UrlOpened(m.Success ? m.Groups[1].Value : script);
		}
		public static void Quit() { Engine.QuitRequested = true; }
	}

	/// <summary>Log and LogWarning go to the player's log file; LogError also to standard error.</summary>
	public static class Debug
	{
		public static void Log(object message) { Engine.WriteLog(null, message); }
		public static void LogWarning(object message) { Engine.WriteLog("Warning: ", message); }
		public static void LogError(object message) { Engine.WriteLog("Error: ", message); }
		public static void LogException(Exception exception) { Engine.WriteLog("Error: ", exception); }
	}

	public static class GUIUtility
	{
		public static string systemCopyBuffer { get; set; } = string.Empty;
	}

	/// <summary>Reads file:// URLs at once; any other URL fails (there is no network here).</summary>
	public class WWW
	{
		public bool isDone { get { return true; } }
		public string error { get; private set; }
		public byte[] bytes { get; private set; }

		public WWW(string url)
		{
			try
			{
				Uri uri = new Uri(url);
				if (uri.IsFile)
					bytes = File.ReadAllBytes(uri.LocalPath);
				else
					error = "No network in the engine stand-in: " + url;
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}

		/// <summary>Gives the texture the PNG's size.</summary>
		public void LoadImageIntoTexture(Texture2D tex)
		{
			if (error == null && tex != null)
				tex.LoadImage(bytes);
		}
	}
}
