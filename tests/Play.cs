using System;
using System.IO;
using Player;
using UnityEngine;
using Xunit;

// The engine stand-in and the game keep their state in statics, as Unity does: one session at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>Starts the game as the player does, in a new save folder.</summary>
	static class Play
	{
		public static Session Start(Action<GameObject> configureGrid = null)
		{
			string dir = Path.Combine(Path.GetTempPath(), "sudoku3d-tests", Guid.NewGuid().ToString("N"));
			return new Session(dir, configureGrid);
		}

		/// <summary>Pages through the Lite build's tutorial to its Close button.</summary>
		public static void CloseTutorial(Session s)
		{
			for (int frame = 1; frame < 5; frame++)
				s.Run("click nextButton");
			s.Run("click closeButton");
		}

		/// <summary>A running Easy game on the shareware build.</summary>
		public static Session Easy(Action<GameObject> configureGrid = null)
		{
			Session s = Start(configureGrid);
			CloseTutorial(s);
			s.Run("click Play Game");
			s.Run("click Easy Game");
			return s;
		}

		/// <summary>The first cell of the grid that is not a clue.</summary>
		public static CubeClass FreeCell(Session s)
		{
			for (int f = 1; f <= 9; f++)
				for (int l = 1; l <= 9; l++)
					for (int c = 1; c <= 9; c++)
						if (!s.Cube(f, l, c).isClue)
							return s.Cube(f, l, c);
			return null;
		}
	}
}
