/*
 * Tests a single puzzle cell by sending text commands to a Session and checking both the returned
 * text and the CubeClass fields. "cube f l s" selects a cell, "click" presses a named button or
 * enters a number into the selected cell, and "show" prints the state. Expected auto notes come
 * from Related, a separate neighbour rule, so they do not depend on the game's own neighbour
 * lists. Each test starts with Play.Easy and compares static GridClass fields such as
 * numberCorrectCount, gameWon and selectedCube with values read after that start. The last group
 * sends mouse input frame by frame to check the rules that click selection depends on.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Player;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>One cell (CubeClass): numbers, errors, notes, auto notes, the win, hidden layers;
	/// and the Helper's Popup lists (Save/Load) and clipboard (win sharing).</summary>
	public class CubeTests
	{
		// ------------------------------------------------------------------ helpers

		static string Enter(Session s, CubeClass c, int number)
		{
			// The cell is selected first because the number click that follows goes to whichever
			// cube is selected.
			s.Run("cube " + c.face + " " + c.level + " " + c.slice);
			return s.Run("click " + number);
		}

		static string Note(Session s, CubeClass c, int note)
		{
			s.Run("cube " + c.face + " " + c.level + " " + c.slice);
			// The " #2" suffix sends the click as the notes input. Pressing the same note a second
			// time removes it, as NotesAreSetRemovedAndHidden shows.
			return s.Run("click " + note + " #2");
		}

		static void Setting(Session s, string button)
		{
			// Opens the title menu, then its Settings window, then presses the named toggle. The
			// same setting is turned back off by its opposite label, such as "Hide Entry Errors".
			s.Run("click Real Sudoku3D Lite");
			s.Run("click Settings");
			s.Run("click " + button);
		}

		/// <summary>
		/// Gives a number that is never the cell's solution: a key of 9 gives 1 and a key of 4
		/// gives 5. Because the key is in 1..9, the result is too.
		/// </summary>
		static int Wrong(CubeClass c) { return c.numberKey % 9 + 1; }

		/// <summary>
		/// The prefix that "show" prints before the selected cell's details.
		/// </summary>
		static string Selected(CubeClass c) { return "selected: " + c.face + " " + c.level + " " + c.slice + " "; }

		/// <summary>The cells that `show` marks as errors.</summary>
		static int Errors(string show) { return Regex.Matches(show.Substring(show.IndexOf("face 1")), @"\d!").Count; }

		static CubeClass[] Cells(Session s)
		{
			// Lists all 729 cells with face as the outer loop, then level, then slice, each
			// running from 1 to 9.
			return (from f in Enumerable.Range(1, 9) from l in Enumerable.Range(1, 9) from c in Enumerable.Range(1, 9)
					select s.Cube(f, l, c)).ToArray();
		}

		/// <summary>Sudoku rule, independent of PopulateNeighbours: two cells of one plane (one
		/// coordinate shared) on one line (a second one shared) or in one 3x3 block of it.</summary>
		static bool Related(CubeClass a, CubeClass b)
		{
			// Coordinates are packed into arrays so the two cells can be compared index by index.
			int[] p = { a.face, a.level, a.slice }, q = { b.face, b.level, b.slice };
			int same = Enumerable.Range(0, 3).Count(i => p[i] == q[i]);
			// Counts the coordinates that fall in the same third of 1..9, since (x-1)/3 maps 1-3
			// to 0, 4-6 to 1 and 7-9 to 2.
			int sameBlock = Enumerable.Range(0, 3).Count(i => (p[i] - 1) / 3 == (q[i] - 1) / 3);
			// Two shared coordinates put both cells on one line. One shared coordinate with all
			// three in the same third puts them in one block of that plane: for example, (5,4,6)
			// and (5,5,5) share only the face, but every coordinate falls in third 1, so they are
			// related. The check a != b keeps a cell from counting as its own neighbour.
			return a != b && (same >= 2 || (same == 1 && sameBlock == 3));
		}

		static string Candidates(Session s, CubeClass c)
		{
			// Collects the numbers already placed in related cells. Empty cells (number 0) rule
			// nothing out.
			var ruledOut = Cells(s).Where(o => Related(c, o) && o.number > 0).Select(o => o.number).ToHashSet();
			// Lists the remaining digits in ascending order, separated by spaces. For example, if
			// 2 and 5 are ruled out, the result is "1 3 4 6 7 8 9".
			return string.Join(" ", Enumerable.Range(1, 9).Where(k => !ruledOut.Contains(k)));
		}

		static string NoteText(CubeClass c)
		{
			// Reads the text mesh of the child object "noteBook", which is what the player sees,
			// rather than the notes array.
			return ((TextMesh)c.transform.Find("noteBook").GetComponent(typeof(TextMesh))).text;
		}

		// ------------------------------------------------------------------ jobs

		[Fact]
		public void EnteredNumberShowsAndCountsWhileClueStays()
		{
			var s = Play.Easy();
			var cell = Play.FreeCell(s);
			var clue = Cells(s).First(c => c.isClue);
			// Read after the game starts; later checks compare against this value plus one.
			int correct = GridClass.numberCorrectCount;

			Enter(s, cell, cell.numberKey);
			Assert.Contains(Selected(cell) + "number " + cell.numberKey + " notes", s.Run("show"));
			Assert.StartsWith("EN" + cell.numberKey, cell.numberSymbol.name);	// that number's symbol
			Assert.Equal(correct + 1, GridClass.numberCorrectCount);

			// A clue given a wrong number still shows its key and is marked (clue), and the
			// correct count does not change.
			Enter(s, clue, Wrong(clue));
			Assert.Contains(Selected(clue) + "number " + clue.numberKey + " (clue)", s.Run("show"));
			Assert.Equal(correct + 1, GridClass.numberCorrectCount);
		}

		[Fact]	// Show/Hide Entry Errors
		public void EntryErrorsMarkWrongNumbersOnlyWhileOn()
		{
			var s = Play.Easy();
			var cells = Cells(s).Where(c => !c.isClue).Take(3).ToArray();

			Enter(s, cells[0], Wrong(cells[0]));
			// Errors counts digit-and-"!" pairs from "face 1" onward, so the selected-cell header
			// is not counted. Before the setting is on, the wrong entry carries no mark.
			Assert.Equal(0, Errors(s.Run("show")));

			Setting(s, "Show Entry Errors");
			Assert.Contains(">" + Wrong(cells[0]) + "!", s.Run("show"));	// existing wrong number marked
			Enter(s, cells[1], Wrong(cells[1]));
			Enter(s, cells[2], cells[2].numberKey);
			Assert.Equal(2, Errors(s.Run("show")));	// the new wrong one too, not the right one
			// The wrong entry's symbol takes the grid's errorColor, and it goes back to
			// numberColor once errors are hidden again.
			Assert.Equal(s.Grid.errorColor, cells[1].numberSymbol.renderer.material.color);

			Setting(s, "Hide Entry Errors");
			Assert.Equal(0, Errors(s.Run("show")));
			Assert.Equal(s.Grid.numberColor, cells[1].numberSymbol.renderer.material.color);
		}

		[Fact]
		public void NotesAreSetRemovedAndHidden()
		{
			var s = Play.Easy();
			var cell = Play.FreeCell(s);

			Note(s, cell, 5);
			Note(s, cell, 7);
			Assert.Contains(Selected(cell) + "empty notes \"5 7\" (shown)", s.Run("show"));
			// A second press of 5 removes that note and leaves only 7.
			Note(s, cell, 5);
			Assert.Contains("notes \"7\" (shown)", s.Run("show"));

			// Hide Notes returns the window with its button now reading Show Notes.
			Assert.Contains("button \"Show Notes\"", s.Run("click Hide Notes"));
			Assert.Contains("notes \"7\" (hidden)", s.Run("show"));
			s.Run("click Show Notes");
			Assert.Contains("notes \"7\" (shown)", s.Run("show"));
		}

		[Fact]	// Show Auto Notes
		public void AutoNotesFollowNeighboursAndKeepPlayerRemovals()
		{
			var s = Play.Easy();
			Setting(s, "Show Auto Notes");
			var free = Cells(s).Where(c => c.number == 0);
			// Every empty cell's displayed notes must equal the candidates computed independently
			// by Candidates.
			Assert.All(free, c => Assert.Equal(Candidates(s, c), NoteText(c)));
			// At least three notes are needed, so one can be taken by a neighbour and one removed
			// by the player, with notes still left.
			var cell = free.First(c => c.noteCount >= 3);

			var neighbour = free.First(c => Related(cell, c));
			// The notes array holds k at index k, or 0 where k is not a note, so this picks the
			// highest current note.
			int taken = cell.notes.Last(k => k > 0);
			// Entering that number in a related cell must drop it from this cell's auto notes.
			Enter(s, neighbour, taken);
			Assert.Equal(Candidates(s, cell), NoteText(cell));
			Assert.DoesNotContain(taken.ToString(), NoteText(cell));

			int removed = cell.notes.First(k => k > 0);
			Note(s, cell, removed);
			// The new number differs from both earlier ones, so the neighbour cannot be what keeps
			// the removed note out. Only the player's removal, kept across the recompute, can do
			// that.
			Enter(s, neighbour, Enumerable.Range(1, 9).First(k => k != taken && k != removed));	// neighbours recomputed
			Assert.DoesNotContain(removed.ToString(), NoteText(cell));
		}

		[Fact]	// "*"
		public void StarFillsEveryCellWithOneNote()
		{
			var s = Play.Easy();
			Setting(s, "Show Auto Notes");
			// Pairs are captured before the click, because entering numbers changes the other
			// cells' notes.
			var single = Cells(s).Where(c => c.number == 0 && c.noteCount == 1)
				.Select(c => (cell: c, note: c.notes.First(k => k > 0))).ToArray();
			Assert.NotEmpty(single);

			s.Run("click *");
			Assert.All(single, x => Assert.Equal(x.note, x.cell.number));
		}

		[Theory]
		[InlineData("winFacebookButton", "I just completed Real Sudoku3D Lite", "url: http://www.facebook.com/")]
		[InlineData("winTwitterButton", "I won the Easy level", "url: http://twitter.com/")]
		public void LastRightNumberWinsAndResultIsShared(string button, string result, string url)
		{
			var s = Play.Easy();
			var empty = Cells(s).Where(c => !c.isClue).ToArray();
			foreach (var c in empty.Skip(1))
				c.SetNumber(c.numberKey);
			var last = empty[0];

			// A wrong number in the last empty cell does not open the win window.
			Assert.DoesNotContain("You Win!", Enter(s, last, Wrong(last)));
			Assert.False(GridClass.gameWon);
			Assert.Contains("window \"You Win!\"", Enter(s, last, last.numberKey));
			Assert.True(GridClass.gameWon);
			// After the win, every cell's symbol name matches its number.
			Assert.All(Cells(s), c => Assert.StartsWith("EN" + c.number, c.numberSymbol.name));	// each number its symbol

			// The share button's output reports both the clipboard text and the page it opens.
			string shared = s.Run("click " + button);
			Assert.Contains("clipboard: " + result, shared);
			Assert.Contains(url, shared);
		}

		[Fact]
		public void HiddenSliceHidesItsCubesFromClicks()
		{
			var s = Play.Easy();
			var shown = Play.FreeCell(s);
			// Selecting a visible cell first lets the test check that the selection survives the
			// attempt on the hidden one.
			s.Run("cube " + shown.face + " " + shown.level + " " + shown.slice);
			var hidden = Cells(s).First(c => c.slice == 5 && c.isClue);

			// The key command for x with 5 hides slice 5, and with it the chosen clue.
			s.Run("key x 5");
			Assert.False(hidden.isVisible);
			Assert.Equal(GridClass.UNITY_LAYER_INVISIBLE, hidden.numberSymbol.layer);	// its number too
			// Trying to select the hidden cube is refused, and selectedCube stays on the earlier
			// cell.
			Assert.Contains("is hidden", s.Run("cube " + hidden.face + " " + hidden.level + " 5"));
			Assert.Same(shown.gameObject, GridClass.selectedCube);
		}

		// ------------------------------------------------------------------ Popup lists

		[Fact]
		public void LoadWindowLoadsTheGamePickedFromTheList()
		{
			var s = Play.Easy();
			var cell = Play.FreeCell(s);
			Enter(s, cell, 5);
			Save(s, "first");
			Enter(s, cell, 6);
			Save(s, "second");

			s.Run("click Real Sudoku3D Lite");
			s.Run("click Play Game");
			s.Run("click Load Game");
			s.Run("click Select Saved Game");
			// The picked entry is shown between "> <" markers.
			Assert.Contains("button \"> first.RS3D <\"", s.Run("click first.RS3D"));
			s.Run("click Load");
			// The first save's 5 comes back, even though 6 was entered before the second save.
			Assert.Equal(5, cell.number);
		}

		[Fact]
		public void SaveWindowWithFiveSavesAsksForTheSlotToReplace()
		{
			var s = Play.Easy();
			for (int i = 1; i <= 5; i++)
				Save(s, "game" + i);

			s.Run("click Real Sudoku3D Lite");
			s.Run("click Play Game");
			string window = s.Run("click Save Game");
			Assert.Contains("button \"Select Save Game Slot\"", window);
			Assert.Contains("button \"Save\" (disabled)", window);

			// Picking a slot enables Save; game3 is the slot that is replaced.
			Assert.DoesNotContain("button \"Save\" (disabled)", s.Run("click game3.RS3D"));
			s.Run("type Name: game6");
			s.Run("click Save");
			// The names are sorted, so this shows game3 replaced by game6 and the other four kept.
			Assert.Equal(new[] { "game1", "game2", "game4", "game5", "game6" },
				Directory.GetFiles(s.DataPath, "*.RS3D").Select(Path.GetFileNameWithoutExtension).OrderBy(n => n));
		}

		static void Save(Session s, string name)
		{
			// Same path the player takes: menu, Play Game, Save Game, type the name, Save.
			s.Run("click Real Sudoku3D Lite");
			s.Run("click Play Game");
			s.Run("click Save Game");
			s.Run("type Name: " + name);
			s.Run("click Save");
		}

		// ------------------------------------------------------------------ rules the jobs rest on

		/// <summary>Presses the mouse on the cell at a screen point (y up), as Unity sends
		/// OnMouseDown/OnMouseUp, moving it while held for a drag.</summary>
		static void Press(Session s, CubeClass cell, Vector2 screen, bool drag = false, int heldFrames = 1)
		{
			// The position is set before the button goes down, so the mouse-down handling sees it.
			Input.mousePosition = screen;
			// The object that receives the mouse events; here, the cell under test.
			Engine.MouseTarget = cell.gameObject;
			Input.SetMouseButton(0, true);
			s.Frames(1);
			// A nonzero Mouse X axis while the button is held makes the press a drag.
			Input.SetAxis("Mouse X", drag ? 2f : 0f);
			// Holding for 30 frames gives the "long" case; 1 frame is a short press.
			s.Frames(heldFrames);
			Input.SetMouseButton(0, false);
			Input.SetAxis("Mouse X", 0f);
			// A few frames after release let the release handling run before the test checks the
			// selection.
			s.Frames(3);
		}

		/// <summary>A point of the 3D view where no GUI is drawn or kept.</summary>
		static Vector2 OffGui()
		{
			// Scans a 40-pixel grid. Input uses y up and GUI rectangles use y down, so each point
			// is flipped with Screen.height - y before the check.
			for (int y = 20; y < Screen.height; y += 40)
				for (int x = 20; x < Screen.width; x += 40)
					if (!GUIClass.Contains(new Vector2(x, Screen.height - y)) && !Engine.Controls.Any(c => c.Rect.Contains(new Vector2(x, Screen.height - y))))
						return new Vector2(x, y);
			throw new Xunit.Sdk.XunitException("no point off the GUI");
		}

		[Theory]	// OnMouseUp: only a short press, not a drag, not over the GUI, selects
		[InlineData("click", true)]
		[InlineData("drag", false)]
		[InlineData("long", false)]
		[InlineData("gui", false)]
		public void OnlyAShortStillPressOffTheGuiSelects(string press, bool selects)
		{
			var s = Play.Easy();
			var cell = Play.FreeCell(s);
			var five = Engine.Controls.First(c => c.Text == "5");
			// The "gui" case flips the centre of the "5" button from GUI coordinates (y down) to
			// screen coordinates (y up).
			Vector2 at = press == "gui" ? new Vector2(five.Rect.center.x, Screen.height - five.Rect.center.y) : OffGui();

			Press(s, cell, at, drag: press == "drag", heldFrames: press == "long" ? 30 : 1);
			// Only the "click" case may select the cell; a drag, a long hold or a press over a
			// control must leave the selection as it was.
			Assert.Equal(selects, GridClass.selectedCube == cell.gameObject);
		}

		[Fact]	// GUIClass.Contains: a closed window no longer covers the view
		public void ClickInTheMiddleOfTheViewSelectsOnceTheWindowsAreClosed()
		{
			var s = Play.Easy();	// the tutorial, the menu and its Play window have been closed
			var cell = Play.FreeCell(s);
			// The centre of the screen is free only once the tutorial and menu windows no longer
			// count as covering it.
			Press(s, cell, new Vector2(Screen.width / 2f, Screen.height / 2f));
			Assert.Same(cell.gameObject, GridClass.selectedCube);
		}

		[Fact]	// SetNumber keeps numberCorrectCount: overwrites and repeats count once
		public void CorrectCountFollowsOverwrites()
		{
			var s = Play.Easy();
			var cell = Play.FreeCell(s);
			int correct = GridClass.numberCorrectCount;

			Enter(s, cell, cell.numberKey);
			// Entering the correct number a second time does not count it again.
			s.Run("click " + cell.numberKey);
			Assert.Equal(correct + 1, GridClass.numberCorrectCount);
			// Overwriting a correct number with a wrong one takes the count back down.
			s.Run("click " + Wrong(cell));
			Assert.Equal(correct, GridClass.numberCorrectCount);
			// This is yet another wrong number: a key of 8 gives Wrong 9 and then 1, never the key
			// itself, so the count stays where it is.
			s.Run("click " + (Wrong(cell) % 9 + 1));
			Assert.Equal(correct, GridClass.numberCorrectCount);
		}

		[Fact]	// a cell with a number takes no notes and shows none
		public void NumberedCellTakesAndShowsNoNotes()
		{
			var s = Play.Easy();
			var cell = Play.FreeCell(s);
			Note(s, cell, 3);
			Enter(s, cell, 4);
			// Once a number is entered, the earlier note is reported as hidden.
			Assert.Matches("number 4 notes \"[^\"]*\" \\(hidden\\)", s.Run("show"));
			int notes = cell.noteCount;
			// A note click on a cell that holds a number leaves noteCount unchanged.
			s.Run("click 7 #2");
			Assert.Equal(notes, cell.noteCount);
		}
	}
}
