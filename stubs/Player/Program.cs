// Stand-in for the Unity player: the console program. It opens the game, prints the first screen,
// then runs one command a line from standard input (see Session.Help) until quit, the end of the
// input, or the game quits. The optional argument is the save folder.
using System;
using System.IO;

namespace Player
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			string dataPath = args.Length > 0 ? args[0] : DefaultDataPath();
			Session session = new Session(dataPath);
			Console.Write(session.Describe());
			string line;
			while (!session.Quit && (line = Console.ReadLine()) != null)
				Console.Write(session.Run(line));
			UnityEngine.Engine.FlushLog();
			return 0;
		}

		static string DefaultDataPath()
		{
			string home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
			if (string.IsNullOrEmpty(home)) home = Path.GetTempPath();
			return Path.Combine(home, ".sudoku3d-player");
		}
	}
}
