/*
 * Tests the grid controller through the same Session commands, and also through direct calls on
 * GridClass, its static fields, the files in DataPath and the player log. Game tests check the 173
 * clues, the solution's integrity and the timer. Save tests open a second Session on the same
 * DataPath, so anything that survives has come from disk. Motion tests use drags, the wheel and
 * simulated touches, and licence tests use the register window and a hand-written registration
 * file. Rule tests cover shuffle steps derived from hashSeed, CheckFit and the date seed. The
 * helpers at the end flatten the 729 cells in a fixed order so puzzles and entries can be compared
 * as strings.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Player;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>GridClass jobs: games, save and load, grid motion and the
	/// licence, then the rules they rest on (shuffle, CheckFit, daily puzzles).</summary>
	public class GridTests
	{
		/// <summary>
		/// Opens the title menu, where most flows start.
		/// </summary>
		const string Menu = "click Real Sudoku3D Lite";

		// ------------------------------------------------------------------ games

		[Fact]
		public void EasyGameShowsAValidPuzzleWithItsCluesAndTheTimerRuns()
		{
			Session s = Play.Easy();

			// An Easy game shows 173 clues, each equal to its solution key, and leaves every other
			// cell empty.
			Assert.Equal(173, Cells().Count(c => c.isClue && c.number == c.numberKey));
			Assert.All(Cells(), c => Assert.Equal(c.isClue ? c.numberKey : 0, c.number));
			Assert.All(Cells(), c => Assert.InRange(c.numberKey, 1, 9));
			// CheckIntegrity is checked on both the solution keys and the displayed numbers.
			Assert.True(s.Grid.CheckIntegrity(GridClass.NUMBER_KEY));
			Assert.True(s.Grid.CheckIntegrity(GridClass.NUMBER));
			// The timer starts at zero, and "wait 3" advances the game clock by three seconds.
			Assert.Equal("00:00:00", Timer(s.Describe()));
			Assert.Equal("00:00:03", Timer(s.Run("wait 3")));
		}

		[Fact]
		public void RestartBringsTheSamePuzzleBackEmptyAndANewGameAnother()
		{
			Session s = Play.Easy();
			// Captures every cell's clue mark and key, so a puzzle can be compared as a single
			// string.
			string puzzle = Puzzle();
			CubeClass free = Play.FreeCell(s);
			Enter(s, free, 1);
			Assert.Equal(1, free.number);

			Thread.Sleep(1100);		// a new random seed would differ from here on
			s.Run(Menu); s.Run("click Play Game"); s.Run("click Restart Game");
			// Restart must bring back the same puzzle and clear the entry, even after the pause.
			Assert.Equal(puzzle, Puzzle());
			Assert.Equal(0, free.number);

			s.Run(Menu); s.Run("click Play Game"); s.Run("click Easy Game");
			// A new Easy game gives a different puzzle with the same clue count.
			Assert.NotEqual(puzzle, Puzzle());
			Assert.Equal(173, Cells().Count(c => c.isClue));
		}

		// ------------------------------------------------------------------ save and load

		[Fact]
		public void SaveThenLoadInANewSessionBringsBackEntriesNotesSettingsAndTime()
		{
			Session s = Play.Easy();
			s.Run("wait 5");
			CubeClass entry = Play.FreeCell(s);
			int wrong = entry.numberKey % 9 + 1;		// errors show it
			Enter(s, entry, wrong);
			CubeClass noted = Cells().First(c => !c.isClue && c != entry);
			s.Run("cube " + noted.face + " " + noted.level + " " + noted.slice);
			// Each setting is toggled from a freshly opened menu.
			foreach (string setting in new[] { "Show Auto Notes", "Show Entry Errors", "Hide Timer" })
			{
				s.Run(Menu); s.Run("click Settings"); s.Run("click " + setting);
			}
			// Finds the first digit that is currently an auto note (notes[k] == k).
			int removed = Enumerable.Range(1, 9).First(k => noted.notes[k] == k);
			s.Run("click " + removed + " #2");		// the notes input: take one auto note away
			Assert.NotEqual(removed, noted.notes[removed]);
			s.Run("click Lock Tilt");
			// The entries and seed are captured before saving and compared after loading in the
			// new session.
			string state = Entries();
			string seed = GridClass.hashSeed;

			s.Run(Menu); s.Run("click Play Game"); s.Run("click Save Game");
			// The "*" is dropped from the typed name, and the field shows the name with .RS3D
			// added.
			string typed = s.Run("type Name: my*game");
			Assert.Contains("field \"Name:\" [mygame.RS3D]", typed);
			s.Run("click Save");
			Assert.True(File.Exists(Path.Combine(s.DataPath, "mygame.RS3D")));

			// A new Session on the same DataPath, so only the saved file can carry the state
			// across.
			Session t = new Session(s.DataPath);
			Play.CloseTutorial(t);
			t.Run("click Play Game"); t.Run("click Load Game"); t.Run("click mygame.RS3D");
			t.Run("click Load");

			Assert.Equal(seed, GridClass.hashSeed);
			Assert.Equal(state, Entries());
			// Lock Tilt is saved and restored as doLeveller, together with the two display
			// settings.
			Assert.True(GridClass.doAutoNotes && GridClass.doErrorDetection && GridClass.doLeveller);
			Assert.False(GUIClass.showTimer);
			Assert.Contains(wrong + "!", t.Run("show"));	// the wrong entry in errorColor
			t.Run(Menu); t.Run("click Settings");
			string shown = t.Run("click Show Timer");
			// The game was saved after at least five seconds of play; the pattern allows 5 to 9
			// seconds, since the loaded time resumes from there.
			Assert.Matches("label \"00:00:0[5-9]\"", shown);
		}

		[Fact]
		public void AMissingSaveFileLoadsNothingAndIsLogged()
		{
			Session s = Play.Easy();
			CubeClass entry = Play.FreeCell(s);
			s.Run(Menu); s.Run("click Play Game"); s.Run("click Save Game");
			s.Run("type Name: gone"); s.Run("click Save");
			Enter(s, entry, 3);
			string puzzle = Puzzle();
			s.Run(Menu); s.Run("click Play Game"); s.Run("click Load Game"); s.Run("click gone.RS3D");
			// The file is deleted after it is picked from the list but before Load is pressed.
			File.Delete(Path.Combine(s.DataPath, "gone.RS3D"));

			s.Run("click Load");

			// The current game, with its entered 3, is left as it was.
			Assert.Equal(3, entry.number);
			Assert.Equal(puzzle, Puzzle());
			string log = Log(s);
			Assert.Contains("Saved game file not found!", log);
			// Reading the save directly also reports failure.
			Assert.False(new SavedGame(s.Gui).ReadSavedGame());
		}

		[Fact]
		public void AtFiveSavesSaveWaitsForASlotAndReplacesThePickedOne()
		{
			Session s = Play.Easy();
			for (int i = 1; i <= 5; i++)
			{
				s.Run(Menu); s.Run("click Play Game"); s.Run("click Save Game");
				s.Run("type Name: game" + i); s.Run("click Save");
			}
			s.Run(Menu); s.Run("click Play Game");
			string window = s.Run("click Save Game");
			Assert.Contains("button \"Select Save Game Slot\"", window);
			// With five saves, Save stays disabled until a slot is picked.
			Assert.Contains("button \"Save\" (disabled)", window);

			s.Run("click game2.RS3D");
			s.Run("type Name: newest");
			s.Run("click Save");

			string[] saves = Directory.GetFiles(s.DataPath, "*.RS3D").Select(Path.GetFileName).OrderBy(n => n).ToArray();
			// The picked game2 is replaced by the new name, and the other four saves are kept.
			Assert.Equal(new[] { "game1.RS3D", "game3.RS3D", "game4.RS3D", "game5.RS3D", "newest.RS3D" }, saves);
		}

		[Fact]
		public void AutosaveWritesItsFileAfterAMinuteOfPlay()
		{
			Session s = Play.Easy();
			s.Run(Menu); s.Run("click Settings"); s.Run("click Hide Timer");	// the game time runs on unseen
			// No autosave file exists after 55 seconds, but one appears by 65, even with the timer
			// hidden.
			s.Run("wait 55");
			Assert.Empty(Directory.GetFiles(s.DataPath, "AutoSave*.RS3D"));
			s.Run("wait 10");
			string autoSave = Assert.Single(Directory.GetFiles(s.DataPath, "AutoSave*.RS3D"));

			File.Delete(autoSave);
			s.Run(Menu); s.Run("click Play Game"); s.Run("click Easy Game");	// another game: its own first minute
			s.Run("wait 65");
			// The new game writes its own autosave once its first minute has passed.
			Assert.Single(Directory.GetFiles(s.DataPath, "AutoSave*.RS3D"));
		}

		// ------------------------------------------------------------------ grid motion

		[Fact]
		public void LeftDragTurnsRightDragMovesWheelZooms()
		{
			Session s = Play.Easy();
			Transform grid = s.Grid.grid.transform;
			Quaternion turned = grid.rotation;
			// A horizontal left drag turns the grid.
			s.Run("drag 40 0");
			Assert.NotEqual(turned, grid.rotation);

			Vector3 position = grid.position, centre = GridClass.visibleCenterPosition;
			// A right-button drag moves the grid up and to the right. The visible centre moves by
			// exactly the same vector.
			s.Run("drag 30 20 right");
			Vector3 moved = grid.position - position;
			Assert.True(moved.x > 0 && moved.y > 0, "right drag moved by " + moved);
			Assert.Equal(moved, GridClass.visibleCenterPosition - centre);

			float distance = Distance(s);
			// One wheel step forward must bring the camera more than one unit nearer the visible
			// centre.
			s.Run("scroll 1");
			Assert.True(Distance(s) < distance - 1, "wheel forward brings the grid nearer");
		}

		[Fact]
		public void LockTiltStandsTheGridLevelAndKeepsItLevelAboutTheVisibleCentre()
		{
			Session s = Play.Easy();
			Transform grid = s.Grid.grid.transform;
			// In free tilt, a vertical drag tilts the grid off level.
			s.Run("drag 0 40");
			Assert.False(Level(grid), "free tilt: an up-and-down drag tilts the grid");

			s.Run("click Lock Tilt");
			// Lock Tilt levels the grid at once, and later drags keep it level while still turning
			// it about the vertical.
			Assert.True(Level(grid));
			Quaternion before = grid.rotation;
			string shortcuts = s.Run("drag 40 40");
			Assert.True(Level(grid));
			Assert.NotEqual(before, grid.rotation);		// still turns about the vertical
			// The centre marker is kept on the visible centre.
			Assert.Equal(GridClass.visibleCenterPosition, GridClass.visibleCenterMarker.transform.position);
			// The drag output shows the button now offering Free Tilt.
			Assert.Contains("button \"Free Tilt\"", shortcuts);
		}

		[Fact]
		public void OnATouchBuildOneFingerRotatesAndTwoFingersSpreadZoom()
		{
			// enableTouch is set on the grid object through Play.Easy's setup callback.
			Session s = Play.Easy(go => go.GetComponent<GridClass>().enableTouch = true);
			Transform grid = s.Grid.grid.transform;
			Vector2 c = new Vector2(Screen.width / 2f, Screen.height / 2f);

			Quaternion before = grid.rotation;
			// One finger moving 8 pixels a frame turns the grid.
			Gesture(s, new[] { c }, new[] { new Vector2(8, 0) });
			Assert.NotEqual(before, grid.rotation);

			before = grid.rotation;
			float distance = Distance(s);
			// Two fingers moving apart zoom in and leave the rotation unchanged.
			Gesture(s, new[] { c - new Vector2(50, 0), c + new Vector2(50, 0) }, new[] { new Vector2(-4, 0), new Vector2(4, 0) });
			Assert.True(Distance(s) < distance - 1, "a spread brings the grid nearer");
			Assert.Equal(before, grid.rotation);

			distance = Distance(s);
			// One Stationary finger and one moving finger still count as a spread.
			Gesture(s, new[] { c - new Vector2(50, 0), c + new Vector2(50, 0) }, new[] { Vector2.zero, new Vector2(8, 0) });
			Assert.True(Distance(s) < distance - 1, "the first finger still, the second spreads");
		}

		// ------------------------------------------------------------------ licence

		[Fact]
		public void AWrongKeyFailsAndCloseClearsTheFields()
		{
			Session s = Play.Start();
			Play.CloseTutorial(s);
			s.Run("click Register");
			s.Run("type Email: player@example.com");
			s.Run("type Receipt: R-12345");
			s.Run("type Key: 12345-ABCDE-12345-ABCDE");

			// A key that does not match is refused, nothing is registered, and no registration
			// file is written.
			Assert.Contains("label \"Authorization Failure!\"", s.Run("click Apply"));
			Assert.False(GridClass.isRegistered);
			Assert.False(File.Exists(Path.Combine(s.DataPath, GridClass.regFileName)));

			s.Run("click Close");
			string window = s.Run("click Register");
			// After Close, reopening the window shows all three fields empty and no authorization
			// message.
			Assert.Contains("field \"Email:\" []", window);
			Assert.Contains("field \"Receipt:\" []", window);
			Assert.Contains("field \"Key:\" []", window);
			Assert.DoesNotContain("Authorization", window);
		}

		[Fact]
		public void TheKeygenCodeFailsOnTheShareware()
		{
			Session s = Play.Start();
			Play.CloseTutorial(s);
			s.Run("click Register");
			s.Run("type Email: player@example.com");
			s.Run("type Receipt: R-12345");
			s.Run("type Key: KEYGEN_CODE_PLACEHOLDER");

			string window = s.Run("click Apply");

			// The key field keeps the typed text after the failure.
			Assert.Contains("label \"Keygen failed!\"", window);
			Assert.Contains("field \"Key:\" [KEYGEN_CODE_PLACEHOLDER]", window);
			Assert.False(GridClass.isRegistered);
		}

		[Fact]
		public void ALicenceFileWithAWrongKeyLeavesTheBuildUnregistered()
		{
			string dataPath = Play.Start().DataPath;
			// Writes a registration file of three lines, email, receipt and key, before any
			// Session starts.
			File.WriteAllLines(Path.Combine(dataPath, GridClass.regFileName),
				new[] { "player@example.com", "R-12345", "12345-ABCDE-12345-ABCDE" });

			// The new Session reads the file on start, but the key does not unlock the full
			// version.
			Session s = new Session(dataPath);
			Assert.Equal("player@example.com", GridClass.userEmail);		// the file was read
			Assert.False(GridClass.isRegistered);
			Assert.False(GridClass.fullVersion);

			Play.CloseTutorial(s);
			string about = s.Run("click About");
			// The About window still offers the Lite text and the Register button.
			Assert.Contains("Lite Version - Easy puzzles only", about);
			Assert.Contains("button \"Register\"", about);
		}

		// ------------------------------------------------------------------ rules

		[Fact]
		public void SetShuffle_SameSeedSameSteps_EveryStepKeepsBlocksWhole()
		{
			Session s = Play.Easy();
			GridClass g = s.Grid;
			GridClass.hashSeed = "seed A";
			// SHUFFLERESUME derives the steps from hashSeed, so the same seed repeats them even
			// after a random shuffle in between, and another seed changes them.
			g.SetShuffle(50, g.SHUFFLERESUME);
			string a = Steps(g, 50);
			g.SetShuffle(50, g.SHUFFLERANDOM);
			GridClass.hashSeed = "seed A";
			g.SetShuffle(50, g.SHUFFLERESUME);
			Assert.Equal(a, Steps(g, 50));
			GridClass.hashSeed = "seed B";
			g.SetShuffle(50, g.SHUFFLERESUME);
			Assert.NotEqual(a, Steps(g, 50));

			for (int seed = 0; seed < 20; seed++)
			{
				GridClass.hashSeed = "seed " + seed;
				g.SetShuffle(50, g.SHUFFLERESUME);
				for (int i = 1; i <= 50; i++)
				{
					ShuffleStep step = g.shuffle[i];
					// Step types run from 1 to 7.
					Assert.InRange(step.shuffleType, 1, 7);
					if (step.shuffleType == 1)
						Assert.True(step.valA != step.valB && step.valA >= 1 && step.valA <= 9 && step.valB >= 1 && step.valB <= 9);
					else if (step.shuffleType <= 4)		// two lines of one band
						Assert.True(step.valA != step.valB && (step.valA - 1) / 3 == (step.valB - 1) / 3);
					else								// the first lines of two groups
						Assert.True(new[] { 1, 4, 7 }.Contains(step.valA) && new[] { 1, 4, 7 }.Contains(step.valB));
				}
			}
		}

		[Fact]
		public void ShuffleGrid_EveryKindOfStepKeepsAValidPuzzle()
		{
			Session s = Play.Easy();
			GridClass g = s.Grid;
			string puzzle = Puzzle();
			// Slots 1..7 get one step of each type, and ShuffleGrid(7) then applies them.
			g.shuffle[1] = new ShuffleStep(1, 2, 7);	// numbers
			g.shuffle[2] = new ShuffleStep(2, 7, 9);	// slices
			g.shuffle[3] = new ShuffleStep(3, 4, 6);	// levels
			g.shuffle[4] = new ShuffleStep(4, 1, 2);	// faces
			g.shuffle[5] = new ShuffleStep(5, 1, 7);	// slice groups
			g.shuffle[6] = new ShuffleStep(6, 4, 7);	// level groups
			g.shuffle[7] = new ShuffleStep(7, 1, 4);	// face groups

			g.ShuffleGrid(7);
			// Two frames let the moved cubes update before they are read.
			s.Frames(2);

			Assert.NotEqual(puzzle, Puzzle());
			Assert.Equal(173, Cells().Count(c => c.isClue && c.number == c.numberKey));
			Assert.All(Cells(), c => Assert.Equal(c.isClue ? c.numberKey : 0, c.number));
			Assert.True(g.CheckIntegrity(GridClass.NUMBER_KEY));
			Assert.True(g.CheckIntegrity(GridClass.NUMBER));
			// Any exception caught inside ShuffleGrid would be written to the log.
			Assert.DoesNotContain("Grid.ShuffleGrid: Caught Exception", Log(s));
		}

		[Fact]
		public void CheckFit_RejectsARepeatOnEachLineAndInEachBlock()
		{
			Session s = Play.Easy();
			GridClass g = s.Grid;
			// StopGame clears every solution key to 0, leaving an empty grid for CheckFit.
			g.StopGame();
			Assert.All(Cells(), c => Assert.Equal(0, c.numberKey));
			// Places a 5 in one cell, asks whether 5 fits at the centre (5,5,5), then clears that
			// cell again.
			Func<int, int, int, bool> fitsWith = (f, l, sl) =>
			{
				GridClass.GridArray[f, l, sl].numberKey = 5;
				bool fits = g.CheckFit(5, 5, 5, 5, false, GridClass.NUMBER_KEY);
				GridClass.GridArray[f, l, sl].numberKey = 0;
				return fits;
			};

			// On an empty grid, the centre accepts 5.
			Assert.True(g.CheckFit(5, 5, 5, 5, false, GridClass.NUMBER_KEY));
			Assert.False(fitsWith(5, 5, 9), "repeat on the slice line");
			Assert.False(fitsWith(5, 1, 5), "repeat on the level line");
			Assert.False(fitsWith(1, 5, 5), "repeat on the face line");
			// (5,4,6) shares face 5 with the centre, and all its coordinates fall in the middle
			// third.
			Assert.False(fitsWith(5, 4, 6), "repeat in the face's block");
			Assert.False(fitsWith(4, 5, 6), "repeat in the level's block");
			Assert.False(fitsWith(6, 4, 5), "repeat in the slice's block");
			// (5,7,7) shares only the face, and two of its coordinates fall outside the middle
			// third, so it does not conflict.
			Assert.True(fitsWith(5, 7, 7), "outside the lines and blocks");
			Assert.True(fitsWith(7, 4, 4), "outside the lines and blocks");

			GridClass.GridArray[5, 5, 5].numberKey = 3;
			// An occupied cell is refused unless the overwrite flag is true.
			Assert.False(g.CheckFit(5, 5, 5, 5, false, GridClass.NUMBER_KEY), "an occupied cell without overwrite");
			Assert.True(g.CheckFit(5, 5, 5, 5, true, GridClass.NUMBER_KEY));
		}

		[Fact]
		public void DailyBuild_TakesTheDateAsSeedAndGivesTheSamePuzzleAgain()
		{
			// BUILDTYPE 1, set before start, chooses date shuffling and uses the short date string
			// as hashSeed.
			Session s = Play.Easy(go => go.GetComponent<GridClass>().BUILDTYPE = 1);
			Assert.Equal(s.Grid.SHUFFLEDATE, s.Grid.SHUFFLETYPE);
			Assert.Equal(DateTime.Now.ToShortDateString(), GridClass.hashSeed);
			string puzzle = Puzzle();

			// The wait would change a clock-based seed, but not a seed taken from the date.
			Thread.Sleep(1100);
			s.Run(Menu); s.Run("click Play Game"); s.Run("click Easy Game");
			Assert.Equal(puzzle, Puzzle());
		}

		// ------------------------------------------------------------------ helpers

		internal static CubeClass[] Cells()
		{
			// Index i maps to face i/81+1, level i/9%9+1 and slice i%9+1. For example, i = 100
			// gives face 2, level 3 and slice 2.
			return Enumerable.Range(0, 729).Select(i => GridClass.GridArray[i / 81 + 1, i / 9 % 9 + 1, i % 9 + 1]).ToArray();
		}

		/// <summary>Clues and keys of every cell.</summary>
		static string Puzzle()
		{
			// Each cell adds a clue mark (a quote, or a space for a non-clue) followed by its key.
			return string.Concat(Cells().Select(c => (c.isClue ? "'" : " ") + c.numberKey));
		}

		/// <summary>The number of every cell; the notes and removed auto notes of the empty ones
		/// (a filled cell does not show its notes).</summary>
		static string Entries()
		{
			StringBuilder sb = new StringBuilder();
			// A filled cell adds only its number. An empty cell adds its notes, a slash, then its
			// removed auto notes.
			foreach (CubeClass c in Cells())
				if (c.number != 0)
					sb.Append(c.number).Append(' ');
				else
					sb.Append(string.Join("", c.notes)).Append('/').Append(string.Join("", c.customRemovedAutoNotes)).Append(' ');
			return sb.ToString();
		}

		static void Enter(Session s, CubeClass cell, int number)
		{
			s.Run("cube " + cell.face + " " + cell.level + " " + cell.slice);
			s.Run("click " + number);
		}

		static string Timer(string output)
		{
			// Returns the first hh:mm:ss label in the output, or null if there is none.
			Match m = Regex.Match(output, "label \"(\\d\\d:\\d\\d:\\d\\d)\"");
			return m.Success ? m.Groups[1].Value : null;
		}

		static string Log(Session s)
		{
			// FileShare.ReadWrite lets the log be read while the game still holds it open for
			// writing.
			using (FileStream f = new FileStream(Path.Combine(s.DataPath, "Player.log"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			using (StreamReader r = new StreamReader(f))
				return r.ReadToEnd();
		}

		static float Distance(Session s)
		{
			// The camera's distance to the visible centre, used to measure zoom.
			return (GridClass.visibleCenterPosition - s.Camera.transform.position).magnitude;
		}

		static bool Level(Transform t)
		{
			// True when the rotation maps up onto up within 1e-3, meaning the grid is turned only
			// about the vertical.
			return (t.rotation * Vector3.up - Vector3.up).magnitude < 1e-3f;
		}

		static string Steps(GridClass g, int count)
		{
			// Writes steps 1..count as "type:a,b" so two shuffles can be compared as strings.
			return string.Join(" ", Enumerable.Range(1, count).Select(i => g.shuffle[i].shuffleType + ":" + g.shuffle[i].valA + "," + g.shuffle[i].valB));
		}

		/// <summary>Fingers down at start, then moved by step each frame for three frames (a zero step is a still finger), then lifted.</summary>
		static void Gesture(Session s, Vector2[] start, Vector2[] step)
		{
			// Each finger's id is its index in the arrays.
			Input.SetTouches(start.Select((p, i) => new Touch { fingerId = i, position = p, phase = TouchPhase.Began }).ToArray());
			s.Frames(1);
			for (int frame = 1; frame <= 3; frame++)
			{
				// A finger with a zero step is reported as Stationary, any other as Moved.
				Input.SetTouches(start.Select((p, i) => new Touch { fingerId = i, position = p + step[i] * frame, deltaPosition = step[i], phase = step[i] == Vector2.zero ? TouchPhase.Stationary : TouchPhase.Moved }).ToArray());
				s.Frames(1);
			}
			// Each finger ends at its position after three steps; clearing the touches afterwards
			// takes one more frame.
			Input.SetTouches(start.Select((p, i) => new Touch { fingerId = i, position = p + step[i] * 3, phase = TouchPhase.Ended }).ToArray());
			s.Frames(1);
			Input.SetTouches();
			s.Frames(1);
		}
	}
}
