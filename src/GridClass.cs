/*
 * Holds the shared configuration and runtime state of a cube grid puzzle as one Unity component,
 * mostly as static fields that every GridClass instance and any other script can read and write.
 * Integer codes stand for build types, features, shuffle modes, layer and direction kinds, motion
 * kinds and game start modes. InitFeatureMode turns the feature codes into a bool table that is
 * switched all on or all off, and ProductName joins two of the static strings. Other parts of the
 * partial class supply the behaviour that fills and uses the remaining state.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Security.Cryptography;

[System.Serializable]
public partial class GridClass:MonoBehaviour
{
	/// <summary>
	/// ProductName reads product and productSuffix. The Pro and Lite suffix fields are not read
	/// here, so productSuffix must be set to whichever one applies before ProductName is called.
	/// </summary>
	static		public	string				product;
	static		public	string				productSuffix;
	static		public	string				productSuffixPro;
	static		public	string				productSuffixLite;
	static		public	string				version;
	static		public	string				license = "Proprietary Software";
	static		public	string				copyrightYear = "Copyright (c) 2012";
	static		public	string				copyrightHolder = "Example Developer";
	static		public	string				website = "www.puzzle-vendor.example";
	static		public	string				usage = "All rights reserved";
	static		public	bool				doLightCamera = true;
	static		public	float				cubeScaler=2f;
	static		public	bool				doMovePositive=true;
	static		public	float				mouseClickTime = 0.5f;

	public				bool				doVerifyLicense;

	/// <summary>
	/// These registration fields are static, so one value is shared by every GridClass in the scene
	/// and lasts across scene loads until the app reloads its domain.
	/// </summary>
	static		public	bool				isRegistered;
	static		public	bool				fullVersion;
	static		public	string				versionType;
	static		public	string				versionRights;
	static		public	string				buildDate;
	static		public	string				buildTime;
	static		public	string				userEmail;
	static		public	string				userReceipt;
	static		public	string				userKey;
	static		public	string				fullVersionKey="YOUR_FULL_VERSION_KEY";
	static		public	string				regFileName="license";
	static		public	string				rs3dFileExt=".RS3D";
	static		public	string				settingsFileName = "RS3DSettings";

	// DEFINE BUILD TYPES
	public				int					BUILDTYPE;
	/// <summary>
	/// Only BUILDWEBPLAYER is given a value here. Every other BUILD code is a public instance int
	/// with no initializer, so it reads as 0, the same as BUILDWEBPLAYER, until it is set in the
	/// Inspector, where Unity serializes public MonoBehaviour fields, or in code.
	/// </summary>
	public				int					buildTypeCount;
	public				int										BUILDWEBPLAYER=0;
	public				int										BUILDFLASH;
	public				int										BUILDMACSHAREWARE;
	public				int										BUILDWINSHAREWARE;
	public				int										BUILDMACAPPSTOREPRO;
	public				int										BUILDMACAPPSTORELITE;
	public				int										BUILDIOSAPPSTOREPRO;
	public				int										BUILDIOSAPPSTORELITE;
	public				int										BUILDANDROIDPRO;
	public				int										BUILDANDROIDLITE;
	public				int					FEATUREBUILDPRO;
	public				int					FEATUREBUILDLITE;
	public				int					FEATUREBUILDDESKTOP;
	public				int					FEATUREBUILDMOBILE;
	public				int					FEATUREBUILDWEB;

	// 1 means all features on and -1 means all features off for FEATUREMODE
	public				int					FEATUREMODE;
	// DEFINE THE FEATURES THEMSELVES
	public				int					FEATUREMODEALL=1;
	/// <summary>
	/// InitFeatureMode checks only the sign of its argument. Any positive mode acts like
	/// FEATUREMODEALL and any negative one acts like FEATUREMODENONE, so values such as 5 or -3
	/// behave the same as these two.
	/// </summary>
	public				int					FEATUREMODENONE=-1;
	public				int					FEATURETYPE;
	public				int					featureCount;
	/// <summary>
	/// Indexed directly by the FEATURE codes. Its length is featureCount + 1, so valid codes run
	/// from 0 to featureCount, and InitFeatureMode sets only 1 through featureCount.
	/// </summary>
	public				bool[]				features;
	
	/// <summary>
	/// FEATUREPLAY is 0, and every other FEATURE code below also reads 0 until assigned.
	/// InitFeatureMode never writes index 0, so a lookup with any code still at 0 returns false
	/// even after an all-on initialization.
	/// </summary>
	public				int										FEATUREPLAY=0;
	public				int										FEATURESETTINGS;
	public				int										FEATURETIMER;
	public				int										FEATUREAUTONOTES;
	public				int										FEATUREERRORS;
	public				int										FEATURETILT;
	public				int										FEATUREHELP;
	public				int										FEATUREREGISTER;
	public				int										FEATUREVERIFYLICENSE;
	public				int										FEATUREBUYNOW;
	public				int										FEATUREMORE;
	public				int										FEATURERATE;
	public				int										FEATUREABOUT;
	public				int										FEATUREQUIT;
	public				int										FEATUREPAUSE;
	public				int										FEATUREFULLSCREEN;
	
	// contextual button states
	public				int										FEATUREFPS;
	public				int										FEATURENOTES;
	
	// puzzles counts
	public				int										FEATUREPUZZLESRANDOMEASY;
	public				int										FEATUREPUZZLESRANDOMMEDIUM;
	public				int										FEATUREPUZZLESRANDOMEXPERT;
	public				int										FEATUREPUZZLESRANDOMALL;
	public				int										FEATUREPUZZLESSTATICEASY;
	public				int										FEATUREPUZZLESSTATICMEDIUM;
	public				int										FEATUREPUZZLESSTATICEXPERT;
	public				int										FEATUREPUZZLESSTATICALL;
	public				int										FEATUREPUZZLESDAILYEASY;
	public				int										FEATUREPUZZLESDAILYMEDIUM;
	public				int										FEATUREPUZZLESDAILYEXPERT;
	public				int										FEATUREPUZZLESDAILYALL;
	
	public				bool					featureFPS;

	// SHUFFLE MODE OPTIONS AND CUSTOMIZATION
	public				int					SHUFFLETYPE;
	/// <summary>
	/// The shuffle codes run from 1 to 5. SHUFFLETYPE has no initializer, so it starts at 0 and
	/// matches none of them until a mode is chosen.
	/// </summary>
	public				int					SHUFFLERANDOM = 1;
	public				int					SHUFFLESTATIC = 2;
	public				int					SHUFFLESAVED = 3;
	public				int					SHUFFLEDATE = 4;
	public				int					SHUFFLERESUME = 5;
	public				int					shuffleTimes = 50;
	public				ShuffleStep[]			shuffle;

	public	bool	debugShuffleGrid = true;

	// CUBE MANIPULATION
	public	GameObject grid;
	static	public	int					n;
	static	public	float				nSqrt;
	public	GameObject	cube;
	public	GameObject gridLight;
	public	GameObject gui;
	public	GUIClass guiClass;
	
	static	public	bool				doGame=false;
	static	public	bool				doRestrictRotationAxis;
	static	public	bool				doLightCenter;
	static	public	bool				doLightSides;
	static	public	bool				doLightCorners = false;
	static	public	GameObject			CameraLight;
	static	public	GameObject			selectedCube;

	static	public	float				mouseClickedTime;
	static	public	float				mouseDownTime;
	static	public	float				mouseUpTime;
	static	public	bool				mouseClicked;
	static	public	bool				mouseDragged;
	static	public	GameObject			touchedCube;
	static	public	GameObject			selectionProcessingCube;

	static	public	bool				gridGenerated = false;
	static	public	bool				gridIsLit;
	static	public	bool				isShuffling=false;
	static	public	bool				isClueSetting=false;
	static	public	bool				isResetting=false;
	
	static	public	int					center;
	static	public	CubeClass			centerCubeClass;
	static	public	GameObject			centerCube;
	static	public	Vector3				visibleCenterPosition;
	static	public	GameObject			visibleCenterMarker;

	static	public	bool				doToggleAllLayers;
	static	public	bool				isLayerVisibilityEvent;

	static	public	bool				doLeveller=false;
	static	public	bool				isLevelled=false;

	static	public	GameObject			numSym1;
	static	public	GameObject			numSym2;
	static	public	GameObject			numSym3;
	static	public	GameObject			numSym4;
	static	public	GameObject			numSym5;
	static	public	GameObject			numSym6;
	static	public	GameObject			numSym7;
	static	public	GameObject			numSym8;
	static	public	GameObject			numSym9;

	// MOVEMENT
	static	public	UnityScript.Lang.Array	Face = new UnityScript.Lang.Array ();
	static	public	UnityScript.Lang.Array	Level = new UnityScript.Lang.Array ();
	static	public	UnityScript.Lang.Array	Slice = new UnityScript.Lang.Array ();
	
	static	public	UnityScript.Lang.Array	FacePrevious = new UnityScript.Lang.Array ();
	static	public	UnityScript.Lang.Array	LevelPrevious = new UnityScript.Lang.Array ();
	static	public	UnityScript.Lang.Array	SlicePrevious = new UnityScript.Lang.Array ();

	// special selection layer for cubes and other objects
	static  public  int					UNITY_LAYER_DEFAULT=0;
	static	public	int					UNITY_LAYER_IGNORE_RAYCAST=2; 	// Ignore
	static	public	int					UNITY_LAYER_INVISIBLE=8;
	static	public	int					UNITY_LAYER_BACKGROUND_IMAGE=9;
	static	public	int					numSelected = 0;
	static	public	bool				initialized;
	/// <summary>
	/// A three-dimensional array with no initializer, so it is null until the grid is built. Any
	/// access before that throws.
	/// </summary>
	static	public	CubeClass[,,]		GridArray;
	/// <summary>
	/// The history list exists from the start, but historyLength starts at -1 rather than 0. Code
	/// that reads it must handle that negative starting value separately from the list's Count.
	/// </summary>
	static	public	List <int>			history=new List <int> ();
	static	public	int					historyLength=-1;
	static	public	int					seed;
	static	public	int					historyMax;
	static	public	int					historyMaxI;

	static	public	int					numberTotal = 0;
	static	public	int					numberCorrectCount = 0;
	static	public	bool				gameWon;
	static	public	bool				gamePaused;
	static	public	bool				doAutoNotes;
	static	public	bool				usedAutoNotes;
	static	public	bool				doErrorDetection;
	static	public	bool				usedErrorDetection;
	public				Color				numberColor;
	public				Color				errorColor;
	/// <summary>
	/// Sign values, +1 and -1, kept as mutable statics instead of constants, so any script can
	/// overwrite them.
	/// </summary>
	static	public	int					POSITIVE=1;
	static	public	int					NEGATIVE=-1;
	static	public	int[]				minFF;
	static	public	int[]				maxFF;
	static	public	int[]				minFL;
	static	public	int[]				maxFL;
	static	public	int[]				minFS;
	static	public	int[]				maxFS;
	
	/// <summary>
	/// NONE is 0. LAYERTYPE, LINETYPE, DIRECTIONTYPE and DIRECTIONORIENTATION have no initializer,
	/// so they all start equal to NONE. The codes FACE to SLICE and ROW to FILE each run from 1 to
	/// 3, and UP to OUT run from 1 to 6, so NONE never collides with a real choice.
	/// </summary>
	static	public	int					NONE=0;
	static	public	int					LAYERTYPE;
	static	public	int					LINETYPE;
	static	public	int					DIRECTIONTYPE;
	static	public	int					DIRECTIONORIENTATION;
	static	public	int					FACE=1;
	static	public	int					LEVEL=2;
	static	public	int					SLICE=3;
	
	static	public	int					ROW=1;
	static	public	int					COLUMN=2;
	static	public	int					FILE=3;
	
	static	public	int					UP=1;
	static	public	int					DOWN=2;
	static	public	int					LEFT=3;
	static	public	int					RIGHT=4;
	static	public	int					IN=5;
	static	public	int					OUT=6;
	
	static	public	int					NUMBER=1;
	static	public	int					NUMBER_KEY=2;
	
	/// <summary>
	/// None of these motion codes has an initializer, so all of them, and MOTIONNAMES (null), stay
	/// 0 until assigned elsewhere. Comparisons between two of them succeed until they are given
	/// distinct values.
	/// </summary>
	static	public	int					motionTypeCount;
	static	public	int					MOTIONTYPE;
	static	public	int					MOTIONORIENTATION;
	static	public	int					MOTIONTAP;
	static	public	int					MOTIONPAN;
	static	public	int					MOTIONZOOM;
	static	public	int					MOTIONROTATE;
	static	public	int					MOTIONTURN;
	static	public	string[]			MOTIONNAMES;
	static	public	int					NUMBER_TYPE;
	
	static	public	bool				juggleFacetGroupPatterns;
	static	public	bool				shareFacePattern1_4;
	static	public	bool				shareFacePattern1_7;
	static	public	bool				shareFacePattern4_7;
	static	public	bool				shareFace1FacetRowPattern1_2;
	static	public	bool				shareFace1FacetRowPattern1_3;
	static	public	bool				shareFace1FacetRowPattern2_3;
	static	public	bool				shareFace4FacetRowPattern1_2;
	static	public	bool				shareFace4FacetRowPattern1_3;
	static	public	bool				shareFace4FacetRowPattern2_3;
	static	public	bool				shareFace7FacetRowPattern1_2;
	static	public	bool				shareFace7FacetRowPattern1_3;
	static	public	bool				shareFace7FacetRowPattern2_3;
	
	static	public	int					face1Row1Vertical;
	static	public	int					face1Row2Vertical;
	static	public	int					face1Row3Vertical;
	static	public	int					face4Row1Vertical;
	static	public	int					face4Row2Vertical;
	static	public	int					face4Row3Vertical;
	static	public	int					face7Row1Vertical;
	static	public	int					face7Row2Vertical;
	static	public	int					face7Row3Vertical;
	
	static	public	int					face1Row1Horizontal1;
	static	public	int					face1Row1Horizontal2;
	static	public	int					face1Row1Horizontal3;
	static	public	int					face1Row2Horizontal1;
	static	public	int					face1Row2Horizontal2;
	static	public	int					face1Row2Horizontal3;
	static	public	int					face1Row3Horizontal1;
	static	public	int					face1Row3Horizontal2;
	static	public	int					face1Row3Horizontal3;
	
	static	public	int					face4Row1Horizontal1;
	static	public	int					face4Row1Horizontal2;
	static	public	int					face4Row1Horizontal3;
	static	public	int					face4Row2Horizontal1;
	static	public	int					face4Row2Horizontal2;
	static	public	int					face4Row2Horizontal3;
	static	public	int					face4Row3Horizontal1;
	static	public	int					face4Row3Horizontal2;
	static	public	int					face4Row3Horizontal3;
	
	static	public	int					face7Row1Horizontal1;
	static	public	int					face7Row1Horizontal2;
	static	public	int					face7Row1Horizontal3;
	static	public	int					face7Row2Horizontal1;
	static	public	int					face7Row2Horizontal2;
	static	public	int					face7Row2Horizontal3;
	static	public	int					face7Row3Horizontal1;
	static	public	int					face7Row3Horizontal2;
	static	public	int					face7Row3Horizontal3;
	
	static	public	int[]				facetSlope;
	static	public	int					facetSlopeRow1;
	static	public	int					facetSlopeRow2;
	static	public	int					facetSlopeRow3;
	static	public	bool					facetSlopesSharedRow1_2;
	static	public	bool					facetSlopesSharedRow1_3;
	static	public	bool					facetSlopesSharedRow2_3;
	static	public	int					facetSlopesSharedCount;
	
	static	public	int[]				slopeUpFacetGroup1;
	static	public	int[]				slopeUpFacetGroup2;
	static	public	int[]				slopeUpFacetGroup3;
	static	public	int[]				slopeDownFacetGroup1;
	static	public	int[]				slopeDownFacetGroup2;
	static	public	int[]				slopeDownFacetGroup3;

	static public string hashSeed;
		
	/// <summary>
	/// Every solution and puzzle array is null until it is assigned.
	/// </summary>
	static	public	string[]			solution;
	static	public	string[]			solution1;
	static	public	string[]			puzzle1;
	static	public	string[]			solution2;
	static	public	string[]			puzzle2;
	static	public	string[]			solution3;
	static	public	string[]			puzzle3;
	static	public	string[]			solution4;
	static	public	string[]			puzzle4;
	
	public SavedGame savedGame;
	
	/// <summary>
	/// The game start codes run from 1 to 4. GAMELAUNCH starts at 0 and so matches none of them
	/// until it is set.
	/// </summary>
	static	public	int					GAMELAUNCH;
	static	public	int					GAMESTART=1;
	static	public	int					GAMERESTART=2;
	static	public	int					GAMEANOTHER=3;
	static	public	int					GAMERESUME=4;

	/// <summary>
	/// These per-instance touch settings are public and serialized, so values set in the Inspector
	/// replace the defaults written here. The previous touch arrays are null until allocated.
	/// </summary>
	public	float				touchMotionScale = 1.0f;
	public	int					previousTouchCount = 0;
	public	Vector2[]			previousTouchPositions;
	public	float				previousTouch2FingerAngle = 0.0f;
	public	float				previousTouch2FingerSqrMag = 0.0f;
	public	float[]				touchAngles;
	public	float[]				touchSqrMags;
	public	float				touchPanAngleTolerance = 15f;
	public	float				touchTurnAngleThreshold = 15f;
	public	float				touchZoomSqrMagThreshold = 1000f;
	public	float				touchPanSqrMagTolerance = 1000;
	public	float				touchMinMoveTolerance = 0f;
	public	int					touchCount;

	public	bool				debugDoTouch=false;

	public int minF;
	public int maxF;
	public int minL;
	public int maxL;
	public int minS;
	public int maxS;
	
	/// <summary>
	/// The byte limit is static, but the check interval is a per-instance serialized field, so two
	/// GridClass components can hold different intervals while sharing one limit and one last-check
	/// time.
	/// </summary>
	static public int memCheckLimitBytes = 1000000;
	public	float				memCheckTimeInterval = 5f;
	static	public	float				memCheckLastTime;
	
	public bool enableRotate = true;
	public bool enablePan = true;
	public bool enableTouch;

	public	bool				debugRayCastHit=false;

	/// <summary>
	/// C# string concatenation treats a null operand as empty. If productSuffix is null the result
	/// is product alone, and if both are null the result is an empty string, not null.
	/// </summary>
	static	public	string		ProductName()	{return product + productSuffix;}

	/// <summary>
	/// Builds a fresh features table and fills it all on or all off by the sign of mode. For
	/// example, with featureCount 16 and mode 1 the array gets 17 slots: slots 1 to 16 become true
	/// and slot 0 stays false. Mode -1 leaves all 17 false, and so does mode 0, which also logs a
	/// warning.
	/// </summary>
	public	virtual void InitFeatureMode (int mode)
	{
		int i = 0;
		bool enableFeature = false;

		// The table is allocated before the mode is checked, so every call discards the previous
		// table and any per-feature changes made to it. If featureCount is below -1, the array
		// length is negative and the allocation throws OverflowException.
		features = new bool[featureCount + 1];

		if (mode > 0)
			enableFeature = true;
		else if (mode < 0)
			enableFeature = false;
		else
		{
			// The new array is already in place with every slot at the bool default of false, so
			// this early return leaves all features off rather than keeping the old table.
			Debug.LogWarning("Grid.InitFeatureMode: Feature mode not set to ALL or NONE");
			return;
		}
		
		// Prob not necessary to skip 0 but just in case since for went from 1 to featureCount
		for (i=1;i <= featureCount;++i)
			features[i] = enableFeature;
	}

} // end class
