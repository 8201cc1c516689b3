/*
 * Sets up the number-cube grid and fills it with a puzzle. Awake fixes the size at 9, numbers the
 * build types and features, and switches on the features for the current BUILDTYPE before game,
 * motion and license setup. GenerateGrid places one cube object per face, level and slice, reusing
 * cubes already named in the scene and leaving gaps between 3-wide blocks, then calls Init, which
 * allocates the 1-based GridArray once and resets game state; Deinit reverses this and destroys
 * the cubes. GeneratePuzzleRecursive fills GridArray by backtracking so that no key repeats along
 * any axis line, and the reset methods clear keys from single cubes or box regions.
 */
using UnityEngine;

public partial class GridClass : MonoBehaviour {
	
	
	
	/// <summary>
	/// Numbers the build types and features in declaration order, then turns on the features of the
	/// build named by BUILDTYPE. Each branch first calls InitFeatureMode(FEATUREMODENONE) and then
	/// sets its own entries in features to true, while FEATUREFPS copies featureFPS. A BUILDTYPE
	/// that matches no build leaves features unchanged.
	/// </summary>
	public virtual void InitFeatures() {
	
		// Build IDs run from 1 (WEBPLAYER) to 10 (ANDROIDLITE), and buildTypeCount ends one past
		// the last, at 11.
		buildTypeCount = 1;
		BUILDWEBPLAYER = buildTypeCount++;
		BUILDFLASH = buildTypeCount++;
		BUILDMACSHAREWARE = buildTypeCount++;
		BUILDWINSHAREWARE = buildTypeCount++;
		BUILDMACAPPSTOREPRO = buildTypeCount++;
		BUILDMACAPPSTORELITE = buildTypeCount++;
		BUILDIOSAPPSTOREPRO = buildTypeCount++;
		BUILDIOSAPPSTORELITE = buildTypeCount++;
		BUILDANDROIDPRO = buildTypeCount++;
		BUILDANDROIDLITE = buildTypeCount++;
		
		// Feature IDs run from 1 (FEATUREBUILDPRO) to 35 (FEATURENOTES), so index 0 of features
		// matches no named feature; featureCount ends at 36.
		featureCount = 1;
		FEATUREBUILDPRO = featureCount++; //build of the game type
		FEATUREBUILDLITE = featureCount++; //build of the game type
		FEATUREBUILDDESKTOP = featureCount++; //build of the game type
		FEATUREBUILDMOBILE = featureCount++; //build of the game type
		FEATUREBUILDWEB = featureCount++; //build of the game type
		FEATUREPLAY = featureCount++;
		FEATUREPUZZLESRANDOMEASY = featureCount++;
		FEATUREPUZZLESRANDOMMEDIUM = featureCount++;
		FEATUREPUZZLESRANDOMEXPERT = featureCount++;
		FEATUREPUZZLESRANDOMALL = featureCount++;
		FEATUREPUZZLESSTATICEASY = featureCount++;
		FEATUREPUZZLESSTATICMEDIUM = featureCount++;
		FEATUREPUZZLESSTATICEXPERT = featureCount++;
		FEATUREPUZZLESSTATICALL = featureCount++;
		FEATUREPUZZLESDAILYEASY = featureCount++;
		FEATUREPUZZLESDAILYMEDIUM = featureCount++;
		FEATUREPUZZLESDAILYEXPERT = featureCount++;
		FEATUREPUZZLESDAILYALL = featureCount++;
		FEATURESETTINGS = featureCount++;
		FEATURETIMER = featureCount++;
		FEATUREAUTONOTES = featureCount++;
		FEATUREERRORS = featureCount++;
		FEATURETILT = featureCount++;
		FEATUREHELP = featureCount++;
		FEATUREREGISTER = featureCount++;
		FEATUREVERIFYLICENSE = featureCount++;
		FEATUREBUYNOW = featureCount++;
		FEATUREMORE = featureCount++;
		FEATURERATE = featureCount++;
		FEATUREABOUT = featureCount++;
		FEATUREQUIT = featureCount++;
		FEATUREPAUSE = featureCount++;
		FEATUREFULLSCREEN = featureCount++;
		FEATUREFPS = featureCount++;
		FEATURENOTES = featureCount++;
		
		// Web player and Flash enable the same set: daily easy puzzles and buy now, but no quit,
		// fullscreen, register or FPS.
		if (BUILDTYPE == BUILDWEBPLAYER) {
			InitFeatureMode(FEATUREMODENONE);
			features[FEATUREBUILDWEB] = true;
			features[FEATUREPLAY] = true;
			features[FEATUREPUZZLESDAILYEASY] = true;
			features[FEATURESETTINGS] = true;
			features[FEATURETIMER] = true;
			features[FEATUREAUTONOTES] = true;
			features[FEATUREERRORS] = true;
			features[FEATURETILT] = true;
			features[FEATUREHELP] = true;
			features[FEATUREBUYNOW] = true;
			features[FEATUREMORE] = true;
			features[FEATURERATE] = true;
			features[FEATUREABOUT] = true;
			features[FEATUREPAUSE] = true;
			features[FEATURENOTES] = true;
		}
		else if (BUILDTYPE == BUILDFLASH) {
			InitFeatureMode(FEATUREMODENONE);
			features[FEATUREBUILDWEB] = true;
			features[FEATUREPLAY] = true;
			features[FEATUREPUZZLESDAILYEASY] = true;
			features[FEATURESETTINGS] = true;
			features[FEATURETIMER] = true;
			features[FEATUREAUTONOTES] = true;
			features[FEATUREERRORS] = true;
			features[FEATURETILT] = true;
			features[FEATUREHELP] = true;
			features[FEATUREBUYNOW] = true;
			features[FEATUREMORE] = true;
			features[FEATURERATE] = true;
			features[FEATUREABOUT] = true;
			features[FEATUREPAUSE] = true;
			features[FEATURENOTES] = true;
		}
		else if (BUILDTYPE == BUILDMACSHAREWARE) {
			InitFeatureMode(FEATUREMODENONE);
			features[FEATUREBUILDLITE] = true;
			features[FEATUREBUILDDESKTOP] = true;
			features[FEATUREPLAY] = true;
			features[FEATUREPUZZLESRANDOMEASY] = true;
			features[FEATURESETTINGS] = true;
			features[FEATURETIMER] = true;
			features[FEATUREAUTONOTES] = true;
			features[FEATUREERRORS] = true;
			features[FEATURETILT] = true;
			features[FEATUREHELP] = true;
			features[FEATUREREGISTER] = true;
			features[FEATUREVERIFYLICENSE] = true;
			features[FEATUREBUYNOW] = true;
			features[FEATUREMORE] = true;
			features[FEATURERATE] = true;
			features[FEATUREABOUT] = true;
			features[FEATUREQUIT] = true;
			features[FEATUREPAUSE] = true;
			features[FEATUREFULLSCREEN] = true;
			// FPS display follows the featureFPS flag instead of being forced on.
			features[FEATUREFPS] = featureFPS;
			features[FEATURENOTES] = true;
		}
		else if (BUILDTYPE == BUILDWINSHAREWARE) {
			InitFeatureMode(FEATUREMODENONE);
			features[FEATUREBUILDLITE] = true;
			features[FEATUREBUILDDESKTOP] = true;
			features[FEATUREPLAY] = true;
			features[FEATUREPUZZLESRANDOMEASY] = true;
			features[FEATURESETTINGS] = true;
			features[FEATURETIMER] = true;
			features[FEATUREAUTONOTES] = true;
			features[FEATUREERRORS] = true;
			features[FEATURETILT] = true;
			features[FEATUREHELP] = true;
			features[FEATUREREGISTER] = true;
			features[FEATUREVERIFYLICENSE] = true;
			features[FEATUREBUYNOW] = true;
			features[FEATUREMORE] = true;
			features[FEATURERATE] = true;
			features[FEATUREABOUT] = true;
			features[FEATUREQUIT] = true;
			features[FEATUREPAUSE] = true;
			features[FEATUREFULLSCREEN] = true;
			features[FEATUREFPS] = featureFPS;
			features[FEATURENOTES] = true;
		}
		else if (BUILDTYPE == BUILDMACAPPSTOREPRO) {
			InitFeatureMode(FEATUREMODENONE);
			features[FEATUREBUILDPRO] = true;
			features[FEATUREBUILDDESKTOP] = true;
			features[FEATUREPLAY] = true;
			features[FEATUREPUZZLESRANDOMALL] = true;
			features[FEATURESETTINGS] = true;
			features[FEATURETIMER] = true;
			features[FEATUREAUTONOTES] = true;
			features[FEATUREERRORS] = true;
			features[FEATURETILT] = true;
			features[FEATUREHELP] = true;
			features[FEATUREMORE] = true;
			features[FEATURERATE] = true;
			features[FEATUREABOUT] = true;
			features[FEATUREQUIT] = true;
			features[FEATUREPAUSE] = true;
			features[FEATUREFULLSCREEN] = true;
			features[FEATUREFPS] = featureFPS;
			features[FEATURENOTES] = true;
		}
		else if (BUILDTYPE == BUILDMACAPPSTORELITE) {
			InitFeatureMode(FEATUREMODENONE);
			features[FEATUREBUILDLITE] = true;
			features[FEATUREBUILDDESKTOP] = true;
			features[FEATUREPLAY] = true;
			features[FEATUREPUZZLESRANDOMEASY] = true;
			features[FEATURESETTINGS] = true;
			features[FEATURETIMER] = true;
			features[FEATUREAUTONOTES] = true;
			features[FEATUREERRORS] = true;
			features[FEATURETILT] = true;
			features[FEATUREHELP] = true;
			features[FEATUREBUYNOW] = true;
			features[FEATUREMORE] = true;
			features[FEATURERATE] = true;
			features[FEATUREABOUT] = true;
			features[FEATUREQUIT] = true;
			features[FEATUREPAUSE] = true;
			features[FEATUREFULLSCREEN] = true;
			features[FEATUREFPS] = featureFPS;
			features[FEATURENOTES] = true;
		}
		else if (BUILDTYPE == BUILDIOSAPPSTOREPRO) {
			InitFeatureMode(FEATUREMODENONE);
			features[FEATUREBUILDPRO] = true;
			features[FEATUREBUILDMOBILE] = true;
			features[FEATUREPLAY] = true;
			features[FEATUREPUZZLESRANDOMALL] = true;
			features[FEATURESETTINGS] = true;
			features[FEATURETIMER] = true;
			features[FEATUREAUTONOTES] = true;
			features[FEATUREERRORS] = true;
			features[FEATURETILT] = true;
			features[FEATUREHELP] = true;
			features[FEATUREMORE] = true;
			features[FEATURERATE] = true;
			features[FEATUREABOUT] = true;
			features[FEATUREQUIT] = true;
			features[FEATUREPAUSE] = true;
			features[FEATUREFPS] = featureFPS;
			features[FEATURENOTES] = true;
		}
		else if (BUILDTYPE == BUILDIOSAPPSTORELITE) {
			InitFeatureMode(FEATUREMODENONE);
			features[FEATUREBUILDLITE] = true;
			features[FEATUREBUILDMOBILE] = true;
			features[FEATUREPLAY] = true;
			features[FEATUREPUZZLESRANDOMEASY] = true;
			features[FEATURESETTINGS] = true;
			features[FEATURETIMER] = true;
			features[FEATUREAUTONOTES] = true;
			features[FEATUREERRORS] = true;
			features[FEATURETILT] = true;
			features[FEATUREHELP] = true;
			features[FEATUREBUYNOW] = true;
			features[FEATUREMORE] = true;
			features[FEATURERATE] = true;
			features[FEATUREABOUT] = true;
			features[FEATUREQUIT] = true;
			features[FEATUREPAUSE] = true;
			features[FEATUREFPS] = featureFPS;
			features[FEATURENOTES] = true;
		}
		else if (BUILDTYPE == BUILDANDROIDPRO) {
			InitFeatureMode(FEATUREMODENONE);
			features[FEATUREBUILDPRO] = true;
			features[FEATUREBUILDMOBILE] = true;
			features[FEATUREPLAY] = true;
			features[FEATUREPUZZLESRANDOMALL] = true;
			features[FEATURESETTINGS] = true;
			features[FEATURETIMER] = true;
			features[FEATUREAUTONOTES] = true;
			features[FEATUREERRORS] = true;
			features[FEATURETILT] = true;
			features[FEATUREHELP] = true;
			features[FEATUREMORE] = true;
			features[FEATURERATE] = true;
			features[FEATUREABOUT] = true;
			features[FEATUREQUIT] = true;
			features[FEATUREPAUSE] = true;
			features[FEATUREFULLSCREEN] = true;
			features[FEATURENOTES] = true;
		}
		else if (BUILDTYPE == BUILDANDROIDLITE) {
			InitFeatureMode(FEATUREMODENONE);
			features[FEATUREBUILDLITE] = true;
			features[FEATUREBUILDMOBILE] = true;
			features[FEATUREPLAY] = true;
			features[FEATUREPUZZLESRANDOMEASY] = true;
			features[FEATURESETTINGS] = true;
			features[FEATURETIMER] = true;
			features[FEATUREAUTONOTES] = true;
			features[FEATUREERRORS] = true;
			features[FEATURETILT] = true;
			features[FEATUREHELP] = true;
			features[FEATUREBUYNOW] = true;
			features[FEATUREMORE] = true;
			features[FEATURERATE] = true;
			features[FEATUREABOUT] = true;
			features[FEATUREQUIT] = true;
			features[FEATUREPAUSE] = true;
			features[FEATUREFULLSCREEN] = true;
			features[FEATURENOTES] = true;
		}
	}
	
	/// <summary>
	/// Fixes the grid size at 9 with nSqrt 3, so each axis splits into three blocks of three.
	/// InitFeatures runs before InitGame, InitMotion and RefreshLicenseInfo, so features is already
	/// set when they run; auto notes and error detection start off.
	/// </summary>
	public virtual void Awake() {
		n = 9;
		nSqrt = Mathf.Sqrt(n);
		InitFeatures();
		doAutoNotes = false;
		doErrorDetection = false;
		InitGame();
		InitMotion();
		RefreshLicenseInfo();
	}
	
	public virtual void GenerateGrid(int n) {
		int f = n, l = n, s = n, face = 0, level = 0, slice = 0;
		GameObject cubeObject = null;
		CubeClass cubeClass = null;
		bool isDivisableBySqrt = false;
		float posOffset = 0, posOffsetF = 0, posOffsetL = 0, posOffsetS = 0;
		int majL = 0, majS = 0;
		string cubeName;
		
		// Stays false while cubes are being placed and becomes true at the end, even when cube or
		// grid was missing and only an error was logged.
		gridGenerated = false;
		
		// nSqrt comes from the field set in Awake; for 9, 3*3 == 9, so each block gap is 0.5.
		if (nSqrt*nSqrt == n) {
			isDivisableBySqrt = true;
			posOffset = 0.50f;
		}
		
		if (cube && grid) {
			for (face = 1; face <= f; face++) {
				// The offset grows each time face reaches the start of a later block (face 4, then
				// face 7), so faces 4 to 6 shift by 0.5 and faces 7 to 9 by 1.0.
				if (isDivisableBySqrt && face > nSqrt && ((face - 1) % nSqrt) == 0) posOffsetF += posOffset;
				// Level offsets restart for every face and slice offsets for every level, so each
				// axis counts its blocks on its own.
				majL = 0;
				posOffsetL = 0;
				for (level = 1; level <= l; level++) {
					if (isDivisableBySqrt && level > majL && level > nSqrt && ((level-1) % nSqrt) == 0) {
						majL = level;
						posOffsetL += posOffset;
					}
					majS = 0;
					posOffsetS = 0;
					for (slice = 1; slice <= s; slice++) {
						if (isDivisableBySqrt && slice > majS && slice > nSqrt && ((slice-1) % nSqrt) == 0) {
							majS = slice;
							posOffsetS += posOffset;
						}
						// Naming cubes by coordinate lets a later call find and reuse the same
						// object instead of instantiating another one.
						cubeName = "Cube(" + face + "," + level + "," + slice + ")";
						cubeObject = GameObject.Find(cubeName);
						if (!cubeObject) {
							cubeObject = (GameObject) Object.Instantiate(cube, cube.transform.position, cube.transform.rotation);
							cubeObject.name = cubeName;
						}
						cubeClass = (CubeClass) cubeObject.GetComponent(typeof(CubeClass));
						if (cubeClass) {
							// CubeClass.n is shared by all cubes, and clearing initialized before
							// Init makes a reused cube initialize again with its new coordinates.
							CubeClass.n = n;
							cubeClass.face = face;
							cubeClass.level = level;
							cubeClass.slice = slice;
							cubeClass.initialized = false;
							cubeClass.Init();
						}
						else
							Debug.LogError("Grid.GenerateGrid: cubeClass not found for " + cubeObject.name);
						// Resetting to the origin before Translate makes the placement absolute,
						// so a reused cube does not drift from its old position. Example with n 9:
						// Cube(5,2,8) is moved (-5*cubeScaler - 0.5, -2*cubeScaler, 8*cubeScaler +
						// 1.0) along its own axes.
						cubeObject.transform.position = new Vector3(0,0,0);
						cubeObject.transform.Translate((-face*cubeScaler - posOffsetF), (-level*cubeScaler - posOffsetL), (slice*cubeScaler + posOffsetS));
						cubeObject.transform.parent = grid.transform;
						cubeClass.SetCubeVisible();
					}
				}
			}
			// Called only after cubes were placed; on its first call Init allocates GridArray.
			Init();
		}
		else if (!cube)
			Debug.LogError("ERROR: Grid.GenerateGrid: Cube object not found!");
		else if (!grid)
			Debug.LogError("ERROR: Grid.GenerateGrid: Grid object not found!");
		
		// Assigned on every path, including the error paths where Init was not called.
		GridArray = CreateGridArray();
		
		gridGenerated = true;
	}
	
	/// <summary>
	/// Sets the material color of a number symbol and of its children "Cap 1" and "Cap 2"; a null
	/// symbol is skipped.
	/// </summary>
	public virtual void ColorNumber(Color color, GameObject ns) {
		GameObject cap1 = null, cap2 = null;
		
		if (ns) {
			ns.transform.renderer.material.color = color;
			cap1 = ns.transform.Find("Cap 1").gameObject;
			if (cap1)
				cap1.transform.renderer.material.color = color;
			cap2 = ns.transform.Find("Cap 2").gameObject;
			if (cap2)
				cap2.transform.renderer.material.color = color;
		}
	}
	
	public virtual void SetAllNumberColors(Color color) {
		ColorNumber(color, numSym1);
		ColorNumber(color, numSym2);
		ColorNumber(color, numSym3);
		ColorNumber(color, numSym4);
		ColorNumber(color, numSym5);
		ColorNumber(color, numSym6);
		ColorNumber(color, numSym7);
		ColorNumber(color, numSym8);
		ColorNumber(color, numSym9);
	}
	
	/// <summary>
	/// Resets game state without keeping the won flag.
	/// </summary>
	public virtual void Init() {
		Init(false);
	}
	
	/// <summary>
	/// Returns grid to the origin facing +z, looks up EN1 to EN9 only for symbols not yet set, and
	/// recolors them with numberColor.
	/// </summary>
	public virtual void Init(bool preserveGameWon) {
		grid.transform.position = new Vector3(0,0,0);
		grid.transform.LookAt(new Vector3(0,0,1));
		
		if (!numSym1) numSym1 = GameObject.Find("EN1");
		if (!numSym2) numSym2 = GameObject.Find("EN2");
		if (!numSym3) numSym3 = GameObject.Find("EN3");
		if (!numSym4) numSym4 = GameObject.Find("EN4");
		if (!numSym5) numSym5 = GameObject.Find("EN5");
		if (!numSym6) numSym6 = GameObject.Find("EN6");
		if (!numSym7) numSym7 = GameObject.Find("EN7");
		if (!numSym8) numSym8 = GameObject.Find("EN8");
		if (!numSym9) numSym9 = GameObject.Find("EN9");
		
		SetAllNumberColors(numberColor);

		// n cubed, 729 cells for n 9.
		numberTotal = (int) Mathf.Pow(n, 3);

		// With preserveGameWon true, the won, paused and timer state are kept.
		if (!preserveGameWon) {
			gameWon = false;
			gamePaused = false;
			GUIClass.timerPause = false;
			GUIClass.timerPauseText = "Pause";
		}
		
		// Minimums start above and maximums below the valid coordinates 1..n; Deinit sets the
		// reverse.
		minF = n + 1;
		minL = n + 1;
		minS = n + 1;
		
		maxF = 0;
		maxL = 0;
		maxS = 0;

		// The marker is created once and then kept across calls.
		if (!visibleCenterMarker) {
			visibleCenterMarker = new GameObject();
			visibleCenterMarker.name = "Visible Center Marker";
			visibleCenterMarker.layer = UNITY_LAYER_DEFAULT;
		}

		// Sized n+1 on each axis so coordinates 1..n index it directly and index 0 stays empty
		// (10×10×10 for n 9); allocated only on the first Init.
		if (!initialized)
			GridArray = (CubeClass[,,]) System.Array.CreateInstance(typeof(CubeClass), new int[3] {n+1,n+1,n+1});

		initialized = true;
	}
	
	/// <summary>
	/// Undoes Init and GenerateGrid: clears the symbol references so the next Init looks them up
	/// again, resets the counts and bounds, and destroys the marker and every cube. initialized
	/// stays true, so a later Init keeps the existing GridArray.
	/// </summary>
	public virtual void Deinit() {
		int f, l, s;
		CubeClass cubeClass;
		GameObject cubeObject;
		
		grid.transform.position = new Vector3(0,0,0);
		grid.transform.LookAt(new Vector3(0,0,1));
		
		numSym1 = null;
		numSym2 = null;
		numSym3 = null;
		numSym4 = null;
		numSym5 = null;
		numSym6 = null;
		numSym7 = null;
		numSym8 = null;
		numSym9 = null;
		
		numberTotal = 0;
		
		gameWon = false;
		
		minF = 0;
		minL = 0;
		minS = 0;
		
		maxF = n+1;
		maxL = n+1;
		maxS = n+1;
		
		if (visibleCenterMarker)
			Object.Destroy(visibleCenterMarker);
		
		// Every slot 1..n must hold a cube, since its gameObject is read; Object.Destroy removes
		// the objects at the end of the frame.
		for (f = 1; f <= n; f++) {
			for (l = 1; l <= n; l++) {
				for (s = 1; s <= n; s++) {
					cubeClass = GridArray[f,l,s];
					cubeObject = cubeClass.gameObject;
					Object.Destroy(cubeObject);
				}
			}
		}
	}
	
	/// <summary>
	/// Fills numberKey for each cell by depth-first backtracking in face, level, slice order, so
	/// that no key from 1 to n repeats along any axis line. Each call picks a random untried key,
	/// checks it against earlier cells and recurses into the next cell; true means every cell from
	/// here to (n,n,n) has a key. Recursion goes one level per cell, up to 729 deep for n 9, so a
	/// full fill starts at (1,1,1).
	/// </summary>
	public virtual bool GeneratePuzzleRecursive(int face, int level, int slice) {
		int f = 0, l = 0, s = 0;
		CubeClass cell = null, sliceCell = null, faceCell = null;
		CubeClass levelCell = null;
		bool foundNumberKey = false, foundNumberKeyFace = false;
		bool keyDrawn = false;
		// cell.tried marks key k by storing k at index k, and index 0 holds the key last accepted.
		int numberKey = 0;
		
		if (seed != 0 && face == 1 && level == 1 && slice == 1)	// once, at the first cell of the fill
			Random.seed = seed;
		
		Debug.Log("Grid.GeneratePuzzleRecursive(" + face + ", " + level + ", " + slice + ")");
		
		// Outer loop: until the rest of the grid fills. Middle loop: until a key passes all three
		// axis checks. Inner loop: until an untried key is drawn.
		while (!foundNumberKey) {
			while (!foundNumberKeyFace ) {
				while (!keyDrawn) {
					cell = GridArray[face, level, slice];
					// Every key was tried here: the cell clears its tries and the caller steps back.
					if (System.Array.IndexOf(cell.tried, 0, 1) < 0) {
						System.Array.Clear(cell.tried, 0, cell.tried.Length);
						return false;
					}
					// With int bounds the upper limit is excluded, so keys range from 1 to n.
					numberKey = Random.Range(1, n+1);
					if (cell.tried[numberKey] == 0) {
						keyDrawn = true;
						foundNumberKeyFace = true;
						Debug.Log("Grid.GeneratePuzzleRecursive(" + face + ", " + level + ", " + slice + ") try: " + numberKey);
					}
				}
		
				// Only cells earlier in fill order are compared, because later cells get their
				// keys afterwards. A clash marks the key as tried and sends control back to draw
				// again.
				for (s = 1; s < slice; s++) {
					sliceCell = GridArray[face, level, s];
					if (sliceCell.numberKey == numberKey) {
						cell.tried[numberKey] = numberKey;
						keyDrawn = false;
						foundNumberKeyFace = false;
					}
				}
				
				if (foundNumberKeyFace) {
					for (l = 1; l < level; l++) {
						levelCell = GridArray[face, l, slice];
						if (levelCell.numberKey == numberKey) {
							cell.tried[numberKey] = numberKey;
							keyDrawn = false;
							foundNumberKeyFace = false;
						}
					}
				}
					
				if (foundNumberKeyFace) {
					for (f = 1; f < face; f++) {
						faceCell = GridArray[f, level, slice];
						if (faceCell.numberKey == numberKey) {
							cell.tried[numberKey] = numberKey;
							keyDrawn = false;
							foundNumberKeyFace = false;
						}
					}
				}
				// The key passed every check, so it is recorded, which ends the middle loop.
				if (foundNumberKeyFace) {
					cell.tried[numberKey] = numberKey;
					cell.tried[0] = numberKey;
					cell.numberKey = numberKey;
					Debug.Log("Grid.GeneratePuzzleRecursive(" + face + ", " + level + ", " + slice + ") try: " + numberKey + " SUCCEEDED");
				}
			}
		
			
			// On this path the checking loops ran to their ends, leaving s == slice, l == level
			// and f == face, so only the changed coordinates are set. Example: after (2,3,9) comes
			// (2,4,1), and after (2,9,9) comes (3,1,1).
			if (slice < n)
				s = slice+1;
			else if (level < n) {
				l = level+1;
				s = 1;
			}
			else if (face < n) {
				f = face+1;
				l = 1;
				s = 1;
			}
			else
				return true;	// the last cell has its key
			
			// On failure the next cell has already cleared its own tries, and this cell's key
			// stays marked, so the redraw picks a different key. Once this cell runs out of keys
			// as well, it returns false to its own caller.
			if (GeneratePuzzleRecursive(f,l,s)) {
				foundNumberKey = true;
				Debug.Log ("Recursive Grid.GeneratePuzzleRecursive(" + f + ", " + l + ", " + s + ") SUCCEEDED");
			}
			else {
				foundNumberKey = false;
				foundNumberKeyFace = false;	// draw another key here
				keyDrawn = false;
				Debug.Log ("Recursive Grid.GeneratePuzzleRecursive(" + f + ", " + l + ", " + s + ") FAILED");
			}
		}
		// The loop only ends once foundNumberKey is true, so this returns true.
		return foundNumberKey;
	}
	
	/// <summary>
	/// Clears one cube's key and determined flag and shows no number on it; while isResetting is
	/// set, it also makes the cube initialize again.
	/// </summary>
	public virtual void ResetPuzzleCube(int face, int level, int slice) {
		CubeClass cc = null;
		
		cc = GridArray[face, level, slice];
		if (isResetting) {
			cc.initialized = false;
			cc.Init();
		}
		cc.numberKey = 0;
		cc.isDetermined = false;
		cc.SetNumber(0);
	}
	
	/// <summary>
	/// Resets each cube in the inclusive box from (fs,ls,ss) to (fe,le,se); a start above its end
	/// on any axis resets nothing. Example: (1,1,1,3,3,3) resets the 27 cubes of the first block.
	/// </summary>
	public virtual void ResetPuzzleCubeRegion(int fs, int ls, int ss, int fe, int le, int se) {
		int f, l, s;
		
		for (f = fs; f <= fe; f++)
			for (l = ls; l <= le; l++)
				for (s = ss; s <= se; s++)
					ResetPuzzleCube (f, l, s);
	}
}
