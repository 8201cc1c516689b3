/*
 * Drives the game through a text session the way a player would. Each test starts a session in a
 * fresh temp folder, sends commands such as clicks, keys and waits, and checks the description the
 * session returns for windows, buttons, labels and opened links. The shared helpers are used by
 * other test classes through a static import: they configure the grid component before start, read
 * the timer label, count hidden cubes and fill in a winning grid. Game state lives in statics such
 * as GridClass.doGame, GridClass.gamePaused and GUIClass.GAMETYPE, so tests assert on them
 * directly after a command. One test instead launches the built player as a separate process and
 * checks its output, error stream and exit code.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Player;
using UnityEngine;
using Xunit;

namespace Tests
{
	/// <summary>The jobs that run through GUIClass, driven as the player drives them.</summary>
	public class PlayerTests
	{
		/// <summary>
		/// Link the shareware build opens for Buy Now, Rate, the upsell and the marketing window;
		/// tests match it after the session's "url: " prefix.
		/// </summary>
		internal const string Download = "http://www.puzzle-maker.example/download.html";
		/// <summary>
		/// Link the shareware build's More Games window opens.
		/// </summary>
		internal const string MoreWin = "http://www.bigfishgames.com/download-games/top-100-game-downloads.html?";
		/// <summary>
		/// Matches a label such as label "00:00:02" and captures the time, 00:00:02, in group 1.
		/// Tests also use a failed match to prove the timer is hidden.
		/// </summary>
		internal static readonly Regex TimerLabel = new Regex("label \"(\\d\\d:\\d\\d:\\d\\d)\"");

		/// <summary>
		/// Turns a setter on GridClass into the GameObject callback Play.Start takes, so a test can
		/// set fields such as BUILDTYPE or featureFPS before the session starts.
		/// </summary>
		internal static Action<GameObject> Grid(Action<GridClass> set)
		{
			return g => set((GridClass)g.GetComponent(typeof(GridClass)));
		}

		/// <summary>
		/// Returns the first timer text in a command's output, and fails the test with the whole
		/// output when no timer label is present.
		/// </summary>
		internal static string Timer(string output)
		{
			Match m = TimerLabel.Match(output);
			Assert.True(m.Success, "no timer label in:\n" + output);
			return m.Groups[1].Value;
		}

		/// <summary>Puts every non-clue cell's answer in, the last one through the cell and number buttons.</summary>
		internal static string Win(Session s)
		{
			// last lags one cell behind the loop, so every free cell but the final one is filled
			// directly with SetNumber. The final cell is left for the GUI.
			CubeClass last = null;
			for (int f = 1; f <= 9; f++)
				for (int l = 1; l <= 9; l++)
					for (int c = 1; c <= 9; c++)
						if (!s.Cube(f, l, c).isClue)
						{
							if (last != null) last.SetNumber(last.numberKey);
							last = s.Cube(f, l, c);
						}
			// Selects the final free cell by face, level and slice and presses its number button,
			// so the winning move takes the player's path. The result is that click's output,
			// which holds the You Win window. With no free cell, last stays null and this line
			// throws.
			s.Run("cube " + last.face + " " + last.level + " " + last.slice);
			return s.Run("click " + last.numberKey);
		}

		/// <summary>
		/// Counts the cubes of the 9×9×9 grid that are not visible, optionally only those matching
		/// where. The count is 729 when all are hidden and 81 for one hidden slice.
		/// </summary>
		internal static int Hidden(Session s, Func<CubeClass, bool> where = null)
		{
			int count = 0;
			for (int f = 1; f <= 9; f++)
				for (int l = 1; l <= 9; l++)
					for (int c = 1; c <= 9; c++)
						if (!s.Cube(f, l, c).isVisible && (where == null || where(s.Cube(f, l, c))))
							count++;
			return count;
		}

		// Start and Quit, through the built player program.
		[Fact]
		public async Task PlayerProgramOpensOnMenuAndTutorialAndQuits()
		{
			// Uses the same fresh-folder pattern as Play.Start and passes the folder to the player
			// as its only argument.
			string dir = Path.Combine(Path.GetTempPath(), "sudoku3d-tests", Guid.NewGuid().ToString("N"));
			ProcessStartInfo start = new ProcessStartInfo("dotnet")
			{
				RedirectStandardInput = true,
				RedirectStandardOutput = true,
				RedirectStandardError = true,
				UseShellExecute = false,
			};
			start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Player.dll"));
			start.ArgumentList.Add(dir);
			// Writes quit and then closes stdin, so the player gets one command and then end of
			// input. Stderr is read while stdout is drained, so neither pipe can fill and stall
			// the process.
			using (Process p = Process.Start(start))
			{
				p.StandardInput.WriteLine("quit");
				p.StandardInput.Close();
				Task<string> stderr = p.StandardError.ReadToEndAsync();
				string output = await p.StandardOutput.ReadToEndAsync();
				// Allows the player up to 60 seconds to exit, then requires exit code 0 and an
				// empty error stream.
				Assert.True(p.WaitForExit(60000), "the player did not exit");
				Assert.Equal(0, p.ExitCode);
				Assert.Contains("button \"Real Sudoku3D Lite\"", output);
				Assert.Contains("window \"Game Tutorial\"", output);
				Assert.Equal(string.Empty, await stderr);
			}
		}

		// Quit from the main menu during a game.
		[Fact]
		public void QuitButtonStopsTheGameAndEndsThePlayer()
		{
			Session s = Play.Easy();
			s.Run("click Real Sudoku3D Lite");
			Assert.Contains("application quit", s.Run("click Quit"));
			Assert.True(s.Quit);
			Assert.False(GridClass.doGame);
		}

		[Fact]
		public void TutorialPagesThroughFiveFramesClosesAndReopensFromHelp()
		{
			Session s = Play.Start();
			Assert.Contains("box <tutorialImage1Lite>", s.Describe());
			Assert.Contains("box <tutorialImage2Lite>", s.Run("click nextButton"));
			Assert.Contains("box <tutorialImage1Lite>", s.Run("click previousButton"));
			// Frames 2 to 4 take three clicks. The next click shows frame 5, the last one, which
			// has no next button.
			for (int frame = 2; frame < 5; frame++)
				s.Run("click nextButton");
			string last = s.Run("click nextButton");
			Assert.Contains("box <tutorialImage5Lite>", last);
			Assert.DoesNotContain("<nextButton>", last);
			string closed = s.Run("click closeButton");
			Assert.DoesNotContain("Game Tutorial", closed);
			Assert.Contains("window \"Real Sudoku3D Lite\"", closed);
			s.Run("click Help");
			string reopened = s.Run("click Tutorial");
			Assert.Contains("window \"Game Tutorial\"", reopened);
			Assert.Contains("box <tutorialImage1Lite>", reopened);
		}

		[Fact]
		public void MediumAndHardOnTheUnregisteredBuildUpSellInsteadOfPlaying()
		{
			Session s = Play.Start();
			Play.CloseTutorial(s);
			s.Run("click Play Game");
			Assert.Contains("window \"Get Real Sudoku3D Pro!\"", s.Run("click Medium Game"));
			// The upsell button opens the download link; dismissing it leaves doGame false, so no
			// game started.
			Assert.Contains("url: " + Download, s.Run("click upSellButton"));
			Assert.DoesNotContain("Get Real Sudoku3D Pro!", s.Run("click upSellDismissButton"));
			Assert.Contains("window \"Get Real Sudoku3D Pro!\"", s.Run("click Hard Game"));
			Assert.False(GridClass.doGame);
		}

		[Fact]
		public void HideTimerTakesTheTimerOutOfTheShortcutsAndShowTimerBringsItBack()
		{
			Session s = Play.Easy();
			s.Run("click Real Sudoku3D Lite");
			s.Run("click Settings");
			string hidden = s.Run("click Hide Timer");
			Assert.Contains("window \"Shortcuts\"", hidden);
			Assert.DoesNotMatch(TimerLabel, hidden);
			s.Run("click Real Sudoku3D Lite");
			s.Run("click Settings");
			Assert.Matches(TimerLabel, s.Run("click Show Timer"));
		}

		[Fact]
		public void LayerKeysHideASliceToggleAllAndEscapeShowsAll()
		{
			Session s = Play.Easy();
			// key x 5 hides slice 5, which is 81 cubes, all of them with slice 5.
			s.Run("key x 5");
			Assert.Equal(81, Hidden(s));
			Assert.Equal(81, Hidden(s, c => c.slice == 5));
			string shown = s.Run("show");
			// In the show output from face 1 on, each hidden cube prints as " . ", so 81 such
			// marks confirm the drawing.
			Assert.Equal(81, Regex.Matches(shown.Substring(shown.IndexOf("face 1")), @" \. ").Count);
			// key c 0 leaves 729 - 81 = 648 hidden, and escape then shows every cube.
			s.Run("key c 0");
			Assert.Equal(729 - 81, Hidden(s));
			s.Run("key escape");
			Assert.Equal(0, Hidden(s));
		}

		[Fact]
		public void LayerTogglesAndButtonsHideAndShowLayers()
		{
			Session s = Play.Easy();
			s.Run("click #13");		// the slice toggle of row 5 (rows of slice, level, face toggles)
			Assert.Equal(81, Hidden(s, c => c.slice == 5));
			Assert.Equal(81, Hidden(s));
			// The S button leaves the same 648 hidden as key c 0, and + shows all cubes again.
			s.Run("click S");
			Assert.Equal(729 - 81, Hidden(s));
			s.Run("click +");
			Assert.Equal(0, Hidden(s));
		}

		[Fact]
		public void PauseStopsTheTimerAndBothResumesContinueIt()
		{
			Session s = Play.Easy();
			// The timer reads 00:00:02 after two seconds and holds it through a paused wait 3. One
			// second after the resume it reads 00:00:03.
			s.Run("wait 2");
			string paused = s.Run("click Pause");
			Assert.Contains("window \"Game Paused\"", paused);
			Assert.Equal("00:00:02", Timer(paused));
			Assert.Equal("00:00:02", Timer(s.Run("wait 3")));
			string resumed = s.Run("click pauseButton");
			Assert.DoesNotContain("Game Paused", resumed);
			Assert.Contains("button \"Pause\"", resumed);
			Assert.Contains("button \"Resume\"", s.Run("click Pause"));
			Assert.DoesNotContain("Game Paused", s.Run("click Resume"));
			Assert.False(GridClass.gamePaused);
			// The screen centre must no longer count as GUI once the pause window closes.
			Assert.False(GUIClass.Contains(new Vector2(Screen.width / 2f, Screen.height / 2f)), "the closed pause window still covers the view");
			Assert.Equal("00:00:03", Timer(s.Run("wait 1")));
		}

		[Fact]
		public void FullscreenAndWindowModeToggleTheScreen()
		{
			Session s = Play.Easy();
			// The Fullscreen button turns into Window Mode while Screen.fullScreen is true, and
			// back again.
			Assert.Contains("button \"Window Mode\"", s.Run("click Fullscreen"));
			Assert.True(Screen.fullScreen);
			Assert.Contains("button \"Fullscreen\"", s.Run("click Window Mode"));
			Assert.False(Screen.fullScreen);
		}

		[Fact]
		public void DismissedWinShowsTheMarketingWindowWithRateAndBuy()
		{
			Session s = Play.Easy();
			// Dismissing the win opens the marketing window; its rate and buy buttons both open
			// the download link.
			Assert.Contains("window \"You Win!\"", Win(s));
			string marketing = s.Run("click dismissButton");
			Assert.DoesNotContain("You Win!", marketing);
			Assert.Contains("window \"Get Real Sudoku3D Pro!\"", marketing);
			Assert.Contains("url: " + Download, s.Run("click rateButton"));
			Assert.Contains("url: " + Download, s.Run("click marketingButton"));
			Assert.DoesNotContain("Get Real Sudoku3D Pro!", s.Run("click dismissButton"));
		}

		[Fact]
		public void BuyMoreRateAndOnlineHelpOpenTheirLinks()
		{
			Session s = Play.Start();
			Play.CloseTutorial(s);
			Assert.Contains("url: " + Download, s.Run("click Buy Now"));
			Assert.Contains("window \"More Games\"", s.Run("click More Games"));
			Assert.Contains("url: " + MoreWin, s.Run("click moreButton"));
			Assert.Contains("window \"Rate Game\"", s.Run("click Rate"));
			Assert.Contains("url: " + Download, s.Run("click rateButton"));
			s.Run("click Help");
			Assert.Contains("url: http://www.puzzle-maker.example/help.html", s.Run("click Online Help"));
		}

		[Fact]
		public void AboutShowsVersionBuildVersionTypeAndCopyright()
		{
			Session s = Play.Start();
			Play.CloseTutorial(s);
			string about = s.Run("click About");
			Assert.Contains("window \"About Real Sudoku3D Lite\"", about);
			Assert.Matches(@"box ""v\d+\.\d+\.\d+ \| Build \d{4}-\d\d-\d\d \d\d:\d\d \| Lite Version - Easy puzzles only \| Copyright \(c\) 2012 \| Example Developer", about);
		}

		[Fact]
		public void FpsLabelShowsOnlyWithFeatureFps()
		{
			// With featureFPS set, a wait shows an FPS label with two decimals. A default session
			// started next shows none.
			Session s = Play.Start(Grid(g => g.featureFPS = true));
			Assert.Matches(@"label ""FPS: \d+\.\d\d""", s.Run("wait 1"));
			Assert.DoesNotContain("FPS:", Play.Start().Run("wait 1"));
		}

		// An app-store Pro build
		[Fact]
		public void MacAppStoreProBuildIsFullAndPlaysMediumAndHard()
		{
			// Build 5 skips the tutorial, drops Buy Now and Register, and plays Medium with 140
			// clues and Hard with 110, counted through GridTests.Cells.
			Session s = Play.Start(Grid(g => g.BUILDTYPE = 5));
			string menu = s.Describe();
			Assert.Contains("window \"Real Sudoku3D Pro\"", menu);
			Assert.DoesNotContain("Game Tutorial", menu);
			Assert.DoesNotContain("Buy Now", menu);
			Assert.DoesNotContain("Register", menu);
			Assert.Contains("Full Version - Unlimited puzzles", s.Run("click About"));
			s.Run("click Play Game");
			s.Run("click Medium Game");
			Assert.True(GridClass.doGame);
			Assert.Equal(GUIClass.MEDIUM, GUIClass.GAMETYPE);
			Assert.Equal(140, GridTests.Cells().Count(c => c.isClue));
			s.Run("click Real Sudoku3D Pro");
			s.Run("click Play Game");
			s.Run("click Hard Game");
			Assert.Equal(GUIClass.HARD, GUIClass.GAMETYPE);
			Assert.Equal(110, GridTests.Cells().Count(c => c.isClue));
		}

		// Lite builds other than the shareware one, their menu and links
		[Theory]
		[InlineData(1, Download, Download, "http://www.bigfishgames.com/online-games/index.html?", false)]
		[InlineData(6, "http://itunes.apple.com/us/app/real-sudoku3d-pro/idMAC_PRO_APP_ID?ls=1&mt=12",
			"http://itunes.apple.com/us/app/real-sudoku3d-lite/idMAC_LITE_APP_ID?ls=1&mt=12",
			"http://www.bigfishgames.com/download-games/mac/top-mac-games.html?", true)]
		[InlineData(8, "http://itunes.apple.com/us/app/real-sudoku3d-pro-mobile/idIOS_PRO_APP_ID?ls=1&mt=8",
			"http://itunes.apple.com/us/app/real-sudoku3d-lite-mobile/idIOS_LITE_APP_ID?ls=1&mt=8",
			"http://www.bigfishgames.com/mobile-games/iphone-ipod-ipad-games.html?", true)]
		public void LiteBuildHasItsMenuAndLinks(int buildType, string buyUrl, string rateUrl, string moreUrl, bool hasQuit)
		{
			// Each row gives the build type, its expected buy, rate and more-games links, and
			// whether Quit is shown. The Buy Now output also holds the main menu, so it checks
			// both.
			Session s = Play.Start(Grid(g => g.BUILDTYPE = buildType));
			Assert.Contains("window \"Game Tutorial\"", s.Describe());
			Play.CloseTutorial(s);
			string menu = s.Run("click Buy Now");
			Assert.Contains("url: " + buyUrl, menu);
			Assert.Contains("window \"Real Sudoku3D Lite\"", menu);
			Assert.DoesNotContain("Register", menu);
			Assert.Equal(hasQuit, menu.Contains("button \"Quit\""));
			s.Run("click Rate");
			Assert.Contains("url: " + rateUrl, s.Run("click rateButton"));
			s.Run("click More Games");
			Assert.Contains("url: " + moreUrl, s.Run("click moreButton"));
		}
	}
}
