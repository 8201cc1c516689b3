using UnityEngine;
using System.IO;
using System.Security.Cryptography;

/// <summary>
/// Starting, stopping, saving and loading a game, and the values Awake makes for it: the facet
/// bounds, the shuffle steps, the base puzzles and the product and build names.
/// </summary>
public partial class GridClass : MonoBehaviour {

	/// <summary>
	/// Called from Awake after InitFeatures: n and nSqrt must be set.
	/// </summary>
	public virtual void InitGame() {
		int g = 0;
		int size = (int) nSqrt;
		System.DateTime buildDateTime = File.GetLastWriteTime(typeof(GridClass).Assembly.Location);

		// Facet g = 1..nSqrt spans (g-1)*nSqrt+1 .. g*nSqrt on each axis; index 0 is unused.
		minFF = new int[size + 1];
		maxFF = new int[size + 1];
		minFL = new int[size + 1];
		maxFL = new int[size + 1];
		minFS = new int[size + 1];
		maxFS = new int[size + 1];
		for (g = 1; g <= size; g++) {
			minFF[g] = (g - 1) * size + 1;
			maxFF[g] = g * size;
			minFL[g] = minFF[g];
			maxFL[g] = maxFF[g];
			minFS[g] = minFF[g];
			maxFS[g] = maxFF[g];
		}

		// Steps are read from index 1; StartGame makes it larger when a resume asks for more steps.
		shuffle = new ShuffleStep[shuffleTimes + 1];

		// The base puzzles of GAMETYPE EASY..EXPERT (1..4). Each array holds one string per face
		// (index 0 unused): level after level, each level's slices in turn; a space is an empty cell.
		// The one solution that all four base puzzles share
		solution = new string[] {
			string.Empty,
			"254738619196542387873961425961425873738619254542387196387196542425873961619254738",
			"387196542425873961619254738254738619196542387873961425961425873738619254542387196",
			"961425873738619254542387196387196542425873961619254738254738619196542387873961425",
			"196542387873961425254738619738619254542387196961425873425873961619254738387196542",
			"425873961619254738387196542196542387873961425254738619738619254542387196961425873",
			"738619254542387196961425873425873961619254738387196542196542387873961425254738619",
			"873961425254738619196542387542387196961425873738619254619254738387196542425873961",
			"619254738387196542425873961873961425254738619196542387542387196961425873738619254",
			"542387196961425873738619254619254738387196542425873961873961425254738619196542387"
		};
		solution1 = solution;
		solution2 = solution;
		solution3 = solution;
		solution4 = solution;
		// EASY (GAMETYPE 1): 173 clues
		puzzle1 = new string[] {
			string.Empty,
			"    3     9  4  8                   73  1  54                   2  7  6     5    ",
			"3   9   2    7      92 47    47 86  19     87  39 14    14 58      1    5   8   6",
			"   4 5    3 6 9 5          38     42    7    61     38          9 5 2 8    9 1   ",
			"  6   3           2 4   6 9                           4 5   9 1           7   5  ",
			"42  7  6161     38    9             8 3 6 4 5             1    54     9696  2  73",
			"  8   2           9 1   8 3                           1 6   3 7           4   6  ",
			"   9 1    5 7 8 1          54     96    2    73     54          8 1 6 4    8 3   ",
			"6   5   8    9      58 39    39 14  25     19  65 23    23 71      2    7   1   4",
			"    8     6  2  7                   38  9  42                   5  3  1     4    "
		};
		// MEDIUM (GAMETYPE 2): 140 clues
		puzzle2 = new string[] {
			string.Empty,
			"    3        4  8                   73  1  54                   2  7  6     5    ",
			"3       2    7      92 47    4  86   9     8   39  4    14 58      1    5   8   6",
			"   4 5    3 6               8     42         61     38            5   8    9 1   ",
			"      3           2     6 9                           4 5     1           7   5  ",
			"4   7  6 61     3     9             8 3 6 4 5             1    54      696  2    ",
			"  8   2           9 1     3                             6   3 7           4   6  ",
			"   9      5 7              54     96    2     3     5           8 1 6 4    8 3   ",
			"6   5   8    9      58 39    39     25     19  65 23    2  71      2    7   1   4",
			"    8     6     7                   38  9  4                    5  3  1     4    "
		};
		// HARD (GAMETYPE 3): 110 clues
		puzzle3 = new string[] {
			string.Empty,
			"             4  8                   73     54                   2  7  6          ",
			"3       2    7         47        6         8   39       14 58      1    5   8   6",
			"   4 5    3 6               8     4          61     38                8    9 1   ",
			"                  2     6                             4 5     1           7   5  ",
			"4      6  1     3     9             8 3 6 4               1    54      69   2    ",
			"  8               9 1     3                             6                 4   6  ",
			"   9      5 7              54      6    2     3     5           8 1   4          ",
			"    5   8    9      58 39    39      5     19  6  23    2  71      2    7   1    ",
			"    8     6     7                   38  9                       5  3  1          "
		};
		// EXPERT (GAMETYPE 4): 90 clues
		puzzle4 = new string[] {
			string.Empty,
			"                8                          54                   2  7             ",
			"3       2    7          7        6         8   3        14 58           5       6",
			"   4      3 6                     4          61      8                8    9 1   ",
			"                  2     6                             4 5                 7   5  ",
			"4      6  1     3     9               3 6 4               1     4      69   2    ",
			"  8               9                                     6                 4      ",
			"   9      5 7                      6    2     3                 8 1   4          ",
			"    5   8    9      58 39    39      5     19  6  23    2  71      2    7   1    ",
			"    8     6     7                   38  9                       5  3  1          "
		};

		product = "Real Sudoku3D";
		productSuffixPro = " Pro";
		productSuffixLite = " Lite";

		// The version is the assembly's; its build date and time are the assembly file's.
		version = typeof(GridClass).Assembly.GetName().Version.ToString(3);
		buildDate = buildDateTime.ToString("yyyy-MM-dd");
		buildTime = buildDateTime.ToString("HH:mm");
	}

	/// <summary>
	/// Starts a game of GUIClass.GAMETYPE: its base puzzle morphed by the shuffle steps of hashSeed.
	/// GAMESTART and GAMEANOTHER take a new seed as the build's puzzle features say, GAMERESTART
	/// keeps the seed (the same puzzle again) and GAMERESUME keeps what SavedGame.ResumeGame set.
	/// </summary>
	public virtual void StartGame(int gameLaunch) {
		int f = 0, l = 0, s = 0;
		CubeClass cc = null;

		GAMELAUNCH = gameLaunch;

		// The cubes are made from the template on first use only.
		if (!gridGenerated) {
			GenerateGrid(n);
			InitLayers();
		}

		if (gameLaunch == GAMESTART || gameLaunch == GAMEANOTHER) {
			if (features[FEATUREPUZZLESDAILYEASY] || features[FEATUREPUZZLESDAILYMEDIUM] || features[FEATUREPUZZLESDAILYEXPERT] || features[FEATUREPUZZLESDAILYALL])
				SHUFFLETYPE = SHUFFLEDATE;
			else if (features[FEATUREPUZZLESSTATICEASY] || features[FEATUREPUZZLESSTATICMEDIUM] || features[FEATUREPUZZLESSTATICEXPERT] || features[FEATUREPUZZLESSTATICALL])
				SHUFFLETYPE = SHUFFLESTATIC;
			else
				SHUFFLETYPE = SHUFFLERANDOM;
		}
		else if (gameLaunch == GAMERESTART)
			SHUFFLETYPE = SHUFFLERESUME;
		// GAMERESUME: SavedGame.ResumeGame has set SHUFFLERESUME, hashSeed and shuffleTimes.

		if (shuffle.Length < shuffleTimes + 1)
			shuffle = new ShuffleStep[shuffleTimes + 1];

		// Every cell is emptied: clue, number, key and notes.
		for (f = 1; f <= n; f++)
			for (l = 1; l <= n; l++)
				for (s = 1; s <= n; s++)
					ClearCube(f, l, s);

		if (GUIClass.GAMETYPE == GUIClass.MEDIUM)
			GeneratePuzzleStatically(solution2, puzzle2);
		else if (GUIClass.GAMETYPE == GUIClass.HARD)
			GeneratePuzzleStatically(solution3, puzzle3);
		else if (GUIClass.GAMETYPE == GUIClass.EXPERT)
			GeneratePuzzleStatically(solution4, puzzle4);
		else
			GeneratePuzzleStatically(solution1, puzzle1);

		SetShuffle(shuffleTimes, SHUFFLETYPE);
		ShuffleGrid(shuffleTimes);

		// The clues are the cells already right.
		numberCorrectCount = 0;
		for (f = 1; f <= n; f++) {
			for (l = 1; l <= n; l++) {
				for (s = 1; s <= n; s++) {
					cc = GridArray[f, l, s];
					if (cc.number != 0 && cc.number == cc.numberKey)
						numberCorrectCount++;
				}
			}
		}
		if (doAutoNotes)
			SetAllAutoNotes(true);
		gameWon = false;
		doGame = true;
		Debug.Log("Grid.StartGame(" + gameLaunch + "): game type " + GUIClass.GAMETYPE + ", shuffle type " + SHUFFLETYPE + ", seed " + hashSeed + ", " + numberCorrectCount + " of " + numberTotal + " cells given");
	}

	/// <summary>
	/// Ends the game and empties every cell of numbers, notes and errors. GUIClass sets isResetting
	/// around it when another game follows.
	/// </summary>
	public virtual void StopGame() {
		int f = 0, l = 0, s = 0;

		doGame = false;
		for (f = 1; f <= n; f++)
			for (l = 1; l <= n; l++)
				for (s = 1; s <= n; s++)
					ClearCube(f, l, s);
		numberCorrectCount = 0;
	}

	/// <summary>
	/// Empties one cell: its clue or number, its key and its notes (SetNumber(0) clears them).
	/// </summary>
	public virtual void ClearCube(int face, int level, int slice) {
		if (GridArray[face, level, slice].isClue)
			UnsetNumberClue(face, level, slice);
		ResetPuzzleCube(face, level, slice);
	}

	/// <summary>
	/// The lowercase hex SHA-1 of text (UTF-8), 40 characters.
	/// </summary>
	public virtual string SHA1Sum(string text) {
		return System.Convert.ToHexString(SHA1.HashData(System.Text.Encoding.UTF8.GetBytes(text))).ToLowerInvariant();
	}

	/// <summary>
	/// Writes the game in progress to the .RS3D file that GUIClass named.
	/// </summary>
	public virtual void SaveGame(GridClass aGridClass, GUIClass aGUIClass) {
		savedGame = new SavedGame(aGridClass, aGUIClass);
		savedGame.WriteSavedGame();
	}

	/// <summary>
	/// Reads the .RS3D file that GUIClass named and resumes it; a file that cannot be read loads
	/// nothing.
	/// </summary>
	public virtual void LoadGame(GridClass aGridClass, GUIClass aGUIClass) {
		savedGame = new SavedGame(aGUIClass);
		if (savedGame.ReadSavedGame())
			savedGame.ResumeGame(aGridClass, aGUIClass);
	}
}
