using System.Collections.Generic;
using Player;
using UnityEngine;
using Xunit;
using static Tests.PlayerTests;

namespace Tests
{
	/// <summary>The GUI rules the player jobs rest on: what pause and a win allow, the delayed
	/// link, the menu layout of each build. (GUIClass.Contains, which keeps
	/// cube clicks from passing through the GUI, is tested in CubeTests.)</summary>
	public class GuiTests
	{
		// ---------------------------------------------------------------- pause and win

		[Fact]
		public void PausedGameIgnoresNumbersNotesAndLayerButtons()
		{
			Session s = Play.Easy();
			CubeClass cell = Play.FreeCell(s);
			s.Run("cube " + cell.face + " " + cell.level + " " + cell.slice);
			s.Run("key x 5");
			s.Run("click Pause");
			s.Run("click " + cell.numberKey);
			s.Run("click " + cell.numberKey + " #2");		// the note button
			s.Run("click S");
			s.Run("click +");
			s.Run("key escape");
			Assert.Equal(0, cell.number);
			Assert.Equal(0, cell.noteCount);
			Assert.Equal(81, Hidden(s));
		}

		[Fact]
		public void WonGameStaysPausedButKeepsLayerInput()
		{
			Session s = Play.Easy();
			Win(s);
			s.Run("click dismissButton");
			s.Run("click dismissButton");
			string o = s.Run("click Game Won");
			Assert.Contains("button \"Game Won\"", o);
			Assert.True(GridClass.gamePaused);
			Assert.Equal(Timer(o), Timer(s.Run("wait 2")));
			s.Run("click S");
			Assert.Equal(729, Hidden(s));
		}

		// ---------------------------------------------------------------- links

		[Fact]
		public void BuyNowInFullscreenLeavesItAndOpensTheLinkTwoSecondsLater()
		{
			Session s = Play.Easy();
			s.Run("click Fullscreen");
			s.Run("click Real Sudoku3D Lite");
			Assert.DoesNotContain("url:", s.Run("click Buy Now"));
			Assert.False(Screen.fullScreen);
			Assert.Contains("url: " + Download, s.Run("wait 2"));
		}

		// ---------------------------------------------------------------- build types

		/// <summary>Controls drawn outside the window they belong to: Unity clips them away. (A window
		/// opened inside another is a window of its own, not clipped.)</summary>
		static List<string> OutsideTheirWindow()
		{
			List<string> outside = new List<string>();
			List<Rect> windows = new List<Rect>();
			foreach (GUIControl c in Engine.Controls)
			{
				if (c.Depth > 0 && c.Kind != "window")
				{
					Rect w = windows[c.Depth - 1];
					if (c.Rect.x < w.x || c.Rect.y < w.y || c.Rect.x + c.Rect.width > w.x + w.width || c.Rect.y + c.Rect.height > w.y + w.height)
						outside.Add(c.Text);
				}
				if (c.Kind == "window")
				{
					if (windows.Count > c.Depth) windows.RemoveRange(c.Depth, windows.Count - c.Depth);
					windows.Add(c.Rect);
				}
			}
			return outside;
		}

		[Theory]
		[InlineData(1)]		// web player: no Register, no Quit
		[InlineData(5)]		// Mac App Store Pro: no Buy Now, no Register
		[InlineData(6)]		// Mac App Store Lite: no Register
		public void MenuButtonsLieInsideTheShortenedMenuWindows(int buildType)
		{
			Session s = Play.Start(Grid(g => g.BUILDTYPE = buildType));
			if (s.Describe().Contains("Game Tutorial"))
				Play.CloseTutorial(s);
			Assert.Empty(OutsideTheirWindow());
		}
	}
}
