using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityScript.Lang;

/********   GUIClass:js   ********************************/
/********   Manage the look and feel of the 3D cube grid *******/
/**/
/**/	[Serializable]
/**/	public class GUIClass : MonoBehaviour {
/**/	
/**/		public GameObject grid;
/**/		public GridClass gridClass;
/**/		public GameObject helper;
/**/		public ClipboardClass clipboardHelper;
/**/		public Popup popup;
/**/		[NonSerialized]		public static bool initialized;		/******** (bool) Set initialization state to true ********/
/**/	
/**/		[NonSerialized]		public static int n;				/******** (int) 			Number of distinct symbol values in the game ********/
/**/		[NonSerialized]		public static float nSqrt;			/******** (float) 		sqrt(n) helps define many constraints ********/
/**/		[NonSerialized]		public static bool[] tsOn;			/******** (bool[]) 		Slice toggle trace monitor ********/
/**/		[NonSerialized]		public static bool[] tlOn;			/******** (bool[]) 		Level toggle trace monitor ********/
/**/		[NonSerialized]		public static bool[] tfOn;			/******** (bool[]) 		Face toggle trace monitor ********/
/**/	
/**/		public int buttonH = 40;							/******** (int) 			Standard button height ********/
/**/		public int buttonW = 130;							/******** (int) 			Standard button width ********/
/**/		public int buttonB = 5;								/******** (int) 			Standard button border ********/
/**/		public int buttonT = 20;							/******** (int) 			Standard button top margin ********/
/**/		public int windowHeaderH = 15; 						/******** (int)			 Standard window header height ********/
/**/	
/**/		public GUIStyle layerButtonStyle;					/******** (GUIStyle) 	Overlay grid display layer buttons with custom style ********/
/**/	
/**/		[NonSerialized]		public static int guiRectCount = 0;			/******* (int)  Set to the maximum index of guiRects array *******/
/**/		[NonSerialized]		public static int GUIRECTTYPE = 0;			/******* (int)  Unused GUI rect: Add another GUI rect if you need one *******/
/**/		[NonSerialized]		public static int GUIRECTMAINMENUBUTTON = 0;	/******* (int)  Play button on upper left screen *******/
/**/		[NonSerialized]		public static int GUIRECTMAINMENUWINDOW = 0;	/******* (int)  Main left column popup seen after pressing the play button *******/
/**/		[NonSerialized]		public static int GUIRECTPLAYWINDOW = 0;		/******* (int)  Popup for sub-menu after clicking Play Game *******/
/**/		[NonSerialized]		public static int GUIRECTSAVEWINDOW = 0;		/******* (int)  Popup for sub-menu after clicking Save Game *******/
/**/		[NonSerialized]		public static int GUIRECTLOADWINDOW = 0;		/******* (int)  Popup for sub-menu after clicking Load Game *******/
/**/		[NonSerialized]		public static int GUIRECTSETTINGSWINDOW = 0;	/******* (int)  Popup for sub-menu after clicking Settings *******/
/**/		[NonSerialized]		public static int GUIRECTHELPWINDOW = 0;	/******* (int)  	Popup for sub-menu after clicking Help *******/
/**/		[NonSerialized]		public static int GUIRECTTUTORIALWINDOW = 0;	/******* (int)  Popup for sub-menu after clicking Tutorial *******/
/**/		[NonSerialized]		public static int GUIRECTREGWINDOW = 0;		/******* (int)  Popup for sub-menu after clicking Register *******/
/**/		[NonSerialized]		public static int GUIRECTMOREWINDOW = 0;		/******* (int)  Popup for sub-menu after clicking More Games *******/
/**/		[NonSerialized]		public static int GUIRECTRATEWINDOW = 0;		/******* (int)  Popup for sub-menu after clicking Rate *******/
/**/		[NonSerialized]		public static int GUIRECTABOUTWINDOW = 0;		/******* (int)  Popup for sub-menu after clicking About *******/
/**/		[NonSerialized]		public static int GUIRECTMARKETINGWINDOW = 0;		/******* (int)  Popup for sub-menu after clicking Marketing *******/
/**/		[NonSerialized]		public static int GUIRECTPAUSEWINDOW = 0;	/******* (int)  Rect when Game Paused *******/
/**/		[NonSerialized]		public static int GUIRECTWINWINDOW = 0;		/******* (int)  Rect when You Win! *******/
/**/		[NonSerialized]		public static int GUIRECTSHORTCUTSWINDOW = 0;	/******* (int)  Rect when shortcuts in right side column *******/
/**/		[NonSerialized]		public static int GUIRECTTIMERLABEL = 0;		/******* (int)  Rect when Timer label in right side column *******/
/**/		[NonSerialized]		public static int GUIRECTLAYERSINPUT = 0;	/******* (int)  Rect when Slice/Level/Face on lower left column *******/
/**/		[NonSerialized]		public static int GUIRECTNUMBERSINPUT = 0;	/******* (int)  Rect when Number input on lower row *******/
/**/		[NonSerialized]		public static int GUIRECTNOTESINPUT = 0;		/******* (int)  Rect when Note Hide toggle and input on center right *******/
/**/		[NonSerialized]		public static Rect[] guiRects;	/******* (Rect[])    Array of GUI rect indexes ******/
/**/		[NonSerialized]		public static bool[] guiRectsVisible;	/******* (bool[]) 	 True if gui rect index is in view ******/
/**/		[NonSerialized]		public static bool debugContains = false;	/******** (bool) 	True to debug engine raycaster into selection cubes ********/
/**/	
/**/		public string marketingLinkShareware;	/******** (string) General webpage for Shareware products ********/
/**/		public string marketingLinkMacPro;	/******** (string) App store link for Mac Pro product ********/
/**/		public string marketingLinkIOSPro;	/******** (string) App store link for iPhone Pro product ********/
/**/		[NonSerialized]		public static string rateLink;	/******** (string) Set link to download store links for new version ********/
/**/		public string rateLinkShareware;	/******** (string) General downloads for Shareware products ********/
/**/		public string rateLinkWeb;	/******** (string) General downloads for Web Player ********/
/**/		public string rateLinkMacPro;	/******** (string) App store link for Mac Pro product ********/
/**/		public string rateLinkIOSPro;	/******** (string) App store link for iPhone Pro product ********/
/**/		public string rateLinkMacLite;	/******** (string) App store link for Mac Lite product ********/
/**/		public string rateLinkIOSLite;	/******** (string) App store link for iPhone Lite product ********/
/**/		[NonSerialized]		public static string moreLink;	/******** (string) Set link to more games on bigfishgames ********/
/**/		[NonSerialized]		public static string moreLinkWin;	/******** (string) Favorite PC games ********/
/**/		[NonSerialized]		public static string moreLinkWeb;	/******** (string) Favorite online web player games ********/
/**/		public string moreLinkMac;	/******** (string) Favorite Mac games ********/
/**/		public string moreLinkIOS;	/******** (string) Favorite iPhone games ********/
/**/		[NonSerialized]		public static string winLink;	/******** (string) Set link to Facebook or Twitter ********/
/**/		public string winLinkFacebook;	/******** (string) Set link to Facebook? ********/
/**/		public string winLinkTwitter;	/******** (string) Set link to Twitter? ********/
/**/		
/**/		public Texture2D iconAbout;		/******** (Texture2D) 	Home icon on About panel ********/
/**/		public Texture2D logoAbout;		/******** (Texture2D) 	Game title on About panel ********/
/**/		public Texture2D logoProAbout;		/******** (Texture2D) 	Pro Game title on About panel ********/
/**/		public Texture2D logoLiteAbout;		/******** (Texture2D) 	Lite Game title on About panel ********/
/**/	
/**/		public GUIStyle youWinStyle;		/******** (GUIStyle) 	You Win text style filling Screens ********/
/**/		public Rect youWinLabelRect;		/******** (Rect) 		Moving style of You Win message ********/
/**/		public bool youWinPositiveX;		/******** (bool) You Win flag to change sign of x-coordinate ********/
/**/		public bool youWinPositiveY;		/******** (bool) You Win flag to change sign of y-coordinate ********/
/**/		public int youWinCount;		/******** (int) 		You Win counter to reduce movement ********/
/**/	
/**/		public GUIStyle gamePausedStyle;		/******** (GUIStyle) 	Paused text style filling Screens ********/
/**/		public Rect gamePausedLabelRect;		/******** (Rect) 		Moving style of game pause message ********/
/**/		public bool gamePausedPositiveX;		/******** (bool) Game paused flag to change sign of x-coordinate ********/
/**/		public bool gamePausedPositiveY;		/******** (bool) Game paused flag to change sign of y-coordinate ********/
/**/		public int gamePausedCount;	/******** (int) 		Game paused counter to reduce movement ********/
/**/	
/**/		[NonSerialized]		public static bool doGame;	/******** (bool)		 	True once a game is in play ********/
/**/		[NonSerialized]		public static bool doShowMenu;			/******** (bool) True on start, and toggled during game ********/
/**/		[NonSerialized]		public static bool doGameWon;		/******** (bool) 		True when game over ********/
/**/		[NonSerialized]		public static bool doInputShortcuts;		/******** (bool) 		Calc input if Shortcuts popup is on Screen ********/
/**/		[NonSerialized]		public static bool doInputLayers;		/******** (bool) 		Calc input if Slice/Level/Face popup is on Screen ********/
/**/		[NonSerialized]		public static bool doInputNumbers;		/******** (bool) 		Calc input if Number selection popup is on Screen ********/
/**/		[NonSerialized]		public static bool doInputNotes;		/******** (bool) 		Calc input if Notes selection popup is on Screen ********/
/**/		[NonSerialized]		public static bool doShowNotes = true;		/******** (bool) 		True if cube notes are shown ********/
/**/		public string gameAbout = string.Empty;		/******** (string) Set by RefreshAboutGame() ********/
/**/	
/**/		public int mainMenuWindowRectX;								/******** (int) 		X background dimension of initial Menu popup ********/
/**/		public int mainMenuWindowRectY = 43;								/******** (int) 		Y background dimension of initial Menu popup ********/
/**/		public Rect mainMenuWindowRect;										/******** (Rect) 		Match down to groups ********/
/**/		[NonSerialized]		public static int mainMenuWindowRectW = 140;	/******** (int) 		W background dimension of initial Menu popup ********/
/**/		[NonSerialized]		public static int mainMenuWindowRectH = 385;	/******** (int) 		H background dimension of initial Menu popup ********/
/**/		[NonSerialized]		public static int mainMenuWindowID;				/******** (int) 		Unique window ids for initial Menu popup, and all associated sub-menus ********/
/**/		public int inputMainMenuRectX;									/******** (int) 		X for main Menu button ********/
/**/		public int inputMainMenuRectY;									/******** (int) 		Y for main Menu button ********/
/**/		public int inputMainMenuRectW = 140;								/******** (int) 		W for main Menu button ********/
/**/		public int inputMainMenuRectH = 40;										/******** (int) 		H for main Menu button ********/
/**/		public Rect inputMainMenuButtonRect;								/******** (Rect) 		GUI.Button dimensions ********/
/**/	
/**/		[NonSerialized]		public static int gameTypeCount = 0;		/******** (int)		 	Typical game puzzle styles: Easy, Medium, Hard, Expert, etc ********/
/**/		[NonSerialized]		public static int GAMETYPE;											/******** (int) 		UserInput for next game type: Easy, Medium, Hard, Expert, etc ********/
/**/		[NonSerialized]		public static int EASY;			/******** (int) 		EASY game Menu button ********/
/**/		[NonSerialized]		public static int MEDIUM;		/******** (int) 		MEDIUM game Menu button ********/
/**/		[NonSerialized]		public static int HARD;			/******** (int) 		HARD game Menu button ********/
/**/		[NonSerialized]		public static int EXPERT;		/******** (int) 		EXPERT game Menu button ********/
/**/		[NonSerialized]		public static string[] GAMENAME;	/******** (string[]) 	Corresponding strings for gameTypeCount ********/
/**/		[NonSerialized]		public static bool doShowPlayGame;	/******** (bool) 	True = Play Game sub-menu popup ********/
/**/		[NonSerialized]		public static bool doShowSaveGame;	/******** (bool) 	True = Save Game sub-menu popup ********/
/**/		[NonSerialized]		public static bool doShowLoadGame;	/******** (bool) 	True = Load Game sub-menu popup ********/
/**/		[NonSerialized]		public static bool doShowSettings;	/******** (bool) 	True = Settings sub-menu popup ********/
/**/		[NonSerialized]		public static bool doShowInstructions;	/******** (bool) 	True = Help sub-menu popup ********/
/**/		[NonSerialized]		public static bool doShowRegistration;	/******** (bool) 	True = Registration sub-menu popup ********/
/**/		[NonSerialized]		public static bool doShowPurchase;	/******** (bool) 	True = Purchase sub-menu popup ********/
/**/		[NonSerialized]		public static bool doShowMore;	/******** (bool) 	True = More Games sub-menu popup ********/
/**/		[NonSerialized]		public static bool doShowRate;	/******** (bool) 	True = Rate sub-menu popup ********/
/**/		[NonSerialized]		public static bool doShowHelp;	/******** (bool) 	True = Help sub-menu popup ********/
/**/		[NonSerialized]		public static bool doShowTutorial;	/******** (bool) 	True = Tutorial sub-menu popup ********/
/**/		[NonSerialized]		public static bool tutored;	/******** (bool) 	True = Warn user on first play tutorial is available ********/
/**/		[NonSerialized]		public static bool doShowPause;	/******** (bool) 	True = Pause sub-menu popup ********/
/**/		[NonSerialized]		public static bool doShowAboutGame;	/******** (bool) 	True = About Game sub-menu popup ********/
/**/		[NonSerialized]		public static bool doShowUpSell;	/******** (bool) 	True = Up-Sell sub-menu popup ********/
/**/		[NonSerialized]		public static bool doShowMarketing;	/******** (bool) 	True = Marketing sub-menu popup ********/
/**/		[NonSerialized]		public static bool gameButtonsEnabled;	/******** (bool) 	Disable Level buttons during game for memory prevention ********/
/**/		[NonSerialized]		public static string registerButtonText = "Register";	/******** (string) 	Register button text ********/
/**/		[NonSerialized]		public static string buyNowButtonText = "Buy Now";	/******** (string) 	Buy Now button text ********/
/**/		public int gameMenuPlayGameRectX = 5;	/******** (int) 		X coordinate for play game button ********/
/**/		public int gameMenuPlayGameRectY = 20;	/******** (int) 		Y coordinate for play game button ********/
/**/		public int gameMenuPlayGameRectW = 130;	/******** (int) 		Width for play game button ********/
/**/		public int gameMenuPlayGameRectH = 40;	/******** (int) 		Height for play game button ********/
/**/		[NonSerialized]		public static int gameMenuLastRectY;	/******** (int) 		Last rect y coordinate for Menu button items ********/
/**/		public int gameMenuSettingsRectX = 5;	/******** (int) 		X coordinate for settings button ********/
/**/		public int gameMenuSettingsRectY;	/******** (int) 		Y coordinate for settings button ********/
/**/		public int gameMenuSettingsRectW = 130;	/******** (int) 		Width for settings button ********/
/**/		public int gameMenuSettingsRectH = 40;	/******** (int) 		Height for settings button ********/
/**/		public int gameMenuHelpRectX = 5;	/******** (int) 		X coordinate for help button ********/
/**/		public int gameMenuHelpRectY;	/******** (int) 		Y coordinate for help button ********/
/**/		public int gameMenuHelpRectW = 130;	/******** (int) 		Width for help button ********/
/**/		public int gameMenuHelpRectH = 40;	/******** (int) 		Height for help button ********/
/**/		public int gameMenuBuyNowRectX = 5;	/******** (int) 		X coordinate for Buy Now button (purchase status) ********/
/**/		public int gameMenuBuyNowRectY;	/******** (int) 		Y coordinate for Buy Now button (purchase status) ********/
/**/		public int gameMenuBuyNowRectW = 130;	/******** (int) 		Width for Buy Now button (purchase status) ********/
/**/		public int gameMenuBuyNowRectH = 40;	/******** (int) 		Height for Buy Now button (purchase status) ********/
/**/		public int gameMenuRegisterRectX = 5;	/******** (int) 		X coordinate for registration button ********/
/**/		public int gameMenuRegisterRectY;	/******** (int) 		Y coordinate for registration button ********/
/**/		public int gameMenuRegisterRectW = 130;	/******** (int) 		Width for registration button ********/
/**/		public int gameMenuRegisterRectH = 40;	/******** (int) 		Height for registration button ********/
/**/		public int gameMenuMoreRectX = 5;	/******** (int) 		X coordinate for more button ********/
/**/		public int gameMenuMoreRectY;	/******** (int) 		Y coordinate for more button ********/
/**/		public int gameMenuMoreRectW = 130;	/******** (int) 		Width for more button ********/
/**/		public int gameMenuMoreRectH = 40;	/******** (int) 		Height for more button ********/
/**/		public int gameMenuRateRectX = 5;	/******** (int) 		X coordinate for rate button ********/
/**/		public int gameMenuRateRectY;	/******** (int) 		Y coordinate for rate button ********/
/**/		public int gameMenuRateRectW = 130;	/******** (int) 		Width for rate button ********/
/**/		public int gameMenuRateRectH = 40;	/******** (int) 		Height for rate button ********/
/**/		public int gameMenuAboutRectX = 5;	/******** (int) 		X coordinate for about button ********/
/**/		public int gameMenuAboutRectY;	/******** (int) 		Y coordinate for about button ********/
/**/		public int gameMenuAboutRectW = 130;	/******** (int) 		Width for about button ********/
/**/		public int gameMenuAboutRectH = 40;	/******** (int) 		Height for about button ********/
/**/		public int gameMenuQuitRectX = 5;	/******** (int) 		X coordinate for quit button ********/
/**/		public int gameMenuQuitRectY;	/******** (int) 		Y coordinate for quit button ********/
/**/		public int gameMenuQuitRectW = 130;	/******** (int) 		Width for quit button ********/
/**/		public int gameMenuQuitRectH = 40;	/******** (int) 		Height for quit button ********/
/**/	
/**/		[NonSerialized]		public static int windowIDNext = 0;			/******** (int) 		Unique ids for windows within MenuClass ********/
/**/	
/**/		public GUIStyle textStyle;		/******** (GUIStyle) 	Shared text object style ********/
/**/		public bool doWebHelp = true;		/******** (bool) 		LaunchHelp only if true ********/
/**/		
/**/	
/**/		public Texture2D dismissButton;	/******** (Texture2D) 	X button to dismiss More Games popup ********/
/**/		public Texture2D moreButton;	/******** (Texture2D) 	More Games button to open my site in browser ********/
/**/		public Texture2D marketingButton;	/******** (Texture2D) 	Marketing button to open my site in browser ********/
/**/	
/**/		public int moreWindowTitleHeight = 15;		/******** (int) 	More Games popup window title height ********/
/**/		[NonSerialized]		public static int moreImageWidth = 900;		/******** (int) 	More Games image width ********/
/**/		[NonSerialized]		public static int moreImageHeight = 500;	/******** (int) 	More Games image height ********/
/**/		public int moreXo;	/******** (int) 			More Games popup window origin x coordinate ********/
/**/		public int moreYo = 0;		/******** (int) 			More Games popup window origin y coordinate ********/
/**/		public int moreXe;		/******** (int) 	More Games popup window width ********/
/**/		public int moreYe;	/******** (int) 	More Games popup window height ********/
/**/		public Rect moreWindowRect;		/******** (Rect) 		Style of More Games window on Screen panel ********/
/**/		[NonSerialized]		public static int moreWindowID;		/******** (int) 		Unique mainMenu ids for More Games Window ********/
/**/		public Texture2D moreImageDefault;		/******** (Texture2D) 	More Games image ********/
/**/		public Texture2D moreImage;		/******** (Texture2D) 			More Games image ********/
/**/		[NonSerialized]		public static bool moreImageLoaded;		/******** (bool) 	True if more Image is loaded from web ********/
/**/		public string moreImageURL = "http://www.puzzle-maker.example/uploads/more.png";		/******** (string) 	GetWebImage links: Image preloads when game starts ********/
/**/		[NonSerialized]		public static string moreText = "         Get more products: \n               Visit Now!";	/******** (string) 	GUI text to fill clipboard when user selects More Games ********/
/**/	
/**/		[NonSerialized]		public static bool doMaintainAspectRatio = true;	/******** (bool) 		True = Maintain aspect ratio for images ********/
/**/	
/**/	
/**/		public Texture2D tutorialButton;	/******** (Texture2D) 	Buy Pro button to open Tutorial in browser ********/
/**/		public Texture2D nextButton;	/******** (Texture2D) 	Next button to open next tutorial frame ********/
/**/		public Texture2D closeButton;	/******** (Texture2D) 	Close button to open Close tutorial popup ********/
/**/		public Texture2D previousButton;	/******** (Texture2D) 	Previous button to open Previous tutorial frame ********/
/**/		[NonSerialized]		public static Rect tutorialWindowRect;		/******** (Rect) 		Style of Tutorial window on Screen panel ********/
/**/		public int tutorialWindowTitleHeight = 15;		/******** (int) 	Tutorial popup window title height ********/
/**/		[NonSerialized]		public static int tutorialImageWidth = 768;		/******** (int) 	Tutorial image width ********/
/**/		[NonSerialized]		public static int tutorialImageHeight = 750;	/******** (int) 	Tutorial image height ********/
/**/		public int tutorialXo;	/******** (int) 			Tutorial popup window origin x coordinate ********/
/**/		public int tutorialYo = 0;		/******** (int) 			Tutorial popup window origin y coordinate ********/
/**/		public int tutorialXe;		/******** (int) 	Tutorial popup window width ********/
/**/		public int tutorialYe;	/******** (int) 	Tutorial popup window height ********/
/**/		[NonSerialized]		public static int tutorialWindowID;		/******** (int) 		Unique mainMenu id for Tutorial Window ********/
/**/		public Texture2D tutorialImage1Pro;		/******** (Texture2D) 			Tutorial image #1 ********/
/**/		public Texture2D tutorialImage1Lite;		/******** (Texture2D) 			Tutorial image #1 ********/
/**/		public Texture2D tutorialImage1MobilePro;		/******** (Texture2D) 			Tutorial image #1 ********/
/**/		public Texture2D tutorialImage1MobileLite;		/******** (Texture2D) 			Tutorial image #1 ********/
/**/		public Texture2D tutorialImage2Pro;		/******** (Texture2D) 			Tutorial image #2 ********/
/**/		public Texture2D tutorialImage2Lite;		/******** (Texture2D) 			Tutorial image #2 ********/
/**/		public Texture2D tutorialImage2MobilePro;		/******** (Texture2D) 			Tutorial image #2 ********/
/**/		public Texture2D tutorialImage2MobileLite;		/******** (Texture2D) 			Tutorial image #2 ********/
/**/		public Texture2D tutorialImage3Pro;		/******** (Texture2D) 			Tutorial image #3 ********/
/**/		public Texture2D tutorialImage3Lite;		/******** (Texture2D) 			Tutorial image #3 ********/
/**/		public Texture2D tutorialImage3MobilePro;		/******** (Texture2D) 			Tutorial image #3 ********/
/**/		public Texture2D tutorialImage3MobileLite;		/******** (Texture2D) 			Tutorial image #3 ********/
/**/		public Texture2D tutorialImage4Pro;		/******** (Texture2D) 			Tutorial image #4 ********/
/**/		public Texture2D tutorialImage4Lite;		/******** (Texture2D) 			Tutorial image #4 ********/
/**/		public Texture2D tutorialImage4MobilePro;		/******** (Texture2D) 			Tutorial image #4 ********/
/**/		public Texture2D tutorialImage4MobileLite;		/******** (Texture2D) 			Tutorial image #4 ********/
/**/		public Texture2D tutorialImage5Pro;		/******** (Texture2D) 			Tutorial image #5 ********/
/**/		public Texture2D tutorialImage5Lite;		/******** (Texture2D) 			Tutorial image #5 ********/
/**/		public Texture2D tutorialImage5MobilePro;		/******** (Texture2D) 			Tutorial image #5 ********/
/**/		public Texture2D tutorialImage5MobileLite;		/******** (Texture2D) 			Tutorial image #5 ********/
/**/		[NonSerialized]		public static Texture2D tutorialImage;		/******** (Texture2D) 			Tutorial image to display in Tutorial popup ********/
/**/		public int tutorialFrameCount = 5;	/******** (int) 			Number of tutorial frames displayed ********/
/**/		public int tutorialFrame = 1;	/******** (int) 			Current tutorial frame displayed ********/
/**/	
/**/	
/**/		public Texture2D rateButton;	/******** (Texture2D) 	Buy Pro button to open Rate in browser ********/
/**/		public int rateWindowTitleHeight = 15;		/******** (int) 	Rate popup window title height ********/
/**/		[NonSerialized]		public static int rateImageWidth = 768;		/******** (int) 	Rate image width ********/
/**/		[NonSerialized]		public static int rateImageHeight = 512;	/******** (int) 	Rate image height ********/
/**/		public int rateXo;	/******** (int) 			Rate popup window origin x coordinate ********/
/**/		public int rateYo = 0;		/******** (int) 			Rate popup window origin y coordinate ********/
/**/		public int rateXe;		/******** (int) 	Rate popup window width ********/
/**/		public int rateYe;	/******** (int) 	Rate popup window height ********/
/**/		public Rect rateWindowRect;		/******** (Rect) 		Style of Rate window on Screen panel ********/
/**/		[NonSerialized]		public static int rateWindowID;		/******** (int) 		Unique mainMenu id for Rate Window ********/
/**/		public string rateText;		/******** (string) 	GUI text to fill clipboard when user selects Rate ********/
/**/		public Texture2D rateImageDefault;		/******** (Texture2D) 			Rate default image ********/
/**/		public Texture2D rateImagePro;		/******** (Texture2D) 			Rate Pro image ********/
/**/		public Texture2D rateImageLite;		/******** (Texture2D) 			Rate Lite image ********/
/**/		public Texture2D rateImageIOSPro;		/******** (Texture2D) 			Rate iPhone Pro image ********/
/**/		public Texture2D rateImageIOSLite;		/******** (Texture2D) 			Rate iPhone Lite image ********/
/**/		[NonSerialized]		public static Texture2D rateImage;		/******** (Texture2D) 			Rate image to display in Rate popup ********/
/**/	
/**/	
/**/		public Texture2D pauseButton;	/******** (Texture2D) 	Dismiss button for Pause Window ********/
/**/		public int pauseWindowTitleHeight = 15;		/******** (int) 	Pause popup window title height ********/
/**/		[NonSerialized]		public static int pauseImageWidth = 768;		/******** (int) 	Pause image width ********/
/**/		[NonSerialized]		public static int pauseImageHeight = 512;	/******** (int) 	Pause image height ********/
/**/		public int pauseXo;	/******** (int) 			Pause popup window origin x coordinate ********/
/**/		public int pauseYo = 0;		/******** (int) 			Pause popup window origin y coordinate ********/
/**/		public int pauseXe;		/******** (int) 	Pause popup window width ********/
/**/		public int pauseYe;	/******** (int) 	Pause popup window height ********/
/**/		public Rect pauseWindowRect;		/******** (Rect) 		Style of Pause window on Screen panel ********/
/**/		[NonSerialized]		public static int pauseWindowID;		/******** (int) 		Unique mainMenu id for Pause Window ********/
/**/		public string pauseText;		/******** (string) 	GUI text to fill clipboard when user selects Pause ********/
/**/		public Texture2D pauseImageDefault;		/******** (Texture2D) 			Pause default image ********/
/**/		public Texture2D pauseImagePro;		/******** (Texture2D) 			Pause Pro image ********/
/**/		public Texture2D pauseImageLite;		/******** (Texture2D) 			Pause Lite image ********/
/**/		public Texture2D pauseImageIOSPro;		/******** (Texture2D) 			Pause iPhone Pro image ********/
/**/		public Texture2D pauseImageIOSLite;		/******** (Texture2D) 			Pause iPhone Lite image ********/
/**/		[NonSerialized]		public static Texture2D pauseImage;		/******** (Texture2D) 			Pause image to display in pause popup ********/
/**/	
/**/	
/**/		public Texture2D winFacebookButton;	/******** (Texture2D) 	Facebook button to open in browser Facebook to share win ********/
/**/		public Texture2D winTwitterButton;	/******** (Texture2D) 	Twitter button to open in browser Twitter to share win ********/
/**/		public Rect winWindowRect;		/******** (Rect) 		Style of Win window on Screen panel ********/
/**/		public int winWindowTitleHeight = 15;		/******** (int) 	Pause popup window title height ********/
/**/		[NonSerialized]		public static int winImageWidth = 768;		/******** (int) 	Win image width ********/
/**/		[NonSerialized]		public static int winImageHeight = 512;	/******** (int) 	Win image height ********/
/**/		public int winXo;	/******** (int) 			Win popup window origin x coordinate ********/
/**/		public int winYo = 0;		/******** (int) 			Win popup window origin y coordinate ********/
/**/		public int winXe;		/******** (int) 	Win popup window width ********/
/**/		public int winYe;	/******** (int) 	Win popup window height ********/
/**/		[NonSerialized]		public static int winWindowID;		/******** (int) 		Unique mainMenu id for Win Window ********/
/**/		public string winText;		/******** (string) 	GUI text to fill clipboard when user selects Win ********/
/**/		public Texture2D winImageDefault;		/******** (Texture2D) 			Win default image ********/
/**/		public Texture2D winImagePro;		/******** (Texture2D) 			Win Pro image ********/
/**/		public Texture2D winImageLite;		/******** (Texture2D) 			Win Lite image ********/
/**/		[NonSerialized]		public static Texture2D winImage;		/******** (Texture2D) 			Win image to display in win popup ********/
/**/		public Texture2D winResultsBackgroundImage;	/******** (Texture2D) 	Background image ********/
/**/	
/**/	
/**/		public Rect aboutGameWindowRect;		/******** (Rect) 		Style of About window on Screen panel ********/
/**/		public int xo = 140;								/******** (int) 			Upper left x coordinate of About window ********/
/**/		public int yo;								/******** (int) 			Upper left y coordinate of About window ********/
/**/		public int ye;								/******** (int) 			Height of About window ********/
/**/		public int xe = 205;								/******** (int) 			With of About window ********/
/**/		[NonSerialized]		public static int aboutGameWindowID;				/******** (int) 		Unique mainMenu id for About Game Window ********/
/**/	
/**/	
/**/		public Rect upSellWindowRect;		/******** (Rect) 		Style of Upsell window on Screen panel ********/
/**/		[NonSerialized]		public static int upSellXo = 280;									/******** (int) 			Upper left x coordinate of Upsell window ********/
/**/		[NonSerialized]		public static int upSellYo = 123;									/******** (int) 			Upper left y coordinate of Upsell window ********/
/**/		[NonSerialized]		public static int upSellXe = 205;									/******** (int) 			With of Upsell window ********/
/**/		[NonSerialized]		public static int upSellYe = 335;									/******** (int) 			Height of Upsell window ********/
/**/		public Texture2D upSellButton;		/******** (Texture2D) 	Buy Pro button to open Pro Version in browser ********/
/**/		public Texture2D upSellDismissButton;		/******** (Texture2D) 	Dismiss button to close Upsell message ********/
/**/		[NonSerialized]		public static string upSellText = "  Enjoy the full game experience! \n\n" + "      * Unlimited puzzles \n" + "      * More levels of difficulty \n" + "      * Ad free \n" ;		/******** (string) 	Upsell message ********/
/**/		public string upSellLink = "http://itunes.apple.com/us/app/real-sudoku3d-pro/idMAC_PRO_APP_ID?ls=1&mt=12";		/******** (string) 	Upsell link, as it might transform depending on options selected ********/
/**/		public string upSellLinkMac = "http://itunes.apple.com/us/app/real-sudoku3d-pro/idMAC_PRO_APP_ID?ls=1&mt=12";	/******** (string) 	Set upsell link for Mac App Store Pro edition ********/
/**/		public string upSellLinkIOS = "http://itunes.apple.com/us/app/real-sudoku3d-pro-mobile/idIOS_PRO_APP_ID?ls=1&mt=8";	/******** (string) 	Set upsell link for iPhone App Store Pro edition ********/
/**/		public string upSellLinkShareware = "http://www.puzzle-maker.example/download.html";				/******** (string) 	Set upsell link for Shareware Pro edition ********/
/**/		public string upSellLinkWeb = "http://www.puzzle-maker.example/download.html";						/******** (string) 	Set upsell link for Web Player ********/
/**/		[NonSerialized]		public static int upSellWindowID;					/******** (int) 		Unique mainMenu id for Upsell Window ********/
/**/	
/**/	
/**/		[NonSerialized]		public static Rect marketingWindowRect;			/******** (Rect) 		Style of Marketing window on Screen panel ********/
/**/		[NonSerialized]		public static int marketingXo = 0;									/******** (int) 			Marketing popup window origin x coordinate ********/
/**/		[NonSerialized]		public static int marketingYo = 0;									/******** (int) 			Marketing popup window origin y coordinate ********/
/**/		[NonSerialized]		public static int marketingXe = 0;									/******** (int) 			Marketing popup window width ********/
/**/		[NonSerialized]		public static int marketingYe = 0;									/******** (int) 			Marketing popup window height ********/
/**/		[NonSerialized]		public static int marketingWindowTitleHeight = 15;		/******** (int) 	Marketing popup window title height ********/
/**/		public Texture2D marketingImageDefault;			/******** (Texture2D) 	Marketing default image ********/
/**/		public Texture2D marketingImage;			/******** (Texture2D) 	Marketing image ********/
/**/		[NonSerialized]		public static bool marketingImageLoaded;				/******** (bool) 	True if Marketing Image is loaded from web ********/
/**/		public string marketingImageURL = "http://www.puzzle-maker.example/uploads/marketing.png";		/******** (string) 	GetWebImage links to marketing image ********/
/**/		[NonSerialized]		public static int marketingImageWidth = 768;				/******** (int) 	Marketing image width ********/
/**/		[NonSerialized]		public static int marketingImageHeight = 512;			/******** (int) 	Marketing image height ********/
/**/		[NonSerialized]		public static string marketingText = "         Get unlimited puzzles: \n               Upgrade Now!";	/******** (string) 	GUI text to fill clipboard when user selects Marketing ********/
/**/		[NonSerialized]		public static int marketingWindowID;		/******** (int) 		Unique mainMenu ids for Marketing Window ********/
/**/	
/**/		public Rect settingsWindowRect;		/******** (Rect) 		Style of setting options on Screen panel ********/
/**/		[NonSerialized]		public static int settingsWindowID;			/******** (int) 		Unique mainMenu id for Settings Window ********/
/**/	
/**/		[NonSerialized]		public static string timerText;				/******** (string) 	For Show/Hide Timer ********/
/**/		[NonSerialized]		public static string timerShow = "Show Timer";				/******** (string) 	For Show Timer ********/
/**/		[NonSerialized]		public static string timerHide = "Hide Timer";				/******** (string) 	For Hide Timer ********/
/**/		[NonSerialized]		public static string autoNotesText;			/******** (string) 	For auto Show/Hide Notes ********/
/**/		[NonSerialized]		public static string autoNotesShow = "Show Auto Notes";		/******** (string) 	For auto Show Notes ********/
/**/		[NonSerialized]		public static string autoNotesHide = "Hide Auto Notes";		/******** (string) 	For auto Hide Notes ********/
/**/		[NonSerialized]		public static string errorDetectionText;		/******** (string) 	For auto Show/Hide Errors ********/
/**/		[NonSerialized]		public static string errorDetectionShow = "Show Entry Errors";		/******** (string) 	For Show Errors ********/
/**/		[NonSerialized]		public static string errorDetectionHide = "Hide Entry Errors";		/******** (string) 	For Hide Errors ********/
/**/		[NonSerialized]		public static string keepLevelText;			/******** (string) 	For auto Keep/Release Levelling ********/
/**/		[NonSerialized]		public static string keepLevelTrue = "Lock Tilt";				/******** (string) 	For Keep Levelled ********/
/**/		[NonSerialized]		public static string keepLevelFalse = "Free Tilt";				/******** (string) 	For Release Levelled ********/
/**/		[NonSerialized]		public static string fullscreenText;			/******** (string) 	For toggling fullscreen ********/
/**/		[NonSerialized]		public static string fullscreenTrue = "Fullscreen";			/******** (string) 	For Fullscreen ********/
/**/		[NonSerialized]		public static string fullscreenFalse = "Window Mode";			/******** (string) 	For Window Mode ********/
/**/	
/**/		public Rect helpWindowRect;			/******** (Rect) 		Style of help options on Screen panel ********/
/**/		[NonSerialized]		public static int helpWindowID;				/******** (int) 		Unique mainMenu id for Help Window ********/
/**/	
/**/		public Rect regWindowRect;		/******** (Rect) 		Style of Registration window on Screen panel ********/
/**/		[NonSerialized]		public static int regWindowID;				/******** (int) 		Unique mainMenu id for Registration Window ********/
/**/		[NonSerialized]		public static bool isAuthorized;			/******** (bool) 	True if purchase is authorized ********/
/**/		[NonSerialized]		public static bool isAuthorizing;			/******** (bool) 	Authorizing ********/
/**/		[NonSerialized]		public static bool isAuthorizingDone;			/******** (bool) 	Authorizing done ********/
/**/		[NonSerialized]		public static bool isKeyGenned;			/******** (bool) 	True if keygen is allowed ********/
/**/		[NonSerialized]		public static bool isKeyGenning;			/******** (bool) 	Key generation is in progress ********/
/**/		[NonSerialized]		public static bool isKeyGenningDone;			/******** (bool) 	Key generation is complete ********/
/**/		[NonSerialized]		public static string iEmail = string.Empty;				/******** (string) 	Input email address to authorize ********/
/**/		[NonSerialized]		public static string iReceipt = string.Empty;				/******** (string) 	Input receipt to authorize ********/
/**/		[NonSerialized]		public static string iKey = string.Empty;				/******** (string) 	Input key to authorize ********/
/**/		[NonSerialized]		public static string oKey = string.Empty;				/******** (string) 	Output key on keygen ********/
/**/	
/**/		public Rect saveWindowRect;		/******** (Rect) 		Style of Save window on Screen panel ********/
/**/		[NonSerialized]		public static int saveWindowID;			/******** (int) 		Unique mainMenu id for Save Window ********/
/**/		[NonSerialized]		public static string saveGameName;		/******** (string) 	Actual name of stored file ********/
/**/		[NonSerialized]		public static string autoSaveGameName;		/******** (string) 	Actual name of autoSave stored file ********/
/**/		[NonSerialized]		public static string replaceGameName = string.Empty;	/******** (string) 	Name of existing stored file to destroy ********/
/**/		[NonSerialized]		public static string autoReplaceGameName = string.Empty;	/******** (string) 	Name of existing autoSave stored file to destroy ********/
/**/		public string gameName;		/******** (string) 	Name of file as represented by user ********/
/**/		public string tempName;							/******** (string) 	Updated name of file as represented by user ********/
/**/		public string validNameChars;		/******** (string) 	Valid character list for save game name ********/
/**/		public int iExt;		/******** (int) 			Substring index of file name extension ********/
/**/		private bool showList = false;		/******** (bool) 		Show Save Game filename popup ********/
/**/		private int listEntry = -1;		/******** (int) 		Choose saved game to overright ********/
/**/		private GUIContent[] list;		/******** (GUIContent[]) 	Buffers choices of save games ********/
/**/		private GUIContent[] saveList;		/******** (GUIContent[]) 	Buffers choices of manually selectable save games ********/
/**/		private GUIStyle listStyle;		/******** (GUIStyle) 	Special highlight text hover display ********/
/**/		private bool picked;			/******** (bool) 		If a saved game is selected from the list ********/
/**/		[NonSerialized]		public static DateTime date;			/******** (DateTime) 	Timestamp ********/
/**/		public IEnumerable<string> files;		/******** (IEnumerable<string>) 	System.IO.Directory.GetFiles for game files ********/
/**/		public FileInfo[] fileInfos;		/******** (FileInfo[]) 	System.IO.DirectoryInfo.GetFiles for game files ********/
/**/		[NonSerialized]		public static int savedGameCount = 0;		/******** (int) 	Number of saved games ********/
/**/		[NonSerialized]		public static int autoSavedGameCount = 0;		/******** (int) 	Number of autoSaved games ********/
/**/		[NonSerialized]		public static float autoSaveTime;		/******** (float) 	Time in seconds since last save ********/
/**/		[NonSerialized]		public static float autoSaveInterval = 60.0f;		/******** (float) 	Number seconds between saves ********/
/**/	
/**/		public Rect loadWindowRect;		/******** (Rect) 		Style of load save game options on Screen panel ********/
/**/		[NonSerialized]		public static int loadWindowID;		/******** (int) 		Unique mainMenu id for Load Save Game Window ********/
/**/		[NonSerialized]		public static string loadGameName;			/******** (string) 	Actual name of load game file ********/
/**/	
/**/		public int playWindowButtonCount;				/******** (int) 		6 buttons: Play Easy, Play Medium, Play Hard, Restart Game, Save, Load ********/
/**/		public int playWindowX;								/******** (int) 		X origin offset from about screen ********/
/**/		public int playWindowY;								/******** (int) 		Y origin offset from about screen ********/
/**/		public int playWindowW;		/******** (int) 		Width containing buttons ********/
/**/		public int playWindowH;								/******** (int) 		Height containing 2 game buttons and header ********/
/**/		public Rect playWindowRect;							/******** (Rect) 		Play Games window on left screen ********/
/**/		[NonSerialized]		public static int playWindowID;						/******** (int) 		Unique mainMenu id for Play Games Window ********/
/**/	
/**/		public Rect shortcutsWindowRect;		/******** (Rect) 		Shortcuts on right hand side of Screen panel ********/
/**/		[NonSerialized]		public static int shortcutsWindowRectW = 110;	/******** (int) 		Dimension of all popup boxes on Screen panel ********/
/**/		[NonSerialized]		public static int shortcutsWindowRectH = 105;	/******** (int) 		Dimension of all popup boxes on Screen panel ********/
/**/		[NonSerialized]		public static int shortcutsWindowRectX;		/******** (int) 		Dimension of shortcuts window on Screen panel ********/
/**/		[NonSerialized]		public static int shortcutsWindowRectY = 0;				/******** (int) 		Dimension of shortcuts window on Screen panel ********/
/**/		[NonSerialized]		public static int shortcutsWindowID;		/******** (int) 		Unique mainMenu id for Shortcuts Window ********/
/**/	
/**/		public Rect timerWindowRect;			/******** (Rect) 		Style of timer label on Screen panel ********/
/**/		public int timerWindowRectW = 110;		/******** (int) 		Overall dimension width of timer window on Screen panel ********/
/**/		public int timerWindowRectH = 85;		/******** (int) 		Overall dimension height of timer window on Screen panel ********/
/**/		public int timerWindowRectX;		/******** (int) 		Dimension of timer window on Screen panel ********/
/**/		public int timerWindowRectY = 0;		/******** (int) 		Dimension of timer window on Screen panel ********/
/**/		[NonSerialized]		public static bool showTimer = true;				/******** (bool) 	Toggle between showing timer label ********/
/**/		[NonSerialized]		public static int timerWindowID;		/******** (int) 		Unique mainMenu id for Timer Window ********/
/**/		[NonSerialized]		public static bool timerPause;		/******** (bool) 		Pause the game's run time? True if paused. ********/
/**/		[NonSerialized]		public static string timerPauseText;		/******** (string) 	Resume or Pause button text ********/
/**/		[NonSerialized]		public static float startTime;		/******** (float) 		Time in seconds since game started ********/
/**/		[NonSerialized]		public static float guiTime;		/******** (float) 		Time in seconds since game started ********/
/**/		[NonSerialized]		public static float pauseStartTime;		/******** (float) 	Time pause started ********/
/**/		[NonSerialized]		public static float pauseEndTime;		/******** (float) 	Time pause ended ********/
/**/		[NonSerialized]		public static float pauseTime;		/******** (float) 		Total pause times ********/
/**/		[NonSerialized]		public static float saveGameTime;		/******** (float) 		Time in seconds when game was saved ********/
/**/		[NonSerialized]		public static string textTime;		/******** (string) 		For timer label display ********/
/**/		[NonSerialized]		public static Rect timerLabelRect;		/******** (Rect) 		Timer label on Screen panel ********/
/**/		[NonSerialized]		public static bool debugTimer = false;	/******** (bool) 	Set true to use debugTimeSeconds to fake the time ********/
/**/		public int debugTimeSeconds = 0;	/******** (int) 			Fake timer elapsed seconds when debugTimer is true ********/
/**/	
/**/		[NonSerialized]		public static Rect inputNumbersRect;		/******** (Rect) 		Rect for tap box to enter another number into current face of cube ********/
/**/		[NonSerialized]		public static Rect inputNotesRect;		/******** (Rect) 		Rect for tap box to enter a note into current face of cube ********/
/**/		[NonSerialized]		public static Rect inputLayersRect;		/******** (Rect) 		Rect for tap box to toggle layers based upon Slice Level Face ********/
/**/	
/**/		[NonSerialized]		public static bool doAutoSave;		/******** (bool) 		True if we are in the game Save routine ********/
/**/		public bool debugAutoSaveGame = true;	/******** (bool) 			True for debug output log of image check activity ********/
/**/	
/**/		public bool doShowFrameRate = true;		/******** (bool) 	True = Displays an FPS indicator on screen ********/
/**/		public float updateInterval = 0.5f;	/******** (float) 		Update timing frequency ********/
/**/		private float accum;	/******** (float) 					Time value accumulation between destined update intervals ********/
/**/		private int frames;		/******** (int) 						Frame count accumulation between destined update intervals ********/
/**/		private float timeleft;	/******** (float) 					Time left before next destined update interval ********/
/**/		[NonSerialized]		public static float frameRate;			/******** (float) 	Value of frames / accum is placed here and displayed these days ********/

/**/	
/**/	
/**/	
/**/	public static void SetGUIRectVisibility(int guiRectRef, Rect guiRect, bool isVisible)
/**/	{
/**/		guiRects[guiRectRef] = guiRect;
/**/		guiRectsVisible[guiRectRef] = isVisible;
/**/	}
/**/	
/**/	public static bool Contains(Vector2 position)
/**/	{
/**/		int i;
/**/		bool found = false;
/**/		Rect guiRect;
/**/		bool debugRange = false;	// Add any higher priority overlay panel to the Contains() range below
/**/		if (debugContains && position.x >= 904 && position.y >= 608)	// To isolate absolute GUI X,Y range
/**/			debugRange = true;
/**/		if (debugRange)	Debug.Log("GUI.Contains: Looking for position "+position);
/**/		for(i=1; i<=guiRectCount; i++)
/**/		{
/**/			if (guiRectsVisible[i])	// Search for any visible guiRects containing this position
/**/			{
/**/				guiRect = guiRects[i];
/**/				if (debugRange)	Debug.Log("GUI.Contains: Checking guiRect["+i+"]="+guiRect);
/**/				if (guiRect.Contains(position))
/**/				{
/**/					if (debugRange)	Debug.Log("GUI.Contains: guiRect["+i+"]="+guiRect+" Contains position "+position);
/**/					found = true;
/**/					break;
/**/				}
/**/				else
/**/				{
/**/					if (debugRange)	Debug.Log("GUI.Contains: guiRect["+i+"]="+guiRect+" Misses position "+position);
/**/				}
/**/			}
/**/		}
/**/		return found;
/**/	}
/**/	
/**/	
/**/	
/**/	public virtual void InputMainMenu()
/**/	{
/**/		bool go = false;
/**/		go = GUI.Button(inputMainMenuButtonRect, GridClass.ProductName());	// "Tap here for Main Menu"
/**/		SetGUIRectVisibility(GUIRECTMAINMENUBUTTON, inputMainMenuButtonRect, true);	// Play Game button
/**/		if (go && !doShowTutorial)	// Ignore play game button if Tutorial is showing
/**/			doShowMenu = !doShowMenu;	// Toggle MenuClass
/**/		if (doShowMenu)
/**/		{
/**/			if (mainMenuWindowID < 0)
/**/				mainMenuWindowID = GetWindowID();
/**/			mainMenuWindowRect = GUI.Window(mainMenuWindowID, mainMenuWindowRect, GameMenu, GridClass.ProductName());
/**/			SetGUIRectVisibility(GUIRECTMAINMENUWINDOW, mainMenuWindowRect, true);
/**/		}
/**/		else 
/**/		{
/**/			doShowPlayGame = false;
/**/			doShowSaveGame = false;
/**/			doShowLoadGame = false;
/**/			doShowSettings = false;
/**/			doShowInstructions = false;
/**/			doShowRegistration = false;
/**/			doShowMore = false;
/**/			doShowRate = false;
/**/			doShowHelp = false;
/**/			doShowPause = false;
/**/			doShowAboutGame = false;
/**/			doShowUpSell = false;
/**/			SetGUIRectVisibility(GUIRECTMAINMENUWINDOW, mainMenuWindowRect, false);
/**/		}
/**/	}
/**/	
/**/	
/**/	public virtual void GameMenu(int windowID)
/**/	{
/**/	
/**/		GUI.enabled = true;
/**/		if (gridClass.features[gridClass.FEATUREPLAY])
/**/		if (GUI.Button(new Rect(gameMenuPlayGameRectX, gameMenuPlayGameRectY, gameMenuPlayGameRectW, gameMenuPlayGameRectH), "Play Game"))
/**/			doShowPlayGame = !doShowPlayGame;
/**/		if (doShowPlayGame)
/**/		{
/**/			doShowMore = false;
/**/			doShowRate = false;
/**/			doShowHelp = false;
/**/			doShowPause = false;
/**/			doShowAboutGame = false;
/**/			doShowRegistration = false;
/**/			doShowSettings = false;
/**/			InputPlayGame();
/**/		}
/**/		else
/**/			SetGUIRectVisibility(GUIRECTPLAYWINDOW, playWindowRect, false);
/**/	
/**/		if (gridClass.features[gridClass.FEATURESETTINGS])
/**/		if (GUI.Button(new Rect(gameMenuSettingsRectX, gameMenuSettingsRectY, gameMenuSettingsRectW, gameMenuSettingsRectH), "Settings"))
/**/			doShowSettings = !doShowSettings;
/**/		if (doShowSettings)
/**/		{
/**/			doShowPlayGame = false;
/**/			doShowSaveGame = false;
/**/			doShowLoadGame = false;
/**/			doShowMore = false;
/**/			doShowRate = false;
/**/			doShowHelp = false;
/**/			doShowPause = false;
/**/			doShowAboutGame = false;
/**/			doShowUpSell = false;
/**/			doShowMarketing = false;
/**/			doShowRegistration = false;
/**/			InputSettings();
/**/		}
/**/		else
/**/			SetGUIRectVisibility(GUIRECTSETTINGSWINDOW, settingsWindowRect, false);
/**/	
/**/		if (gridClass.features[gridClass.FEATUREHELP])
/**/		if (GUI.Button(new Rect(gameMenuHelpRectX, gameMenuHelpRectY, gameMenuHelpRectW, gameMenuHelpRectH), "Help"))
/**/			doShowHelp = !doShowHelp;
/**/		if (doShowHelp)
/**/		{
/**/			doShowPlayGame = false;
/**/			doShowSaveGame = false;
/**/			doShowLoadGame = false;
/**/			doShowMore = false;
/**/			doShowSettings = false;
/**/			doShowPause = false;
/**/			doShowAboutGame = false;
/**/			doShowUpSell = false;
/**/			doShowMarketing = false;
/**/			doShowRegistration = false;
/**/			InputHelp();
/**/		}
/**/		
/**/		if (GridClass.isRegistered)
/**/		buyNowButtonText = "Gift Now    ;)";
/**/		if (gridClass.features[gridClass.FEATUREBUYNOW])
/**/		if (GUI.Button(new Rect(gameMenuBuyNowRectX, gameMenuBuyNowRectY, gameMenuBuyNowRectW, gameMenuBuyNowRectH), buyNowButtonText))
/**/			doShowPurchase = !doShowPurchase;
/**/		if (doShowPurchase)
/**/			ShowPurchase();
/**/		
/**/		if (GridClass.isRegistered)
/**/		{
/**/			registerButtonText = "Registered  :)";
/**/			gridClass.RefreshLicenseInfo();
/**/			RefreshAboutGame();
/**/		}
/**/		if (gridClass.features[gridClass.FEATUREREGISTER])
/**/		if (GUI.Button(new Rect(gameMenuRegisterRectX, gameMenuRegisterRectY, gameMenuRegisterRectW, gameMenuRegisterRectH), registerButtonText))
/**/			doShowRegistration = !doShowRegistration;
/**/		if (doShowRegistration)
/**/		{
/**/			doShowMore = false;
/**/			doShowRate = false;
/**/			doShowHelp = false;
/**/			doShowPause = false;
/**/			doShowAboutGame = false;
/**/			doShowUpSell = false;
/**/			doShowMarketing = false;
/**/			doShowSettings = false;
/**/			doShowPlayGame = false;
/**/			doShowSaveGame = false;
/**/			doShowLoadGame = false;
/**/			InputRegistration();
/**/		}
/**/		else
/**/			SetGUIRectVisibility(GUIRECTREGWINDOW, regWindowRect, false);
/**/		
/**/		if (gridClass.features[gridClass.FEATUREMORE])
/**/		if (GUI.Button(new Rect(gameMenuMoreRectX, gameMenuMoreRectY, gameMenuMoreRectW, gameMenuMoreRectH), "More Games"))
/**/			doShowMore = !doShowMore;
/**/		if (doShowMore)
/**/		{
/**/			doShowRate = false;
/**/			doShowHelp = false;
/**/			doShowPause = false;
/**/			doShowUpSell = false;
/**/			doShowMarketing = false;
/**/			doShowSettings = false;
/**/			doShowRegistration = false;
/**/			doShowPlayGame = false;
/**/			doShowSaveGame = false;
/**/			doShowLoadGame = false;
/**/			doShowAboutGame = false;
/**/			InputMore();
/**/		}
/**/		else
/**/			SetGUIRectVisibility(GUIRECTMOREWINDOW, moreWindowRect, false);
/**/	
/**/		if (gridClass.features[gridClass.FEATURERATE])
/**/		if (GUI.Button(new Rect(gameMenuRateRectX, gameMenuRateRectY, gameMenuRateRectW, gameMenuRateRectH), "Rate"))
/**/			doShowRate = !doShowRate;
/**/		if (doShowRate)
/**/		{
/**/			doShowHelp = false;
/**/			doShowMore = false;
/**/			doShowPause = false;
/**/			doShowUpSell = false;
/**/			doShowMarketing = false;
/**/			doShowSettings = false;
/**/			doShowRegistration = false;
/**/			doShowPlayGame = false;
/**/			doShowSaveGame = false;
/**/			doShowLoadGame = false;
/**/			doShowAboutGame = false;
/**/			InputRate();
/**/		}
/**/		else
/**/			SetGUIRectVisibility(GUIRECTRATEWINDOW, rateWindowRect, false);
/**/	
/**/		if (gridClass.features[gridClass.FEATUREABOUT])
/**/		if (GUI.Button(new Rect(gameMenuAboutRectX, gameMenuAboutRectY, gameMenuAboutRectW, gameMenuAboutRectH), "About"))
/**/			doShowAboutGame = !doShowAboutGame;
/**/		if (doShowAboutGame)
/**/		{
/**/			doShowRate = false;
/**/			doShowHelp = false;
/**/			doShowMore = false;
/**/			doShowUpSell = false;
/**/			doShowMarketing = false;
/**/			doShowSettings = false;
/**/			doShowRegistration = false;
/**/			doShowPlayGame = false;
/**/			doShowSaveGame = false;
/**/			doShowLoadGame = false;
/**/			ShowAboutGame();
/**/		}
/**/		else
/**/			SetGUIRectVisibility(GUIRECTABOUTWINDOW, aboutGameWindowRect, false);
/**/	
/**/		if (gridClass.features[gridClass.FEATUREQUIT])
/**/		if (GUI.Button(new Rect(gameMenuQuitRectX, gameMenuQuitRectY, gameMenuQuitRectW, gameMenuQuitRectH), "Quit"))
/**/			QuitGame();
/**/	
/**/	}
/**/	
/**/	public static int GetWindowID() {
/**/		return windowIDNext++;
/**/	}
/**/	
/**/	public virtual void LaunchHelp()
/**/	{
/**/		if (Application.isWebPlayer)
/**/		{
/**/            Application.ExternalEval("window.open('http://www.puzzle-maker.example/help.html','_blank')");
/**/		}
/**/		else
/**/			Application.OpenURL("http://www.puzzle-maker.example/help.html");
/**/	}
/**/	
/**/	public virtual void LaunchPurchase()
/**/	{
/**/		if (Application.isWebPlayer)
/**/		{
/**/            Application.ExternalEval("window.open('"+upSellLink+"','_blank')");
/**/		}
/**/		else
/**/			Application.OpenURL(upSellLink);
/**/	}
/**/	
/**/	public virtual void ShowPurchase()
/**/	{
/**/		if (Screen.fullScreen)
/**/		{
/**/			Screen.fullScreen = !Screen.fullScreen;
/**/			Invoke("LaunchPurchase", 2/*Seconds*/);
/**/		}
/**/		else
/**/			LaunchPurchase();
/**/		doShowPurchase = false;
/**/	}
/**/	
/**/	public virtual void LaunchMore()
/**/	{
/**/		if (Application.isWebPlayer)
/**/		{
/**/            Application.ExternalEval("window.open('"+moreLink+"','_blank')");
/**/		}
/**/		else
/**/			Application.OpenURL(moreLink);
/**/	}
/**/	
/**/	public virtual void ShowMore()
/**/	{
/**/		if (Screen.fullScreen)
/**/		{
/**/			Screen.fullScreen = !Screen.fullScreen;
/**/			Invoke("LaunchMore", 2/*Seconds*/);
/**/		}
/**/		else
/**/			LaunchMore();
/**/		doShowMore = false;
/**/	}
/**/	
/**/	public virtual void LaunchRate()
/**/	{
/**/		if (Application.isWebPlayer)
/**/		{
/**/            Application.ExternalEval("window.open('"+rateLink+"','_blank')");
/**/		}
/**/		else
/**/			Application.OpenURL(rateLink);
/**/	}
/**/	
/**/	public virtual void ShowRate()
/**/	{
/**/		if (Screen.fullScreen)
/**/		{
/**/			Screen.fullScreen = !Screen.fullScreen;
/**/			Invoke("LaunchRate", 2/*Seconds*/);
/**/		}
/**/		else
/**/			LaunchRate();
/**/		doShowRate = false;
/**/	}
/**/	
/**/	public virtual void LaunchWin()
/**/	{
/**/		if (Application.isWebPlayer)
/**/		{
/**/            Application.ExternalEval("window.open('"+winLink+"','_blank')");
/**/		}
/**/		else
/**/			Application.OpenURL(winLink);
/**/	}
/**/	
/**/	public virtual void ShowWin()
/**/	{
/**/		if (Screen.fullScreen)
/**/		{
/**/			Screen.fullScreen = !Screen.fullScreen;
/**/			Invoke("LaunchWin", 2/*Seconds*/);
/**/		}
/**/		else
/**/			LaunchWin();
/**/	}
/**/	
/**/	public virtual void InputMore()
/**/	{
/**/		if (moreWindowID < 0)
/**/			moreWindowID = GetWindowID();
/**/		moreWindowRect = GUI.Window(moreWindowID, moreWindowRect, More, "More Games");
/**/		SetGUIRectVisibility(GUIRECTMOREWINDOW, moreWindowRect, true);
/**/	}
/**/	
/**/	public virtual void More(int moreWindowID)
/**/	{
/**/		int padSpace = 20;
/**/		GUI.Box(new Rect(0, moreWindowTitleHeight, moreImageWidth, moreImageHeight), moreImage);
/**/		if (GUI.Button(new Rect(moreXe/2 - (dismissButton.width + padSpace/2), moreYe - (dismissButton.height+10), dismissButton.width, dismissButton.height), dismissButton))
/**/			doShowMore = false;
/**/		if (GUI.Button(new Rect(moreXe/2 + padSpace/2, moreYe - (moreButton.height+10), moreButton.width, moreButton.height), moreButton))
/**/			ShowMore();
/**/	}
/**/	
/**/	public virtual void InputTutorial()
/**/	{
/**/		if (tutorialWindowID < 0)
/**/			tutorialWindowID = GetWindowID();
/**/		tutorialWindowRect = GUI.Window(tutorialWindowID, tutorialWindowRect, Tutorial, "Game Tutorial");
/**/		SetGUIRectVisibility(GUIRECTTUTORIALWINDOW, tutorialWindowRect, true);
/**/	}
/**/	
/**/	public virtual void Tutorial(int tutorialWindowID)
/**/	{
/**/		int xPadSpace;
/**/		int yPadSpace;
/**/		int xPreviousPadSpace;
/**/		int yPreviousPadSpace;
/**/		int xNextPadSpace;
/**/		int yNextPadSpace;
/**/		xPadSpace = closeButton.width / 2;
/**/		yPadSpace = closeButton.height / 2;
/**/		xPreviousPadSpace = previousButton.width / 2;
/**/		yPreviousPadSpace = previousButton.height / 2;
/**/		xNextPadSpace = nextButton.width / 2;
/**/		yNextPadSpace = nextButton.height / 2;
/**/		switch(tutorialFrame)
/**/		{
/**/			case 1:
/**/				if (gridClass.features[gridClass.FEATUREBUILDLITE])
/**/				{
/**/					if (gridClass.features[gridClass.FEATUREBUILDDESKTOP] || gridClass.features[gridClass.FEATUREBUILDWEB])
/**/						tutorialImage = tutorialImage1Lite;
/**/					else if (gridClass.features[gridClass.FEATUREBUILDMOBILE])
/**/						tutorialImage = tutorialImage1MobileLite;
/**/				}
/**/				else if (gridClass.features[gridClass.FEATUREBUILDPRO])
/**/				{
/**/					if (gridClass.features[gridClass.FEATUREBUILDDESKTOP])
/**/						tutorialImage = tutorialImage1Pro;
/**/					else if (gridClass.features[gridClass.FEATUREBUILDMOBILE])
/**/						tutorialImage = tutorialImage1MobilePro;
/**/				}
/**/				break;
/**/			case 2:
/**/				if (gridClass.features[gridClass.FEATUREBUILDLITE])
/**/				{
/**/					if (gridClass.features[gridClass.FEATUREBUILDDESKTOP] || gridClass.features[gridClass.FEATUREBUILDWEB])
/**/						tutorialImage = tutorialImage2Lite;
/**/					else if (gridClass.features[gridClass.FEATUREBUILDMOBILE])
/**/						tutorialImage = tutorialImage2MobileLite;
/**/				}
/**/				else if (gridClass.features[gridClass.FEATUREBUILDPRO])
/**/				{
/**/					if (gridClass.features[gridClass.FEATUREBUILDDESKTOP])
/**/						tutorialImage = tutorialImage2Pro;
/**/					else if (gridClass.features[gridClass.FEATUREBUILDMOBILE])
/**/						tutorialImage = tutorialImage2MobilePro;
/**/				}
/**/				break;
/**/			case 3:
/**/				if (gridClass.features[gridClass.FEATUREBUILDLITE])
/**/				{
/**/					if (gridClass.features[gridClass.FEATUREBUILDDESKTOP] || gridClass.features[gridClass.FEATUREBUILDWEB])
/**/						tutorialImage = tutorialImage3Lite;
/**/					else if (gridClass.features[gridClass.FEATUREBUILDMOBILE])
/**/						tutorialImage = tutorialImage3MobileLite;
/**/				}
/**/				else if (gridClass.features[gridClass.FEATUREBUILDPRO])
/**/				{
/**/					if (gridClass.features[gridClass.FEATUREBUILDDESKTOP])
/**/						tutorialImage = tutorialImage3Pro;
/**/					else if (gridClass.features[gridClass.FEATUREBUILDMOBILE])
/**/						tutorialImage = tutorialImage3MobilePro;
/**/				}
/**/				break;
/**/			case 4:
/**/				if (gridClass.features[gridClass.FEATUREBUILDLITE])
/**/				{
/**/					if (gridClass.features[gridClass.FEATUREBUILDDESKTOP] || gridClass.features[gridClass.FEATUREBUILDWEB])
/**/						tutorialImage = tutorialImage4Lite;
/**/					else if (gridClass.features[gridClass.FEATUREBUILDMOBILE])
/**/						tutorialImage = tutorialImage4MobileLite;
/**/				}
/**/				else if (gridClass.features[gridClass.FEATUREBUILDPRO])
/**/				{
/**/					if (gridClass.features[gridClass.FEATUREBUILDDESKTOP])
/**/						tutorialImage = tutorialImage4Pro;
/**/					else if (gridClass.features[gridClass.FEATUREBUILDMOBILE])
/**/						tutorialImage = tutorialImage4MobilePro;
/**/				}
/**/				break;
/**/			case 5:
/**/				if (gridClass.features[gridClass.FEATUREBUILDLITE])
/**/				{
/**/					if (gridClass.features[gridClass.FEATUREBUILDDESKTOP] || gridClass.features[gridClass.FEATUREBUILDWEB])
/**/						tutorialImage = tutorialImage5Lite;
/**/					else if (gridClass.features[gridClass.FEATUREBUILDMOBILE])
/**/						tutorialImage = tutorialImage5MobileLite;
/**/				}
/**/				else if (gridClass.features[gridClass.FEATUREBUILDPRO])
/**/				{
/**/					if (gridClass.features[gridClass.FEATUREBUILDDESKTOP])
/**/						tutorialImage = tutorialImage5Pro;
/**/					else if (gridClass.features[gridClass.FEATUREBUILDMOBILE])
/**/						tutorialImage = tutorialImage5MobilePro;
/**/				}
/**/				break;
/**/			default:
/**/				Debug.LogError("GUI.Tutorial: Invalid tutorialFrame: "+tutorialFrame);
/**/				break;
/**/		}
/**/		GUI.Box(new Rect(0, tutorialWindowTitleHeight, tutorialImageWidth, tutorialImageHeight), tutorialImage);
/**/		if (tutorialFrame == 1 && gridClass.features[gridClass.FEATUREBUILDPRO])
/**/		if (GUI.Button(new Rect(5, tutorialYe - (yPadSpace+5), xPadSpace, yPadSpace), closeButton))
/**/			{
/**/				doShowTutorial = false;
/**/				if (!doGame)
/**/					doShowMenu = true;
/**/			}
/**/		if (tutorialFrame == tutorialFrameCount)
/**/		if (GUI.Button(new Rect(tutorialXe - (xPadSpace+5), tutorialYe - (yPadSpace+5), xPadSpace, yPadSpace), closeButton))
/**/			{
/**/				doShowTutorial = false;
/**/				if (!doGame)
/**/					doShowMenu = true;
/**/			}
/**/		if (tutorialFrame < tutorialFrameCount)
/**/		if (GUI.Button(new Rect(tutorialXe - (xNextPadSpace+5), tutorialYe - (yNextPadSpace+5), xNextPadSpace, yNextPadSpace), nextButton))
/**/			if (tutorialFrame < tutorialFrameCount)
/**/				tutorialFrame++;
/**/		if (tutorialFrame > 1)
/**/		if (GUI.Button(new Rect(5, tutorialYe - (yPreviousPadSpace+5), xPreviousPadSpace, yPreviousPadSpace), previousButton))
/**/			if (tutorialFrame > 1)
/**/				tutorialFrame--;
/**/	}
/**/	
/**/	public virtual void InputRate()
/**/	{
/**/		if (rateWindowID < 0)
/**/			rateWindowID = GetWindowID();
/**/		rateWindowRect = GUI.Window(rateWindowID, rateWindowRect, Rate, "Rate Game");
/**/		SetGUIRectVisibility(GUIRECTRATEWINDOW, rateWindowRect, true);
/**/	}
/**/	
/**/	public virtual void Rate(int rateWindowID)
/**/	{
/**/		int padSpace = 20;
/**/		GUI.Box(new Rect(0, rateWindowTitleHeight, rateImageWidth, rateImageHeight), rateImage);
/**/		if (GUI.Button(new Rect(rateXe/2 - (dismissButton.width + padSpace/2), rateYe - (dismissButton.height+10), dismissButton.width, dismissButton.height), dismissButton))
/**/			doShowRate = false;
/**/		if (GUI.Button(new Rect(rateXe/2 + padSpace/2, rateYe - (rateButton.height+10), rateButton.width, rateButton.height), rateButton))
/**/			ShowRate();
/**/	}
/**/	
/**/	public virtual void InputPause()
/**/	{
/**/		if (pauseWindowID < 0)
/**/			pauseWindowID = GetWindowID();
/**/		pauseWindowRect = GUI.Window(pauseWindowID, pauseWindowRect, Pause, "Game Paused");
/**/		SetGUIRectVisibility(GUIRECTPAUSEWINDOW, pauseWindowRect, true);
/**/	}
/**/	
/**/	public virtual void Pause(int pauseWindowID)
/**/	{
/**/		GUI.Box(new Rect(0, pauseWindowTitleHeight, pauseImageWidth, pauseImageHeight), pauseImage);
/**/		if (GUI.Button(new Rect(pauseXe/2 - pauseButton.width/2, pauseYe - (pauseButton.height+10), pauseButton.width, pauseButton.height), pauseButton))
/**/		{
/**/			doShowPause = false;
/**/			if (GridClass.gameWon)
/**/				timerPause = true;
/**/			else
/**/				timerPause = false;
/**/			DoPause(timerPause);
/**/		}
/**/	}
/**/	
/**/	public virtual void InputWin()
/**/	{
/**/		if (doGameWon)
/**/		{
/**/			if (winWindowID < 0)
/**/				winWindowID = GetWindowID();
/**/			winWindowRect = GUI.Window(winWindowID, winWindowRect, Win, winText);
/**/			SetGUIRectVisibility(GUIRECTWINWINDOW, winWindowRect, true);
/**/		}
/**/		else
/**/			SetGUIRectVisibility(GUIRECTWINWINDOW, winWindowRect, false);
/**/	}
/**/	
/**/	public virtual void Win(int winWindowID)
/**/	{
/**/		int padSpace = 20;
/**/		int dismissButtonIndex;
/**/		int facebookButtonIndex;
/**/		int twitterButtonIndex;
/**/		String win = null;
/**/		GUIStyle richTextStyle = null;
/**/		Rect richTextRect;
/**/		String autoNotesMode = null;
/**/		String errorDetectionMode = null;
/**/		String noNotesText = null;
/**/		String noErrorsText = null;
/**/		String clipboardText = null;
/**/		GUI.Box(new Rect(0, winWindowTitleHeight, winImageWidth, winImageHeight), winImage);
/**/		richTextStyle = new GUIStyle();
/**/		richTextStyle.fontSize = Mathf.FloorToInt(winImage.width / 50);
/**/		richTextStyle.alignment = TextAnchor.MiddleCenter;
/**/		richTextRect = new Rect(winImage.width * 1 / 8, winImage.height * 3 / 5 - 5, winImage.width * 3 / 4, winImage.height / 5);
/**/		if (GridClass.usedAutoNotes)
/**/		{
/**/			autoNotesMode = "On";
/**/			noNotesText = string.Empty;
/**/		}
/**/		else
/**/		{
/**/			autoNotesMode = "Off";
/**/			noNotesText = "no ";
/**/		}
/**/		if (GridClass.usedErrorDetection)
/**/		{
/**/			errorDetectionMode = "On";
/**/			noErrorsText = string.Empty;
/**/		}
/**/		else
/**/		{
/**/			errorDetectionMode = "Off";
/**/			noErrorsText = "no ";
/**/		}
/**/		win =
/**/			"Congratulations!\nYou completed "
/**/			+GridClass.ProductName()+
/**/			" with a time of: "+
/**/			textTime+
/**/			"\nat Game Level: "+
/**/			GAMENAME[GAMETYPE]+
/**/			", with Auto Notes: "	+
/**/			autoNotesMode+
/**/			" and Error Detection: "+
/**/			errorDetectionMode+
/**/			".\n";
/**/		if (!gridClass.features[gridClass.FEATUREBUILDWEB])
/**/		win =
/**/			win +
/**/			" Use the buttons below to go to Facebook or Twitter,\nthen right-click and Paste your clipboard results.";
/**/		GUI.Label(richTextRect, win, richTextStyle);
/**/		dismissButtonIndex = winImageWidth / 2 - winFacebookButton.width / 2;
/**/		facebookButtonIndex = dismissButtonIndex - padSpace - dismissButton.width;
/**/		twitterButtonIndex = dismissButtonIndex + winTwitterButton.width + padSpace;
/**/		// Game other than Web Player? (Note, Web GetsRedBox if app.OpenURL called) then dismiss button jigs forward to facebook location
/**/		if (!gridClass.features[gridClass.FEATUREBUILDWEB])
/**/		{
/**/			if (GUI.Button(new Rect(facebookButtonIndex, winImageHeight - (dismissButton.height+10), dismissButton.width, dismissButton.height), dismissButton))
/**/			{
/**/				doGameWon = false;
/**/				if (gridClass.features[gridClass.FEATUREBUYNOW] && !GridClass.isRegistered)
/**/					doShowMarketing = true;
/**/			}
/**/		}
/**/		else if (GUI.Button(new Rect(dismissButtonIndex, winImageHeight - (closeButton.height+10), closeButton.width, closeButton.height), closeButton))
/**/		{
/**/			doGameWon = false;
/**/			if (gridClass.features[gridClass.FEATUREBUYNOW] && !GridClass.isRegistered)
/**/				doShowMarketing = true;
/**/		}
/**/		if (!gridClass.features[gridClass.FEATUREBUILDWEB])
/**/		if (GUI.Button(new Rect(dismissButtonIndex, winImageHeight - (winFacebookButton.height+10), winFacebookButton.width, winFacebookButton.height), winFacebookButton))
/**/		{
/**/			winLink = winLinkFacebook;
/**/			clipboardText =
/**/				"I just completed "+
/**/				GridClass.ProductName()+
/**/				" with a time of "+
/**/				textTime+
/**/				" at Game Level: "+
/**/				GAMENAME[GAMETYPE]+
/**/				", with "	+
/**/				noNotesText+
/**/				"Auto Notes and "+
/**/				noErrorsText+
/**/				"Error Detection."+
/**/				"  Take the 3D Sudoku challenge at puzzle-maker.example";
/**/			ClipboardClass.clipBoard = clipboardText;
/**/			ShowWin();
/**/			if (gridClass.features[gridClass.FEATUREBUYNOW] && !GridClass.isRegistered)
/**/				doShowMarketing = true;
/**/		}
/**/		if (!gridClass.features[gridClass.FEATUREBUILDWEB])
/**/		if (GUI.Button(new Rect(twitterButtonIndex, winImageHeight - (winTwitterButton.height+10), winTwitterButton.width, winTwitterButton.height), winTwitterButton))
/**/		{
/**/			winLink = winLinkTwitter;
/**/			clipboardText =
/**/				"I won the "+
/**/				GAMENAME[GAMETYPE]+
/**/				" level @PuzzleMaker in "+
/**/				textTime+
/**/				" with "+
/**/				noNotesText+
/**/				"AutoNotes and "+
/**/				noErrorsText+
/**/				"ErrorDetection."+
/**/				" Take the 3D #Sudoku challenge puzzle-maker.example";
/**/			ClipboardClass.clipBoard = clipboardText;
/**/			ShowWin();
/**/			if (gridClass.features[gridClass.FEATUREBUYNOW] && !GridClass.isRegistered)
/**/				doShowMarketing = true;
/**/		}
/**/	}
/**/	
/**/	public virtual void ShowAboutGame()
/**/	{
/**/		if (aboutGameWindowID < 0)
/**/			aboutGameWindowID = GetWindowID();
/**/		aboutGameWindowRect = GUI.Window(aboutGameWindowID, aboutGameWindowRect, GameAbout, "About "+GridClass.ProductName());
/**/		SetGUIRectVisibility(GUIRECTABOUTWINDOW, aboutGameWindowRect, true);
/**/	}
/**/	
/**/	public virtual void GameAbout(int aboutGameWindowID)
/**/	{
/**/		GUI.Label(new Rect(72, 15, 64, 64), iconAbout);
/**/		if (GridClass.fullVersion)
/**/			GUI.Label(new Rect(8, 80, 195, 31), logoProAbout);
/**/		else
/**/			GUI.Label(new Rect(5, 80, 195, 31), logoLiteAbout);
/**/		GUI.Box(new Rect(5, 80, 195, 240), gameAbout, textStyle);
/**/	}
/**/	
/**/	public virtual void ShowUpSell()
/**/	{
/**/		if (upSellWindowID < 0)
/**/			upSellWindowID = GetWindowID();
/**/		upSellWindowRect = GUI.Window(upSellWindowID, upSellWindowRect, UpSell, "Get "+GridClass.product+GridClass.productSuffixPro+"!");
/**/	}
/**/	
/**/	public virtual void UpSell(int upSellWindowID)
/**/	{
/**/		GUI.Label(new Rect(72, 15, 64, 64), iconAbout);
/**/		GUI.Label(new Rect(8, 80, 195, 31), logoProAbout);
/**/		GUI.Box(new Rect(5, 120, 195, 325), upSellText, textStyle);
/**/		if (GUI.Button(new Rect(27, 230, 150, 56), upSellButton))
/**/			ShowPurchase();
/**/		if (GUI.Button(new Rect(52, 290, 100, 37), upSellDismissButton))
/**/			doShowUpSell = false;
/**/	}
/**/	
/**/	public virtual Texture2D ResizeImage(Texture2D image, int aWidth, int aHeight, bool maintainAspectRatio)
/**/	{
/**/		int newWidth = aWidth;
/**/		int newHeight = aHeight;
/**/		float imageRatio = 0;
/**/		float targetRatio = 0;
/**/		bool doResize = false;
/**/		bool hasMipMap = false;
/**/		bool highQuality = false;
/**/		imageRatio = (float)image.width / image.height;
/**/		targetRatio = (float)aWidth / aHeight;
/**/		if (image.width != aWidth)
/**/		{
/**/			newWidth = aWidth;
/**/			doResize = true;
/**/		}
/**/		if (image.height != aHeight)
/**/		{
/**/			newHeight = aHeight;
/**/			doResize = true;
/**/		}
/**/		if (doResize)
/**/		{
/**/			if (maintainAspectRatio && imageRatio != targetRatio)
/**/			{
/**/				if (!(targetRatio <= imageRatio))
/**/					newWidth = Mathf.FloorToInt((float)image.width / image.height * aHeight);
/**/				else
/**/					newHeight = Mathf.FloorToInt((float)image.height / image.width * aWidth);
/**/			}
/**/			image.Resize(newWidth, newHeight, TextureFormat.ARGB32, hasMipMap);
/**/			image.Compress(highQuality);
/**/			image.Apply();
/**/		}
/**/		return image;
/**/	}
/**/	
/**/	public virtual IEnumerator GetWebImage(String url, Texture2D image, int timeoutSeconds, bool success)
/**/	{
/**/		WWW www = new WWW(url);
/**/		int count = 0;
/**/		success = false;
/**/		if (timeoutSeconds > 0)
/**/			while (!www.isDone)
/**/			{
/**/				yield return new WaitForSeconds(1);
/**/				count++;
/**/				Debug.Log("GUI.GetWebImage: Waited "+count+" of "+timeoutSeconds+" seconds");
/**/				if (timeoutSeconds > 0)
/**/				if (count >= timeoutSeconds)
/**/				{
/**/					Debug.LogError("GUI.GetWebImage: Timed out after "+count+" seconds waiting for URL: "+url);
/**/					break;
/**/				}
/**/			}
/**/		else
/**/			yield return www;
/**/		if (www.isDone)
/**/		{
/**/			www.LoadImageIntoTexture(image);
/**/			success = true;
/**/			Debug.Log("GUI.GetWebImage: Image Loaded after "+count+" seconds, URL: "+url);
/**/		}
/**/		else
/**/		{
/**/			Debug.LogError("GUI.GetWebImage: Continue though image not loaded yet after "+count+" seconds waiting for URL: "+url);
/**/		}
/**/	}
/**/	
/**/	public virtual void ShowMarketing()
/**/	{
/**/		if (marketingWindowID < 0)
/**/			marketingWindowID = GetWindowID();
/**/		marketingWindowRect = GUI.Window(marketingWindowID, marketingWindowRect, Marketing, "Get Real Sudoku3D Pro!");
/**/		SetGUIRectVisibility(GUIRECTMARKETINGWINDOW, marketingWindowRect, true);
/**/	}
/**/	
/**/	public virtual void Marketing(int marketingWindowID)
/**/	{
/**/		int padSpace = 20;
/**/		int dismissButtonIndex;
/**/		int rateButtonIndex;
/**/		int buyButtonIndex;
/**/		rateButtonIndex = marketingImageWidth / 2 - rateButton.width / 2;
/**/		dismissButtonIndex = rateButtonIndex - padSpace - dismissButton.width;
/**/		buyButtonIndex = rateButtonIndex + rateButton.width + padSpace; 
/**/		GUI.Box(new Rect(0, marketingWindowTitleHeight, marketingImageWidth, marketingImageHeight), marketingImage);
/**/		if (GUI.Button(new Rect(dismissButtonIndex, marketingImageHeight - (dismissButton.height+10), dismissButton.width, dismissButton.height), dismissButton))
/**/			doShowMarketing = false;
/**/		if (GUI.Button(new Rect(rateButtonIndex, marketingImageHeight - (rateButton.height+10), rateButton.width, rateButton.height), rateButton))
/**/			ShowRate();
/**/		if (GUI.Button(new Rect(buyButtonIndex, marketingImageHeight - (marketingButton.height+10), marketingButton.width, marketingButton.height), marketingButton))
/**/			ShowPurchase();
/**/	}
/**/	
/**/	public virtual void InputSettings()
/**/	{
/**/		if (settingsWindowID < 0)
/**/			settingsWindowID = GetWindowID();
/**/		settingsWindowRect = GUI.Window(settingsWindowID, settingsWindowRect, GameSettings, "Settings");
/**/		SetGUIRectVisibility(GUIRECTSETTINGSWINDOW, settingsWindowRect, true);
/**/	}
/**/	
/**/	public virtual void GameSettings(int settingsWindowID)
/**/	{
/**/		if (showTimer) timerText = timerHide; else timerText = timerShow;
/**/		if (gridClass.features[gridClass.FEATURETIMER])
/**/		if (GUI.Button(new Rect(5, 20, 130, 40), timerText))
/**/		{
/**/			showTimer = !showTimer;
/**/			doShowMenu = false;
/**/		}
/**/		if (!doShowMenu)
/**/		if (showTimer)
/**/		{
/**/			timerText = timerHide;
/**/			shortcutsWindowRectH += 60;
/**/		}
/**/		else
/**/		{
/**/			timerText = timerShow;
/**/			shortcutsWindowRectH -= 60;
/**/		}
/**/		if (GridClass.doAutoNotes) autoNotesText = autoNotesHide; else autoNotesText = autoNotesShow;
/**/		if (gridClass.features[gridClass.FEATUREAUTONOTES])
/**/		if (GUI.Button(new Rect(5, 60, 130, 40), autoNotesText))
/**/		{
/**/			GridClass.doAutoNotes = !GridClass.doAutoNotes;
/**/			if (GridClass.doAutoNotes) GridClass.usedAutoNotes = true;
/**/			doShowMenu = false;
/**/			gridClass.SetAllAutoNotes(GridClass.doAutoNotes);
/**/			if (GridClass.doAutoNotes)
/**/			{
/**/				doShowNotes = true;
/**/				if (doGame)
/**/					gridClass.SetNotesVisibility(doShowNotes);
/**/			}
/**/		}
/**/		if (GridClass.doAutoNotes) autoNotesText = autoNotesHide; else autoNotesText = autoNotesShow;
/**/		if (GridClass.doErrorDetection) errorDetectionText = errorDetectionHide; else errorDetectionText = errorDetectionShow;
/**/		if (gridClass.features[gridClass.FEATUREERRORS])
/**/		if (GUI.Button(new Rect(5, 100, 130, 40), errorDetectionText))
/**/		{
/**/			GridClass.doErrorDetection = !GridClass.doErrorDetection;
/**/			if (GridClass.doErrorDetection) GridClass.usedErrorDetection = true;
/**/			doShowMenu = false;
/**/			gridClass.SetAllErrors(GridClass.doErrorDetection);
/**/		}
/**/		if (GridClass.doLeveller) keepLevelText = keepLevelFalse; else keepLevelText = keepLevelTrue;
/**/		if (gridClass.features[gridClass.FEATURETILT])
/**/		if (GUI.Button(new Rect(5, 140, 130, 40), keepLevelText))
/**/		{
/**/			doShowMenu = false;
/**/			gridClass.SetLeveller(!GridClass.doLeveller);
/**/		}
/**/	}
/**/	
/**/	public virtual void InputHelp()
/**/	{
/**/		if (helpWindowID < 0)
/**/			helpWindowID = GetWindowID();
/**/		helpWindowRect = GUI.Window(helpWindowID, helpWindowRect, GameHelp, "Help");
/**/		SetGUIRectVisibility(GUIRECTHELPWINDOW, helpWindowRect, true);
/**/	}
/**/	
/**/	public virtual void DoShowTutorial(bool show)
/**/	{
/**/		doShowTutorial = show;
/**/		doShowMenu = false;
/**/		if (doShowTutorial)
/**/		{
/**/			tutorialFrame = 1;
/**/			InputTutorial();
/**/		}
/**/		tutored = true;	// so never shows automatically again
/**/	}
/**/	
/**/	public virtual void GameHelp(int helpWindowID)
/**/	{
/**/		if (gridClass.features[gridClass.FEATUREHELP])
/**/		if (GUI.Button(new Rect(5, 20, 130, 40), "Tutorial"))
/**/		{
/**/			doShowTutorial = !doShowTutorial;
/**/			DoShowTutorial(doShowTutorial);
/**/			doShowHelp = false;
/**/		}
/**/		if (gridClass.features[gridClass.FEATUREHELP])
/**/		if (GUI.Button(new Rect(5, 60, 130, 40), "Online Help"))
/**/		{
/**/			doShowInstructions = !doShowInstructions;
/**/			if (doShowInstructions)
/**/				LaunchHelp();
/**/			doShowHelp = false;
/**/		}
/**/	}
/**/	
/**/	public virtual void InputRegistration()
/**/	{
/**/		if (regWindowID < 0)
/**/			regWindowID = GetWindowID();
/**/		regWindowRect = GUI.Window(regWindowID, regWindowRect, GameRegistration, "Register");
/**/		SetGUIRectVisibility(GUIRECTREGWINDOW, regWindowRect, true);
/**/	}
/**/	
/**/	public virtual void GameRegistration(int regWindowID)
/**/	{
/**/		GUI.Label(new Rect(5, 20, 50, 20), "Email:");
/**/		iEmail = GUI.TextField(new Rect(60, 20, 175, 20), iEmail);
/**/		GUI.Label(new Rect(5, 45, 50, 20), "Receipt:");
/**/		iReceipt = GUI.TextField(new Rect(60, 45, 175, 20), iReceipt);
/**/		GUI.Label(new Rect(5, 70, 50, 20), "Key:");
/**/		iKey = GUI.TextField(new Rect(60, 70, 175, 20), iKey);
/**/		if (GUI.Button(new Rect(60, 120, 85, 40), "Apply"))
/**/		{
/**/			if (String.Equals(iKey, "KEYGEN_CODE_PLACEHOLDER"))
/**/				isKeyGenning = true;
/**/			else
/**/				isAuthorizing = true;
/**/		}
/**/		if (GUI.Button(new Rect(150, 120, 85, 40), "Close"))
/**/		{
/**/			isKeyGenning = false;
/**/			isKeyGenningDone = false;
/**/			isAuthorizing = false;
/**/			isAuthorizingDone = false;
/**/			doShowRegistration = false;
/**/			iEmail = string.Empty;
/**/			iReceipt = string.Empty;
/**/			iKey = string.Empty;
/**/			oKey = string.Empty;
/**/		}
/**/		if (iEmail.Length != 0 && iReceipt.Length != 0 && iKey.Length != 0 && isAuthorizing)
/**/		{
/**/			isAuthorized = gridClass.AuthorizeUser(iKey, iEmail, iReceipt);
/**/			isAuthorizingDone = true;
/**/		}
/**/		else if (iEmail.Length != 0 && iReceipt.Length != 0 && isKeyGenning)
/**/		{
/**/			oKey = gridClass.GenerateProductKey(iEmail, iReceipt);
/**/			isKeyGenningDone = true;
/**/		}
/**/		isKeyGenning = false;
/**/		isAuthorizing = false;
/**/		if (isAuthorizingDone && isAuthorized)
/**/		{
/**/			GUI.Label(new Rect(100, 100, 200, 20), "Authorization Success!");
/**/			gridClass.RefreshLicenseInfo();	// Redefine as registered
/**/			RefreshAboutGame();
/**/		}
/**/		else if (isAuthorizingDone && !isAuthorized)
/**/		{
/**/			GUI.Label(new Rect(100, 100, 200, 20), "Authorization Failure!");
/**/			gridClass.RefreshLicenseInfo();
/**/			RefreshAboutGame();
/**/		}
/**/		if (isKeyGenningDone && oKey.Length != 0)
/**/		{
/**/			iKey = oKey;
/**/			GUI.Label(new Rect(5, 100, 200, 20), "Key generated!");
/**/		}
/**/		else if (isKeyGenningDone && oKey.Length == 0)
/**/			GUI.Label(new Rect(5, 100, 200, 20), "Keygen failed!");
/**/	}
/**/	
/**/	public virtual void InitSave()
/**/	{
/**/		date = System.DateTime.Now;
/**/		saveGameName = "Save " + date.Year + "-" + date.Month.ToString("d2") + "-" + date.Day.ToString("d2") + " " + date.Hour.ToString("d2") + "." + date.Minute.ToString("d2") + ".RS3D";	// Default game name by timestamp
/**/		autoSaveGameName = "AutoSave " + date.Year + "-" + date.Month.ToString("d2") + "-" + date.Day.ToString("d2") + " " + date.Hour.ToString("d2") + "." + date.Minute.ToString("d2") + ".RS3D";	// Default game name by timestamp
/**/		picked = false;
/**/		replaceGameName = string.Empty;
/**/	}
/**/	
/**/	public virtual void InputSaveGame()
/**/	{
/**/		if (saveWindowID < 0)
/**/			saveWindowID = GetWindowID();
/**/		saveWindowRect = GUI.Window(saveWindowID, saveWindowRect, SaveGameName, "Save Game");
/**/		SetGUIRectVisibility(GUIRECTSAVEWINDOW, saveWindowRect, true);
/**/	}
/**/	
/**/	public virtual void SaveGameName(int saveWindowID)
/**/	{
/**/		int i;
/**/		int j;
/**/		String buttonLabel = null;
/**/		GUI.enabled = true;
/**/		GUI.Label(new Rect(5, 20, 50, 20), "Name:");
/**/		if (gameName == string.Empty)
/**/			gameName = saveGameName;
/**/		gameName = GUI.TextField(new Rect(60, 20, 175, 20), gameName);
/**/		if (!(gameName == null || gameName.Length == 0))
/**/		{
/**/			iExt = gameName.LastIndexOf(".RS3D");
/**/			if (iExt < 0 || (iExt > 0 && gameName.Length - iExt > 5))	// No extension or weird extension? Add default extension
/**/			{
/**/				gameName = gameName + ".RS3D";
/**/	        	iExt = gameName.IndexOf(".RS3D");
/**/			}
/**/			else
/**/			{
/**/				tempName = string.Empty;
/**/				for (i = 0; i < gameName.Length; i++)
/**/				{
/**/					if (validNameChars.IndexOf(gameName[i]) >= 0)
/**/						tempName += gameName[i];
/**/				}
/**/				gameName = tempName;
/**/			}
/**/		}
/**/		if (savedGameCount-autoSavedGameCount >= 5 && !picked)
/**/			{
/**/				buttonLabel = "Select Save Game Slot";	// Preempt settings with pick one prompt when at 5 saved game limit
/**/				replaceGameName = string.Empty;
/**/			}
/**/		else
/**/				buttonLabel = "> "+gameName+" <";
/**/		showList = savedGameCount-autoSavedGameCount > 0;
/**/		listEntry = -1;
/**/		if (Popup.List(new Rect(5, 40, 230, 40), ref showList, ref listEntry, new GUIContent(buttonLabel), saveList, listStyle))
/**/		{
/**/			for(j = 0; j < (savedGameCount-autoSavedGameCount); j++)
/**/			{
/**/				if (j == listEntry && !(string.IsNullOrEmpty(saveList[j].text)))
/**/				{
/**/					replaceGameName = saveList[j].text;
/**/					picked = true;
/**/					Debug.Log("SavedGame.SaveGameName: Replacing: "+replaceGameName);
/**/					break;
/**/				}
/**/			}
/**/		}
/**/		if (savedGameCount-autoSavedGameCount >= 5 && !picked)
/**/			GUI.enabled = false;
/**/		if (GUI.Button(new Rect(60, 210, 85, 40), "Save"))
/**/		{
/**/			saveGameName = gameName;
/**/			SaveGame();
/**/			gameName = string.Empty;
/**/			tempName = string.Empty;
/**/		}
/**/		GUI.enabled = true;
/**/		if (GUI.Button(new Rect(150, 210, 85, 40), "Close"))
/**/		{
/**/			doShowSaveGame = false;
/**/			gameName = string.Empty;
/**/			tempName = string.Empty;
/**/		}
/**/	}
/**/	
/**/	public virtual void InitLoad()
/**/	{
/**/		files = Directory.GetFiles(Application.persistentDataPath + "/", "*.RS3D");
/**/		DirectoryInfo d;
/**/		d = new DirectoryInfo(Application.persistentDataPath + "/");
/**/		fileInfos = d.GetFiles("*.RS3D");
/**/		savedGameCount = fileInfos.Length;
/**/		int i = 0;
/**/		int j = 0;
/**/		autoSavedGameCount = 0;
/**/		list = new GUIContent[fileInfos.Length];
/**/		foreach(FileInfo fileInfo in fileInfos)	// First pass to determine AutoSave file count: May be 0 or 1 of these files, below
/**/		{
/**/			list[i] = new GUIContent( fileInfo.Name);
/**/			if (list[i].text.StartsWith("AutoSave"))
/**/			{
/**/				autoReplaceGameName = list[i].text;
/**/				autoSavedGameCount = 1;
/**/				Debug.Log("GUI.InitLoad: autoReplaceGameName="+autoReplaceGameName);
/**/			}
/**/			i += 1;
/**/		}
/**/		saveList = new GUIContent[fileInfos.Length - autoSavedGameCount];	// Remove any AutoSave from list that show up when saving manually
/**/		foreach(FileInfo fileInfo in fileInfos)	// Second pass to remove AutoSave from saveList: the list to show up when saving manually
/**/		{
/**/			if (!(fileInfo.Name.StartsWith("AutoSave")))
/**/			{
/**/				saveList[j] = new GUIContent( fileInfo.Name);
/**/				j++;
/**/			}
/**/		}
/**/		if (listStyle != null)
/**/			Destroy(listStyle.hover.background);	// The last list's hover texture is replaced below
/**/		listStyle = new GUIStyle();
/**/		listStyle.normal.textColor = Color.white;
/**/		Texture2D tex = new Texture2D(2, 2);
/**/		Color[] pix = new Color[4];
/**/		for (int k = 0; k < pix.Length; k++)
/**/		{
/**/			pix[k] = Color.white;
/**/		}
/**/		tex.SetPixels(pix);
/**/		tex.Apply();
/**/		listStyle.hover.background = tex;
/**/		listStyle.onHover.background = tex;
/**/		listStyle.padding.left = listStyle.padding.right = listStyle.padding.top = listStyle.padding.bottom = 5;
/**/	}
/**/	
/**/	public virtual void InputLoadGame()
/**/	{
/**/		if (loadWindowID < 0)
/**/			loadWindowID = GetWindowID();
/**/		loadWindowRect = GUI.Window(loadWindowID, loadWindowRect, LoadGameName, "Load Game");
/**/		SetGUIRectVisibility(GUIRECTLOADWINDOW, loadWindowRect, true);
/**/	}
/**/	
/**/	public virtual void LoadGameName(int loadWindowID)
/**/	{
/**/		int j = 0;
/**/		String buttonLabel = null;
/**/		if (savedGameCount > 0 && !picked)	// If game is not selected yet
/**/			buttonLabel = "Select Saved Game";
/**/		else								// Else don't allow selection until another load has been done
/**/			buttonLabel = "> "+saveGameName+" <";
/**/		showList = savedGameCount > 0;
/**/		if (Popup.List(new Rect(5, 20, 230, 40), ref showList, ref listEntry, new GUIContent(buttonLabel), list, listStyle))
/**/		{
/**/			picked = true;	// Allow selection: Only 1 selection can be done with each load
/**/			saveGameName = string.Empty;
/**/			foreach(FileInfo fileInfo in fileInfos)
/**/			{
/**/				if (j == listEntry)
/**/					saveGameName = fileInfo.Name;	// Game load name is selected from this list
/**/				j++;
/**/			}
/**/			Debug.Log("SavedGame.LoadGameName: Picked: "+saveGameName);
/**/		}
/**/		if (GUI.Button(new Rect(60, 215, 85, 40), "Load"))	// Load button
/**/			LoadGame();
/**/		if (GUI.Button(new Rect(150, 215, 85, 40), "Close"))	// Close button
/**/			doShowLoadGame = false;
/**/	}
/**/	
/**/	public virtual void InputPlayGame()
/**/	{
/**/		if (playWindowID < 0)
/**/			playWindowID = GetWindowID();
/**/		playWindowRect = GUI.Window(playWindowID, playWindowRect, PlayGame, "Play Game");
/**/		SetGUIRectVisibility(GUIRECTPLAYWINDOW, playWindowRect, true);
/**/	}
/**/	
/**/	public virtual void PlayGame(int playWindowID)
/**/	{
/**/		int buttonCounter = 0;
/**/		int buttonX = 0;
/**/		int buttonY = 0;
/**/		int gameLaunch;
/**/		GUI.enabled = true;
/**/		buttonX = buttonB;
/**/		buttonCounter++;
/**/		buttonY = windowHeaderH + buttonB + (buttonCounter-1) * buttonH;
/**/		if (GUI.Button(new Rect(buttonX, buttonY, buttonW, buttonH), GAMENAME[EASY]+" Game"))
/**/		{
/**/	    	GAMETYPE = EASY;
/**/			if (!doGame)
/**/				gameLaunch = GridClass.GAMESTART;
/**/			else
/**/				gameLaunch = GridClass.GAMEANOTHER;
/**/			StartGame(gameLaunch);
/**/		}
/**/		buttonCounter++;
/**/		buttonY = windowHeaderH + buttonB + (buttonCounter-1) * buttonH;
/**/		if (GUI.Button(new Rect(buttonX, buttonY, buttonW, buttonH), GAMENAME[MEDIUM]+" Game"))
/**/		if (gridClass.features[gridClass.FEATUREBUYNOW] && !GridClass.isRegistered)
/**/			doShowUpSell = true;
/**/		else
/**/		{
/**/			GAMETYPE = MEDIUM;
/**/			if (!doGame)
/**/				gameLaunch = GridClass.GAMESTART;
/**/			else
/**/				gameLaunch = GridClass.GAMEANOTHER;
/**/			StartGame(gameLaunch);
/**/		}
/**/		buttonCounter++;
/**/	    buttonY = windowHeaderH + buttonB + (buttonCounter-1) * buttonH;
/**/		if (GUI.Button(new Rect(buttonX, buttonY, buttonW, buttonH), GAMENAME[HARD]+" Game"))
/**/		if (gridClass.features[gridClass.FEATUREBUYNOW] && !GridClass.isRegistered)
/**/			doShowUpSell = true;
/**/		else
/**/		{
/**/			GAMETYPE = HARD;
/**/			if (!doGame)
/**/				gameLaunch = GridClass.GAMESTART;
/**/			else
/**/				gameLaunch = GridClass.GAMEANOTHER;
/**/			StartGame(gameLaunch);
/**/		}
/**/		GUI.enabled = doGame;
/**/		buttonCounter++;
/**/		buttonY = windowHeaderH + buttonB + (buttonCounter-1) * buttonH;
/**/		if (GUI.Button(new Rect(buttonX, buttonY, buttonW, buttonH), "Restart Game"))
/**/		{
/**/			gameLaunch = GridClass.GAMERESTART;
/**/			StartGame(gameLaunch);
/**/		}
/**/		buttonCounter++;
/**/		buttonY = windowHeaderH + buttonB + (buttonCounter-1) * buttonH;
/**/		if (GUI.Button(new Rect(buttonX, buttonY, buttonW, buttonH), "Save Game"))
/**/		{
/**/			doShowSaveGame = !doShowSaveGame;
/**/			if (doShowSaveGame)
/**/				InitSave();
/**/		}
/**/		if (doShowSaveGame)
/**/		{
/**/			doShowMore = false;
/**/			doShowRate = false;
/**/			doShowHelp = false;
/**/			doShowPause = false;
/**/			doShowAboutGame = false;
/**/			doShowUpSell = false;
/**/			doShowMarketing = false;
/**/			doShowRegistration = false;
/**/			doShowSettings = false;
/**/			doShowLoadGame = false;
/**/			InputSaveGame();
/**/		}
/**/		else
/**/			SetGUIRectVisibility(GUIRECTSAVEWINDOW, saveWindowRect, false);
/**/		GUI.enabled = savedGameCount>0;
/**/		buttonCounter++;
/**/		buttonY = windowHeaderH + buttonB + (buttonCounter-1) * buttonH;
/**/		if (GUI.Button(new Rect(buttonX, buttonY, buttonW, buttonH), "Load Game"))
/**/			doShowLoadGame = !doShowLoadGame;
/**/		if (doShowLoadGame)
/**/		{
/**/			doShowMore = false;
/**/			doShowRate = false;
/**/			doShowHelp = false;
/**/			doShowPause = false;
/**/			doShowAboutGame = false;
/**/			doShowUpSell = false;
/**/			doShowMarketing = false;
/**/			doShowRegistration = false;
/**/			doShowSettings = false;
/**/			doShowSaveGame = false;
/**/			InputLoadGame();
/**/		}
/**/		else
/**/			SetGUIRectVisibility(GUIRECTLOADWINDOW, loadWindowRect, false);
/**/		GUI.enabled = true;
/**/	}
/**/	
/**/	public virtual void InputShortcuts()
/**/	{
/**/		if (doInputShortcuts)
/**/		{
/**/			shortcutsWindowRectX = Screen.width - shortcutsWindowRectW;
/**/			shortcutsWindowRect = new Rect(shortcutsWindowRectX, shortcutsWindowRectY, shortcutsWindowRectW, shortcutsWindowRectH);
/**/			if (shortcutsWindowID < 0)
/**/				shortcutsWindowID = GetWindowID();
/**/			shortcutsWindowRect = GUI.Window(shortcutsWindowID, shortcutsWindowRect, Shortcuts, "Shortcuts");
/**/			SetGUIRectVisibility(GUIRECTSHORTCUTSWINDOW, shortcutsWindowRect, true);
/**/		}
/**/		else
/**/			SetGUIRectVisibility(GUIRECTSHORTCUTSWINDOW, shortcutsWindowRect, false);
/**/	}
/**/	
/**/	public virtual void Shortcuts(int shortcutsWindowID)
/**/	{
/**/		int regionWidth = 100;
/**/		int regionHeight= 40;
/**/		int regionX = 5;
/**/		int regionY = 20;
/**/		int regionDeltaY = 0;
/**/		shortcutsWindowRectH = 165;
/**/		if (gridClass.features[gridClass.FEATURETIMER])
/**/			ShowTimer();
/**/		if (gridClass.features[gridClass.FEATURETIMER] && showTimer)
/**/			regionDeltaY += regionHeight + regionHeight/2;
/**/		else
/**/			shortcutsWindowRectH = 105;
/**/		if (gridClass.features[gridClass.FEATUREFULLSCREEN])
/**/		{
/**/			if (Screen.fullScreen)
/**/				fullscreenText = fullscreenFalse;
/**/			else
/**/				fullscreenText = fullscreenTrue;
/**/			if (GUI.Button(new Rect(regionX, regionY + regionDeltaY, regionWidth, regionHeight), fullscreenText))
/**/				Screen.fullScreen = !Screen.fullScreen;
/**/			regionDeltaY += regionHeight;
/**/		}
/**/		else
/**/		{
/**/			shortcutsWindowRectH -= regionHeight;
/**/			shortcutsWindowRect.height = shortcutsWindowRectH;
/**/			SetGUIRectVisibility(GUIRECTSHORTCUTSWINDOW, shortcutsWindowRect, true);
/**/		}
/**/		if (GridClass.doLeveller) keepLevelText = keepLevelFalse; else keepLevelText = keepLevelTrue;
/**/		if (gridClass.features[gridClass.FEATURETILT])
/**/		if (GUI.Button(new Rect(regionX, regionY + regionDeltaY, regionWidth, regionHeight), keepLevelText))
/**/			gridClass.SetLeveller(!GridClass.doLeveller);
/**/	}
/**/	
/**/	public virtual void ShowTimer()
/**/	{
/**/		int regionWidth = 100;
/**/		int regionHeight= 40;
/**/		int regionX = 5;
/**/		int regionY = 20;
/**/		int regionDeltaY = 0;
/**/		int hours = 0;
/**/		int minutes = 0;
/**/		int seconds = 0;
/**/		float remainTime = 0;
/**/		if (!timerPause)	// The game time runs on while the timer is hidden
/**/		{
/**/			guiTime = Time.time - startTime - pauseTime;
/**/			if (debugTimer)
/**/				guiTime = debugTimeSeconds;	// Faked out when true
/**/			remainTime = guiTime;
/**/			hours = (int)(guiTime/3600);
/**/			remainTime = guiTime - hours*3600;
/**/			minutes = (int)(remainTime/60);
/**/			remainTime -= minutes*60;
/**/			seconds = (int)(remainTime%60);
/**/			textTime = String.Format ("{0:00}:{1:00}:{2:00}",hours,minutes,seconds);
/**/		}
/**/		if (showTimer)
/**/		{
/**/			timerLabelRect = new Rect (regionX + regionWidth/4, regionY + regionDeltaY, regionWidth, regionHeight);
/**/			GUI.Label(timerLabelRect, textTime);
/**/			SetGUIRectVisibility(GUIRECTTIMERLABEL, timerLabelRect, true);
/**/			regionDeltaY += regionHeight/2;
/**/			if (GUI.Button(new Rect(regionX, regionY + regionDeltaY, regionWidth, regionHeight), timerPauseText))
/**/			{
/**/				timerPause = !timerPause;
/**/				if (GridClass.gameWon)
/**/					timerPause = true;
/**/				DoPause(timerPause);
/**/			}
/**/		}
/**/		else
/**/			SetGUIRectVisibility(GUIRECTTIMERLABEL, timerLabelRect, false);
/**/	}
/**/	
/**/	public virtual void DoPause (bool pause)
/**/	{
/**/		if (pause)
/**/		{
/**/			if (GridClass.gameWon)
/**/				timerPauseText = "Game Won";
/**/			else
/**/			{
/**/				pauseStartTime = Time.time;
/**/				timerPauseText = "Resume";
/**/			}
/**/			GridClass.gamePaused = true;
/**/			doShowPause = true;
/**/		}
/**/		else if (!GridClass.gameWon)
/**/		{
/**/			if (pauseStartTime != 0)
/**/			{
/**/				pauseEndTime = Time.time;
/**/				pauseTime += (pauseEndTime - pauseStartTime);
/**/				pauseStartTime = 0;
/**/			}
/**/			timerPauseText = "Pause";
/**/			GridClass.gamePaused = false;
/**/			doShowPause = false;
/**/		}
/**/	}
/**/	
/**/	public virtual void InputNumbers()
/**/	{
/**/		int inputNumber = -1;
/**/		CubeClass cubeClass = null;
/**/		int sH = Screen.height;
/**/		int sW = Screen.width;
/**/		int boxW = buttonH;
/**/		int boxH = buttonH;
/**/		int boxSpaceW = 0;
/**/		int cursorX = 0;
/**/		int cursorY = 0;
/**/		int numberRectW = 0;
/**/		String label = null;
/**/		int rectX;
/**/		int rectY;
/**/		int rectW;
/**/		int rectH;
/**/		Rect input;
/**/		if (doInputNumbers)
/**/		{
/**/			cursorX = sW/2 - (n + 1) * (boxW + boxSpaceW) / 2;
/**/			cursorY = sH - (boxSpaceW + boxH);
/**/			rectX = cursorX;
/**/			rectY = cursorY;
/**/			for (int i = 0; i <= n; i++)
/**/			{
/**/				if (i == 0)
/**/				{
/**/					if (GridClass.doAutoNotes)
/**/						label = "*";
/**/				}
/**/				else
/**/					label = string.Empty+i;
/**/				if ((i == 0 && GridClass.doAutoNotes) || i > 0)	// Don't display zero number button on manual notes mode
/**/				{
/**/					input = new Rect(cursorX + numberRectW, cursorY, boxW, boxH);	// Create user entry number
/**/			    	if (GUI.Button(input, label))
/**/			    	{
/**/			    		if (!timerPause)
/**/			    		inputNumber = i;
/**/			    	}
/**/				}
/**/		        numberRectW += boxSpaceW + boxW;	// Tally columns in one row
/**/			}
/**/			if (inputNumber > 0 && GridClass.selectedCube)
/**/			{
/**/				cubeClass = (CubeClass)GridClass.selectedCube.GetComponent(typeof(CubeClass));
/**/				cubeClass.SetNumber(inputNumber);
/**/			}
/**/			else if (inputNumber == 0)
/**/				gridClass.SetAutoFill();
/**/			rectW = numberRectW + (boxSpaceW + boxW);
/**/			rectH = boxH;
/**/			inputNumbersRect = new Rect(rectX, rectY, rectW, rectH);
/**/			SetGUIRectVisibility(GUIRECTNUMBERSINPUT, inputNumbersRect, true);
/**/		}
/**/		else
/**/			SetGUIRectVisibility(GUIRECTNUMBERSINPUT, inputNumbersRect, false);
/**/	}
/**/	
/**/	public virtual void InputNotes()
/**/	{
/**/		int inputNote = 0;
/**/		CubeClass cubeClass = null;
/**/		int sH = Screen.height;
/**/		int sW = Screen.width;
/**/		int boxW = buttonH;
/**/		int boxH = buttonH;
/**/		int boxSpaceH = 0;
/**/		int cursorX = 0;
/**/		int cursorY = 0;
/**/		int notesRectW = 0;
/**/		int notesRectH = 0;
/**/	string hidden = "Show Notes";
/**/	string showing = "Hide Notes";
/**/		string label = null;
/**/		int rectX;
/**/		int rectY;
/**/		int rectW;
/**/		int rectH;
/**/		Rect input;
/**/		if (doInputNotes)
/**/		{
/**/			cursorX = (int)(sW - n / nSqrt * (boxW + boxSpaceH));
/**/			cursorY = (int)(sH - (n / nSqrt + 1) * (boxW + boxSpaceH));
/**/			rectX = cursorX;
/**/			rectY = cursorY;
/**/			if (doShowNotes)
/**/				label = showing;
/**/			else
/**/				label = hidden;
/**/			input = new Rect(cursorX, cursorY, Mathf.FloorToInt(n / nSqrt * (boxW + boxSpaceH)), boxH);
/**/			if (gridClass.features[gridClass.FEATURENOTES])
/**/		    if (GUI.Button(input, label))
/**/		    {
/**/		    if (!timerPause)
/**/		    {
/**/		    	doShowNotes = !doShowNotes;
/**/		    	gridClass.SetNotesVisibility(doShowNotes);
/**/		    }
/**/		    }
/**/			cursorY += boxSpaceH + boxW;
/**/			for (int i = 1; i <= n; i++)
/**/			{
/**/		        input = new Rect(cursorX + notesRectW, cursorY + notesRectH, boxW, boxH);	// Create user entry number: Compute each frame to overcome dependency on 3D window
/**/		    	if (GUI.Button(input, string.Empty+i))
/**/		    	{
/**/		    	if (!timerPause)
/**/		    		inputNote = i;
/**/		    	}
/**/		        if (i % nSqrt == 0)
/**/		        {
/**/		        	notesRectW = 0;
/**/		        	notesRectH += boxSpaceH + boxW;
/**/		        }
/**/		        else
/**/		        	notesRectW += boxSpaceH + boxW;	// Tally columns in one row
/**/			}
/**/			if (inputNote != 0 && GridClass.selectedCube)
/**/			{
/**/				cubeClass = (CubeClass)GridClass.selectedCube.GetComponent(typeof(CubeClass));
/**/				cubeClass.SetNote(inputNote, CubeClass.INPUT_MANUAL);
/**/			}
/**/			rectW = (int)(nSqrt * (boxSpaceH + boxW));
/**/			rectH = (int)(nSqrt * (boxSpaceH + boxW) + boxW);
/**/			inputNotesRect = new Rect(rectX, rectY, rectW, rectH);
/**/			SetGUIRectVisibility(GUIRECTNOTESINPUT, inputNotesRect, true);
/**/		}
/**/		else
/**/			SetGUIRectVisibility(GUIRECTNOTESINPUT, inputNotesRect, false);
/**/	}
/**/	
/**/	/******** Toggle current Slice, or Level, or Face based upon keyboard combination ********/
/**/	/******** The Mac, Web platforms only support 1 Fire1 input, all other platforms support 3 Fire# inputs (The Fire1,Fire2,Fire3 are Mac equivalents of Control- Option- Command-) ********/
/**/	/******** Escape reveals all layers ********/
/**/	public virtual void InputLayersKeyboard()	// Windows and Mac inputs
/**/	{
/**/		Event e = Event.current;
/**/		int keyboardInput = 0;
/**/		bool keyFace = false;
/**/		bool keyLevel = false;
/**/		bool keySlice = false;
/**/		bool doShift = false;
/**/		if (e.isKey)
/**/		{
/**/			if (Input.GetKey("left shift") || Input.GetKey("right shift"))
/**/			{
/**/				doShift = true;
/**/			}
/**/			if (Input.GetKey("x") || Input.GetAxis("Fire1") != 0)
/**/			{
/**/				keySlice = true;
/**/			}
/**/			else if (Input.GetKey("c") || Input.GetAxis("Fire2") != 0)
/**/			{
/**/				keyLevel = true;
/**/			}
/**/			else if (Input.GetKey("v") || Input.GetAxis("Fire3") != 0)
/**/			{
/**/				keyFace = true;
/**/			}
/**/			if (Input.GetKey(KeyCode.Escape))	// Reveal all layers for the current puzzle
/**/			if (!timerPause || (timerPause && GridClass.gameWon))
/**/			{
/**/				ResetGridLayers();
/**/				gridClass.Init(GridClass.gameWon);
/**/			}
/**/			keyboardInput = UnityBuiltins.parseInt(e.character)-48;	// The character on keyboard event as integer with zero substraction to convert ascii
/**/			if (keyboardInput == 0)
/**/				if (keySlice || keyLevel || keyFace)
/**/					ToggleAllLayers();
/**/			if (keyboardInput >= 1 && keyboardInput <= n)
/**/				if (keySlice)
/**/				{
/**/					GridClass.Slice[keyboardInput] = !((bool)GridClass.Slice[keyboardInput]);
/**/					GridClass.isLayerVisibilityEvent = true;
/**/				}
/**/				else if (keyLevel)
/**/				{
/**/					GridClass.Level[keyboardInput] = !((bool)GridClass.Level[keyboardInput]);
/**/					GridClass.isLayerVisibilityEvent = true;
/**/				}
/**/				else if (keyFace)
/**/				{
/**/					GridClass.Face[keyboardInput] = !((bool)GridClass.Face[keyboardInput]);
/**/					GridClass.isLayerVisibilityEvent = true;
/**/				}
/**/		}
/**/	}
/**/	
/**/	/******** Toggle the Slice/Level/Face trace monitor arrays to all off or all on ********/
/**/	public virtual void ToggleAllLayers()
/**/	{
/**/		int i;
/**/		GridClass.doToggleAllLayers = true;
/**/		GridClass.isLayerVisibilityEvent = true;
/**/		for (i = 1; i <= n; i++)
/**/		{
/**/			tsOn[i] = !tsOn[i];
/**/			tlOn[i] = !tlOn[i];
/**/			tfOn[i] = !tfOn[i];
/**/			GridClass.Slice[i] = !((bool)GridClass.Slice[i]);
/**/			GridClass.Level[i] = !((bool)GridClass.Level[i]);
/**/			GridClass.Face[i] = !((bool)GridClass.Face[i]);
/**/		}
/**/	}
/**/	
/**/	/******** Show all grid cube layers ********/
/**/	public virtual void ResetGridLayers()
/**/	{
/**/		int i;
/**/		GridClass.isLayerVisibilityEvent = true;
/**/		for(i=1; i<=n; i++)
/**/		{
/**/			GridClass.Slice[i] = true;
/**/			GridClass.Level[i] = true;
/**/			GridClass.Face[i] = true;
/**/			GridClass.SlicePrevious[i] = false;
/**/			GridClass.LevelPrevious[i] = false;
/**/			GridClass.FacePrevious[i] = false;
/**/			tsOn[i] = true;
/**/			tlOn[i] = true;
/**/			tfOn[i] = true;
/**/		}
/**/		doGameWon = false;
/**/	}
/**/	
/**/	public virtual void InputLayersGUI()	// iPhone GUI control inputs
/**/	{
/**/		int vp = 0;
/**/		int toggledFace = 0;
/**/		int toggledLevel = 0;
/**/		int toggledSlice = 0;
/**/		int sH = Screen.height;
/**/		int layerLabelH = buttonH * 3/4;
/**/		int layerLabelW = buttonH * 3/4;
/**/		int layerSpace = 0;
/**/		int layerButtonCursorX = 0;
/**/		int layerButtonCursorY = 0;
/**/		int layerCounter = 0;
/**/		int sliceX = 0;
/**/		int levelX = 0;
/**/		int faceX = 0;
/**/		int layerPad = buttonH * 1/4;
/**/		int buttonSpaceW = 5;
/**/		int buttonSpaceH = 4;
/**/		bool sliceWasOn = true;
/**/		bool levelWasOn = true;
/**/		bool faceWasOn = true;
/**/		bool sliceIsOn = true;
/**/		bool levelIsOn = true;
/**/		bool faceIsOn = true;
/**/		int rectX = 0;
/**/		int rectY = 0;
/**/		int rectW = 0;
/**/		int rectH = 0;
/**/		if (doInputLayers)
/**/		{
/**/			layerButtonCursorX = layerSpace;
/**/			layerButtonCursorY = (int)(sH - (n+1.5f)*(layerLabelH + layerSpace));
/**/			rectX = layerButtonCursorX;
/**/			rectY = layerButtonCursorY;
/**/			sliceX = (int)(1.5f*buttonSpaceW);
/**/			layerCounter = layerPad;	// pad the labels
/**/			for (vp = 1; vp <= n; vp++)
/**/			{
/**/				layerCounter += layerLabelH + layerSpace;
/**/				GUI.Label(new Rect(layerButtonCursorX + buttonSpaceH + sliceX, layerButtonCursorY + layerCounter, layerLabelW, layerLabelH), string.Empty+vp);
/**/			}
/**/			sliceX = layerPad;
/**/			if (GUI.Button(new Rect(layerButtonCursorX + sliceX - layerPad, layerButtonCursorY, layerLabelW, layerLabelH), "+"))	// Restart game layers
/**/			if (!timerPause || (timerPause && GridClass.gameWon))
/**/			{
/**/				ResetGridLayers();
/**/				gridClass.Init(GridClass.gameWon);
/**/			}
/**/			sliceX += layerLabelW + layerSpace;
/**/			if (GUI.Button(new Rect(layerButtonCursorX + sliceX - layerPad, layerButtonCursorY, layerLabelW, layerLabelH), "S"))	// Reveal/hide all other slices or return
/**/			if (!timerPause || (timerPause && GridClass.gameWon))
/**/				ToggleAllLayers();
/**/			levelX = sliceX + layerLabelW + layerSpace;
/**/			if (GUI.Button(new Rect(layerButtonCursorX + levelX - layerPad, layerButtonCursorY, layerLabelW, layerLabelH), "L"))	// Reveal/hide all other levels or return
/**/			if (!timerPause || (timerPause && GridClass.gameWon))
/**/				ToggleAllLayers();
/**/			faceX = levelX + layerLabelW + layerSpace;
/**/			if (GUI.Button(new Rect(layerButtonCursorX + faceX - layerPad, layerButtonCursorY, layerLabelW, layerLabelH), "F"))	// Reveal/hide all other faces or return
/**/			if (!timerPause || (timerPause && GridClass.gameWon))
/**/				ToggleAllLayers();
/**/			layerCounter = layerPad;	// Pad the toggle buttons
/**/			layerButtonCursorX = 0;
/**/			for (vp = 1; vp <= n; vp++)
/**/			{
/**/				layerCounter += layerLabelH + layerSpace;
/**/				sliceWasOn = tsOn[vp];
/**/				sliceIsOn = GUI.Toggle(new Rect(layerButtonCursorX + sliceX - 2, layerButtonCursorY + layerCounter, layerLabelW, layerLabelH), tsOn[vp], string.Empty);
/**/				if (!timerPause || (timerPause && GridClass.gameWon))
/**/				if (sliceIsOn != sliceWasOn)
/**/				{
/**/					tsOn[vp] = sliceIsOn;
/**/					toggledSlice = vp;
/**/					GridClass.isLayerVisibilityEvent = true;
/**/				}
/**/				levelWasOn = tlOn[vp];
/**/				levelIsOn = GUI.Toggle(new Rect(layerButtonCursorX + levelX - 2, layerButtonCursorY + layerCounter, layerLabelW, layerLabelH), tlOn[vp], string.Empty);
/**/				if (!timerPause || (timerPause && GridClass.gameWon))
/**/				if (levelIsOn != levelWasOn)
/**/				{
/**/					tlOn[vp] = levelIsOn;
/**/					toggledLevel = vp;
/**/					GridClass.isLayerVisibilityEvent = true;
/**/				}
/**/				faceWasOn = tfOn[vp];
/**/				faceIsOn = GUI.Toggle(new Rect(layerButtonCursorX + faceX - 2, layerButtonCursorY + layerCounter, layerLabelW, layerLabelH), tfOn[vp], string.Empty);
/**/				if (!timerPause || (timerPause && GridClass.gameWon))
/**/				if (faceIsOn != faceWasOn)
/**/				{
/**/					tfOn[vp] = faceIsOn;
/**/					toggledFace = vp;
/**/					GridClass.isLayerVisibilityEvent = true;
/**/				}
/**/			}
/**/			if (toggledSlice != 0)
/**/				GridClass.Slice[toggledSlice] = !((bool)GridClass.Slice[toggledSlice]);
/**/			else if (toggledLevel != 0)
/**/				GridClass.Level[toggledLevel] = !((bool)GridClass.Level[toggledLevel]);
/**/			else if (toggledFace != 0)
/**/				GridClass.Face[toggledFace] = !((bool)GridClass.Face[toggledFace]);
/**/			rectW = faceX - 2 + layerLabelW;	// Move right by the inputLayersRect width
/**/			rectH = layerCounter + layerLabelH;	// Move down by the inputLayersRect height
/**/			inputLayersRect = new Rect (rectX, rectY, rectW, rectH);
/**/			SetGUIRectVisibility(GUIRECTLAYERSINPUT, inputLayersRect, true);
/**/		}
/**/		else
/**/			SetGUIRectVisibility(GUIRECTLAYERSINPUT, inputLayersRect, false);
/**/	}
/**/	
/**/	public virtual void StartGame (int gameLaunch)
/**/	{
/**/		if (gameLaunch == GridClass.GAMESTART)
/**/		{
/**/			gridClass.StartGame(gameLaunch);
/**/			doGame = true;
/**/			doShowMenu = false;
/**/			startTime = Time.time;
/**/			autoSaveTime = 0;	// No save yet in this game
/**/			pauseStartTime = 0;
/**/			pauseEndTime = 0;
/**/			pauseTime = 0;
/**/			timerPause = false;
/**/			GridClass.gamePaused = false;
/**/			timerPauseText = "Pause";
/**/		}
/**/		else if (gameLaunch == GridClass.GAMERESTART || gameLaunch == GridClass.GAMEANOTHER || gameLaunch == GridClass.GAMERESUME)
/**/		{
/**/			GridClass.isResetting = true;
/**/			if (GridClass.doGame)
/**/			{
/**/				gridClass.StopGame();
/**/				ResetGridLayers();
/**/			}
/**/			GridClass.isResetting = false;
/**/			gridClass.StartGame(gameLaunch);
/**/			ResetGridLayers();
/**/			doGameWon = false;
/**/			doGame = true;
/**/			doShowMenu = false;
/**/			startTime = Time.time;
/**/			if (gameLaunch == GridClass.GAMERESUME)
/**/				startTime -= saveGameTime;
/**/			autoSaveTime = Time.time - startTime;	// Last saved at 0, or at the loaded game's time
/**/			pauseStartTime = 0;
/**/			pauseEndTime = 0;
/**/			pauseTime = 0;
/**/			timerPause = false;
/**/			GridClass.gamePaused = false;
/**/			timerPauseText = "Pause";
/**/		}
/**/	}
/**/	
/**/	public virtual void AutoSaveGame()
/**/	{
/**/		if (!doGame || doShowSaveGame)	// No autoSave if there is a save in progress, or no game in progress
/**/			return;
/**/		if (((guiTime-autoSaveTime) <= autoSaveInterval))	// No autoSave if there is an autoSave in the recent past
/**/			return;
/**/		autoSaveTime = guiTime;	// Reset the last save time to now
/**/		Debug.Log("GUI.AutoSaveGame at "+guiTime);
/**/		InitSave();
/**/		SaveGame(true);
/**/	}
/**/	
/**/	public virtual void SaveGame(bool auto)
/**/	{
/**/		if (auto)
/**/		{
/**/			doAutoSave = true;
/**/			SaveGame();	// File name will be from InitSave("AutoSave");
/**/			doAutoSave = false;
/**/		}
/**/	}
/**/	
/**/	public virtual void SaveGame()
/**/	{
/**/		gridClass.SaveGame(gridClass, this);
/**/		if (!doAutoSave)
/**/			doShowMenu = false;
/**/		InitLoad();	// Refresh file list metadata
/**/	}
/**/	
/**/	public virtual void LoadGame()
/**/	{
/**/		gridClass.LoadGame(gridClass, this);
/**/		doShowMenu = false;
/**/	}
/**/	
/**/	public virtual void ShowGameWon() { InputWin(); }
/**/	public virtual void ShowGamePaused () { InputPause(); }
/**/	
/**/	public virtual void QuitGame()
/**/	{
/**/		if (doGame)
/**/		{
/**/			gridClass.StopGame();
/**/			gridClass.Deinit();
/**/		}
/**/		Application.Quit();
/**/	}
/**/	
/**/	public virtual void Awake()
/**/	{
/**/		StartCoroutine(Main());	// Unity starts no Main in a C# script
/**/	}
/**/	
/**/	public virtual void Start() { Init(); }
/**/	
/**/	public virtual void RefreshAboutGame()
/**/	{
/**/	gameAbout = "\n";
/**/	gameAbout +=	"          ";	// Icon image appears here
/**/	gameAbout +=	"\n";		// Space under icon image
/**/	gameAbout +=	"\n";
/**/	gameAbout +=		"                v" + GridClass.version + "\n";
/**/	gameAbout +=	"\n";
/**/	gameAbout +=		"       Build " + GridClass.buildDate;
/**/	gameAbout +=		" " + GridClass.buildTime + "\n";
/**/	gameAbout +=	"\n";
/**/	gameAbout +=		"  " + GridClass.versionType + " -";
/**/	gameAbout +=		" " + GridClass.versionRights + "\n";
/**/	gameAbout +=	"\n";
/**/	if (GridClass.isRegistered && gridClass.features[gridClass.FEATUREREGISTER])
/**/	{
/**/	gameAbout +=	"           Registered to ";
/**/	gameAbout +=		"\n";
/**/	gameAbout +=	 	" " + GridClass.userEmail + "\n";
/**/	}
/**/	gameAbout +=	"\n";
/**/	gameAbout +=		"        " + GridClass.copyrightYear + "\n";
/**/	gameAbout +=		"        " + GridClass.copyrightHolder + "\n";
/**/	gameAbout +=		"        " + GridClass.website + "\n";
/**/	gameAbout +=		"        " + GridClass.usage + "\n";
/**/	}
/**/	
/**/	public virtual void CalcFrameRate()
/**/	{
/**/		timeleft -= Time.deltaTime;
/**/		accum += Time.timeScale/Time.deltaTime;
/**/		frames++;
/**/		if( timeleft <= 0.0 )
/**/		{
/**/			frameRate = accum / frames;
/**/			// DisplayText writes to the unity GUI Text overlay in the upper left hand corner of the window on any platform
/**/			guiText.text = ""+frameRate.ToString("f2");
/**/			timeleft = updateInterval;
/**/			accum = 0.0f;
/**/			frames = 0;
/**/		}
/**/	}
/**/	public virtual void ShowFrameRate()
/**/	{
/**/		int x;
/**/		int y;
/**/		int w;
/**/		int h;
/**/		w = 80;
/**/		x = Screen.width / 2 - w / 2;
/**/		y = 0;
/**/		h = 20;
/**/		GUI.Label(new Rect(x, y, w, h), "FPS: "+guiText.text);
/**/	}

/**/	public virtual void UpdateProductTypeDependencies()
/**/	{
/**/		// Redefine Shareware to Free or Pro status, note Pro results in an Upsell message in game
/**/		if (gridClass.BUILDTYPE == gridClass.BUILDMACSHAREWARE || gridClass.BUILDTYPE == gridClass.BUILDWINSHAREWARE)
/**/		if (GridClass.isRegistered)
/**/		{
/**/			gridClass.doVerifyLicense = true;
/**/			GridClass.productSuffix = GridClass.productSuffixPro;
/**/			upSellLink = upSellLinkShareware;
/**/			rateLink = rateLinkShareware;
/**/			rateImage = rateImagePro;
/**/			pauseImage = pauseImagePro;
/**/			if (gridClass.BUILDTYPE == gridClass.BUILDMACSHAREWARE)
/**/				moreLink = moreLinkMac;
/**/			else
/**/				moreLink = moreLinkWin;
/**/			winImage = winImagePro;
/**/		}
/**/		if (gridClass.BUILDTYPE == gridClass.BUILDMACSHAREWARE || gridClass.BUILDTYPE == gridClass.BUILDWINSHAREWARE)
/**/		if (!GridClass.isRegistered)
/**/		{
/**/			gridClass.doVerifyLicense = true;
/**/			GridClass.productSuffix = GridClass.productSuffixLite;
/**/			upSellLink = upSellLinkShareware;
/**/			rateLink = rateLinkShareware;
/**/			rateImage = rateImageLite;
/**/			pauseImage = pauseImageLite;
/**/			if (gridClass.BUILDTYPE == gridClass.BUILDMACSHAREWARE)
/**/				moreLink = moreLinkMac;
/**/			else
/**/				moreLink = moreLinkWin;
/**/			winImage = winImageLite;
/**/		}
/**/		if (gridClass.BUILDTYPE == gridClass.BUILDMACAPPSTOREPRO || gridClass.BUILDTYPE == gridClass.BUILDIOSAPPSTOREPRO)
/**/		{
/**/			gridClass.doVerifyLicense = false;
/**/			if (!initialized)
/**/			{
/**/				mainMenuWindowRectH -= buttonH * 2;	// Pro edition has two less buttons
/**/				mainMenuWindowRect = new Rect(mainMenuWindowRectX, mainMenuWindowRectY, mainMenuWindowRectW, mainMenuWindowRectH);
/**/				gameMenuMoreRectY -= buttonH * 2;	// Move remaining buttons up:
/**/				gameMenuRateRectY -= buttonH * 2; // Register, Tutorial
/**/				gameMenuAboutRectY -= buttonH * 2;	// More, Rate, About, Quit
/**/				gameMenuQuitRectY -= buttonH * 2;	//
/**/			}
/**/			GridClass.productSuffix = GridClass.productSuffixPro;
/**/			if (gridClass.BUILDTYPE == gridClass.BUILDMACAPPSTOREPRO)
/**/			{
/**/				upSellLink = upSellLinkMac;
/**/				moreLink = moreLinkMac;
/**/				rateLink = rateLinkMacPro;
/**/				rateImage = rateImagePro;
/**/				pauseImage = pauseImagePro;
/**/			}
/**/			else if (gridClass.BUILDTYPE == gridClass.BUILDIOSAPPSTOREPRO)
/**/			{
/**/				upSellLink = upSellLinkIOS;
/**/				moreLink = moreLinkIOS;
/**/				rateLink = rateLinkIOSPro;
/**/				rateImage = rateImageIOSPro;
/**/				pauseImage = pauseImageIOSPro;
/**/			}
/**/			winImage = winImagePro;
/**/		}
/**/		if (gridClass.BUILDTYPE == gridClass.BUILDMACAPPSTORELITE || gridClass.BUILDTYPE == gridClass.BUILDIOSAPPSTORELITE)
/**/		{
/**/			gridClass.doVerifyLicense = false;
/**/			doShowMarketing = false;
/**/			if (!initialized)
/**/			{
/**/				mainMenuWindowRectH -= buttonH * 1;	// Lite edition has on less button
/**/				mainMenuWindowRect = new Rect(mainMenuWindowRectX, mainMenuWindowRectY, mainMenuWindowRectW, mainMenuWindowRectH);
/**/				gameMenuMoreRectY -= buttonH * 1;	// Move remaining buttons up:
/**/				gameMenuRateRectY -= buttonH * 1; // Register, Tutorial
/**/				gameMenuAboutRectY -= buttonH * 1;	// More, Rate, About, Quit
/**/				gameMenuQuitRectY -= buttonH * 1;	//
/**/			}
/**/			GridClass.productSuffix = GridClass.productSuffixLite;
/**/			if (gridClass.BUILDTYPE == gridClass.BUILDMACAPPSTORELITE)
/**/			{
/**/				upSellLink = upSellLinkMac;
/**/				moreLink = moreLinkMac;
/**/				rateLink = rateLinkMacLite;
/**/				rateImage = rateImageLite;
/**/				pauseImage = pauseImageLite;
/**/			}
/**/			else if (gridClass.BUILDTYPE == gridClass.BUILDIOSAPPSTORELITE)
/**/			{
/**/				upSellLink = upSellLinkIOS;
/**/				moreLink = moreLinkIOS;
/**/				rateLink = rateLinkIOSLite;
/**/				rateImage = rateImageIOSLite;
/**/				pauseImage = pauseImageIOSLite;
/**/			}
/**/			winImage = winImageLite;
/**/		}
/**/		if (gridClass.BUILDTYPE == gridClass.BUILDWEBPLAYER)
/**/		{
/**/			gridClass.doVerifyLicense = false;
/**/			if (!initialized)
/**/			{
/**/				mainMenuWindowRectH -= buttonH * 2;	// Web player edition has 2 less buttons
/**/				mainMenuWindowRect = new Rect(mainMenuWindowRectX, mainMenuWindowRectY, mainMenuWindowRectW, mainMenuWindowRectH);
/**/				gameMenuMoreRectY -= buttonH * 1;	// Move remaining buttons up:
/**/				gameMenuRateRectY -= buttonH * 1; // Register
/**/				gameMenuAboutRectY -= buttonH * 1;	// More, Rate, About
/**/				playWindowButtonCount -= 2;
/**/				playWindowH = windowHeaderH + playWindowButtonCount*buttonH + buttonB*2;
/**/				playWindowRect = new Rect(playWindowX, playWindowY, playWindowW, playWindowH);
/**/			}
/**/			GridClass.productSuffix = GridClass.productSuffixLite;
/**/			upSellLink = upSellLinkWeb;
/**/			rateLink = rateLinkWeb;
/**/			rateImage = rateImageLite;
/**/			pauseImage = pauseImageLite;
/**/			moreLink = moreLinkWeb;
/**/			winImage = winImageLite;
/**/		}
/**/	}
/**/	
/**/	public virtual void Init()
/**/	{
/**/		n = GridClass.n;
/**/		nSqrt = GridClass.nSqrt;
/**/		rateImage = rateImageDefault;	// Default image for GetWebImage(rateLink, rateImage, 0, rateImageLoaded);
/**/		rateLink = rateLinkMacLite;	// Through UpdateProductTypeDependencies, rateLink reflects the best URL
/**/		pauseImage = pauseImageDefault;	// Default image for GetWebImage(rateLink, rateImage, 0, rateImageLoaded);
/**/		winImage = winImageDefault;	// Default image for GetWebImage(rateLink, rateImage, 0, rateImageLoaded);
/**/		playWindowButtonCount = 6;	// 3 levels, Restart, Save, Load
/**/		playWindowX = mainMenuWindowRectW;
/**/		playWindowY = mainMenuWindowRectY + windowHeaderH + buttonB;
/**/		playWindowW = buttonW + buttonB*2;
/**/		playWindowH = windowHeaderH + playWindowButtonCount*buttonH + buttonB*2;
/**/		playWindowRect = new Rect(playWindowX, playWindowY, playWindowW, playWindowH);
/**/		UpdateProductTypeDependencies();
/**/		tsOn = new bool[n + 1];
/**/		tlOn = new bool[n + 1];
/**/		tfOn = new bool[n + 1];
/**/		for (int i=1; i <= n; i++)
/**/		{
/**/			tsOn[i] = true;
/**/			tlOn[i] = true;
/**/			tfOn[i] = true;
/**/		}
/**/		doShowMenu = true;
/**/		doShowNotes = true;
/**/		youWinStyle = new GUIStyle();
/**/		youWinStyle.fontSize = Mathf.FloorToInt(Screen.width/5);
/**/		youWinStyle.alignment = TextAnchor.MiddleCenter;
/**/		youWinLabelRect = new Rect(0, 0, Screen.width, Screen.height);
/**/		youWinPositiveX = true;
/**/		youWinPositiveY = true;
/**/		youWinCount = 0;
/**/		gamePausedStyle = new GUIStyle();
/**/		gamePausedStyle.fontSize = Mathf.FloorToInt(Screen.width/8);
/**/		gamePausedStyle.alignment = TextAnchor.MiddleCenter;
/**/		gamePausedLabelRect = new Rect(0, 0, Screen.width, Screen.height);
/**/		gamePausedPositiveX = true;
/**/		gamePausedPositiveY = true;
/**/		gamePausedCount = 0;
/**/		timerPause = false;
/**/		timerPauseText = "Pause";
/**/		RefreshAboutGame();
/**/		doInputLayers = true;
/**/		doInputNumbers = true;
/**/		doInputNotes = true;
/**/		doInputShortcuts = true;
/**/		showTimer = true;
/**/		InitLoad();
/**/		initialized = true;
/**/	}
/**/	
/**/	public virtual void InputLayers()
/**/	{
/**/		if (doInputLayers)
/**/		{
/**/			InputLayersKeyboard();
/**/			InputLayersGUI();
/**/		}
/**/	}
/**/	
/**/	/******** Accomplish all computergui based user inputs ********/
/**/	public virtual void InputGUI()
/**/	{
/**/		System.Array.Clear(guiRectsVisible, 0, guiRectsVisible.Length);	// Only the rects drawn this frame block the grid
/**/		InputMainMenu();
/**/		if (gridClass.features[gridClass.FEATUREFPS])
/**/		if (doShowFrameRate)
/**/			ShowFrameRate();
/**/		if (gridClass.features[gridClass.FEATUREBUILDLITE] || gridClass.features[gridClass.FEATUREBUILDWEB])
/**/		if (!tutored)
/**/			DoShowTutorial(true);	// Help user know right away it is available on first play
/**/		if (doShowTutorial)
/**/			InputTutorial();
/**/		if (doShowUpSell)
/**/			ShowUpSell();	// Perhaps pop up a message about being the Pro edition is on the horizon
/**/		if (doShowMarketing)
/**/			ShowMarketing();	// Pop up a marketing message about being the Pro edition
/**/		else
/**/			SetGUIRectVisibility(GUIRECTMARKETINGWINDOW, marketingWindowRect, false);
/**/		if (doGame)
/**/		{
/**/			InputNumbers();
/**/			InputLayers();
/**/			InputNotes();
/**/			InputShortcuts();
/**/			if (doGameWon)
/**/			{
/**/				if (!timerPause)
/**/				{
/**/					timerPause = true;
/**/					DoPause(timerPause);
/**/				}
/**/				ShowGameWon();
/**/			}
/**/			else
/**/				SetGUIRectVisibility(GUIRECTWINWINDOW, winWindowRect, false);
/**/			if (GridClass.gamePaused && !GridClass.gameWon)
/**/				ShowGamePaused();
/**/		}
/**/	}
/**/	
/**/	public virtual void OnGUI()
/**/	{
/**/		doGame = GridClass.doGame;
/**/		InputGUI();
/**/	}
/**/	
/**/	public virtual void Update()
/**/	{
/**/		if (gridClass.features[gridClass.FEATUREFPS])
/**/		if (doShowFrameRate)
/**/			CalcFrameRate();	// Give us an FPS indicator on Screen
/**/		AutoSaveGame();
/**/	}
/**/	
/**/	public virtual IEnumerator Main()
/**/	{
/**/		grid = GameObject.Find("Grid");	// Game Controller
/**/		gridClass = (GridClass)grid.GetComponent(typeof(GridClass));
/**/		helper = GameObject.Find("Helper");
/**/		clipboardHelper = (ClipboardClass)helper.GetComponent(typeof(ClipboardClass));
/**/		popup = (Popup)helper.GetComponent(typeof(Popup));
/**/		n = GridClass.n;	// Need to define here or user input is unweildy
/**/		GUIRECTMAINMENUBUTTON = ++guiRectCount;
/**/		GUIRECTMAINMENUWINDOW = ++guiRectCount;
/**/		GUIRECTPLAYWINDOW = ++guiRectCount;
/**/		GUIRECTSAVEWINDOW = ++guiRectCount;
/**/		GUIRECTLOADWINDOW = ++guiRectCount;
/**/		GUIRECTSETTINGSWINDOW = ++guiRectCount;
/**/		GUIRECTHELPWINDOW = ++guiRectCount;
/**/		GUIRECTTUTORIALWINDOW = ++guiRectCount;
/**/		GUIRECTREGWINDOW = ++guiRectCount;
/**/		GUIRECTMOREWINDOW = ++guiRectCount;
/**/		GUIRECTRATEWINDOW = ++guiRectCount;
/**/		GUIRECTABOUTWINDOW = ++guiRectCount;
/**/		GUIRECTMARKETINGWINDOW = ++guiRectCount;
/**/		GUIRECTPAUSEWINDOW = ++guiRectCount;
/**/		GUIRECTWINWINDOW = ++guiRectCount;
/**/		GUIRECTSHORTCUTSWINDOW = ++guiRectCount;
/**/		GUIRECTTIMERLABEL = ++guiRectCount;
/**/		GUIRECTLAYERSINPUT = ++guiRectCount;
/**/		GUIRECTNUMBERSINPUT = ++guiRectCount;
/**/		GUIRECTNOTESINPUT = ++guiRectCount;
/**/		guiRects = new Rect[guiRectCount + 1];
/**/		guiRectsVisible = new bool[guiRectCount + 1];
/**/	
/**/		marketingLinkShareware = "http://www.puzzle-maker.example/";
/**/		marketingLinkMacPro = "http://itunes.apple.com/us/app/real-sudoku3d-pro/idMAC_PRO_APP_ID?ls=1&mt=12";
/**/		marketingLinkIOSPro = "http://itunes.apple.com/us/app/real-sudoku3d-pro-mobile/idIOS_PRO_APP_ID?ls=1&mt=8";
/**/		rateLinkShareware = "http://www.puzzle-maker.example/download.html";
/**/		rateLinkWeb = "http://www.puzzle-maker.example/download.html";
/**/		rateLinkMacPro = "http://itunes.apple.com/us/app/real-sudoku3d-pro/idMAC_PRO_APP_ID?ls=1&mt=12";
/**/		rateLinkIOSPro = "http://itunes.apple.com/us/app/real-sudoku3d-pro-mobile/idIOS_PRO_APP_ID?ls=1&mt=8";
/**/		rateLinkMacLite = "http://itunes.apple.com/us/app/real-sudoku3d-lite/idMAC_LITE_APP_ID?ls=1&mt=12";
/**/		rateLinkIOSLite = "http://itunes.apple.com/us/app/real-sudoku3d-lite-mobile/idIOS_LITE_APP_ID?ls=1&mt=8";
/**/		moreLink = "http://www.bigfishgames.com/download-games/top-100-game-downloads.html?afcode=AFFILIATE_ID%2522%2520target=%2522_blank%2522&channel=affiliates&identifier=AFFILIATE_ID%2522%2520target=%2522_blank%2522";
/**/		moreLinkWin = "http://www.bigfishgames.com/download-games/top-100-game-downloads.html?afcode=AFFILIATE_ID%2522%2520target=%2522_blank%2522&channel=affiliates&identifier=AFFILIATE_ID%2522%2520target=%2522_blank%2522";
/**/		moreLinkWeb = "http://www.bigfishgames.com/online-games/index.html?afcode=AFFILIATE_ID%2522%2520target=%2522_blank%2522&channel=affiliates&identifier=AFFILIATE_ID%2522%2520target=%2522_blank%2522";
/**/		moreLinkMac = "http://www.bigfishgames.com/download-games/mac/top-mac-games.html?afcode=AFFILIATE_ID%2522%2520target=%2522_blank%2522&channel=affiliates&identifier=AFFILIATE_ID%2522%2520target=%2522_blank%2522";
/**/		moreLinkIOS = "http://www.bigfishgames.com/mobile-games/iphone-ipod-ipad-games.html?afcode=AFFILIATE_ID%2522%2520target=%2522_blank%2522&channel=affiliates&identifier=AFFILIATE_ID%2522%2520target=%2522_blank%2522";
/**/		winLinkFacebook = "http://www.facebook.com/";
/**/		winLinkTwitter = "http://twitter.com/";
/**/	
/**/		mainMenuWindowRect = new Rect(mainMenuWindowRectX, mainMenuWindowRectY, mainMenuWindowRectW, mainMenuWindowRectH);
/**/		mainMenuWindowID = -1;
/**/		inputMainMenuButtonRect = new Rect(inputMainMenuRectX, inputMainMenuRectY, inputMainMenuRectW, inputMainMenuRectH);
/**/		EASY = ++gameTypeCount;
/**/		MEDIUM = ++gameTypeCount;
/**/		HARD = ++gameTypeCount;
/**/		EXPERT = ++gameTypeCount;
/**/		GAMENAME = new string[gameTypeCount + 1];
/**/		GAMENAME[EASY] = "Easy";
/**/		GAMENAME[MEDIUM] = "Medium";
/**/		GAMENAME[HARD] = "Hard";
/**/		GAMENAME[EXPERT] = "Expert";
/**/		doShowPlayGame = false;
/**/		doShowSaveGame = false;
/**/		doShowLoadGame = false;
/**/		doShowSettings = false;
/**/		doShowInstructions = false;
/**/		doShowRegistration = false;
/**/		doShowPurchase = false;
/**/		doShowMore = false;
/**/		doShowRate = false;
/**/		doShowHelp = false;
/**/		doShowTutorial = false;
/**/		tutored = false;
/**/		doShowPause = false;
/**/		doShowAboutGame = false;
/**/		gameMenuLastRectY = gameMenuPlayGameRectY;
/**/		gameMenuSettingsRectY = gameMenuLastRectY + buttonH;
/**/		gameMenuLastRectY = gameMenuSettingsRectY;
/**/		gameMenuHelpRectY = gameMenuLastRectY + buttonH;
/**/		gameMenuLastRectY = gameMenuHelpRectY;
/**/		gameMenuBuyNowRectY = gameMenuLastRectY + buttonH;
/**/		gameMenuLastRectY = gameMenuBuyNowRectY;
/**/		gameMenuRegisterRectY = gameMenuLastRectY + buttonH;
/**/		gameMenuLastRectY = gameMenuRegisterRectY;
/**/		gameMenuMoreRectY = gameMenuLastRectY + buttonH;
/**/		gameMenuLastRectY = gameMenuMoreRectY;
/**/		gameMenuRateRectY = gameMenuLastRectY + buttonH;
/**/		gameMenuLastRectY = gameMenuRateRectY;
/**/		gameMenuAboutRectY = gameMenuLastRectY + buttonH;
/**/		gameMenuLastRectY = gameMenuAboutRectY;
/**/		gameMenuQuitRectY = gameMenuLastRectY + buttonH;
/**/		gameMenuLastRectY = gameMenuQuitRectY;
/**/	
/**/		windowIDNext = 0;
/**/		textStyle = new GUIStyle();
/**/		textStyle.wordWrap = true;
/**/		
/**/		moreXo = 140;
/**/		moreYo = 0;
/**/		moreXe = GUIClass.moreImageWidth;
/**/		moreYe = GUIClass.moreImageHeight;
/**/		if (moreYo + moreYe > Screen.height)
/**/			moreYo = Screen.height - moreYe - buttonH;
/**/		moreWindowRect = new Rect(moreXo, moreYo, moreXe, moreYe);
/**/		moreWindowID = -1;
/**/		textStyle.wordWrap = true;
/**/	
/**/		moreImage = new Texture2D(GUIClass.moreImageWidth, GUIClass.moreImageHeight, TextureFormat.DXT5, false);	// GetWebImage needs this initialized lest it crash now
/**/		moreImage = moreImageDefault;	// Default image for GetWebImage(moreImageURL, moreImage, 0, moreImageLoaded);
/**/		yield return StartCoroutine(GetWebImage(moreImageURL, moreImage, 0, moreImageLoaded));
/**/		
/**/		tutorialXo = 140;
/**/		tutorialYo = 0;
/**/		tutorialXe = GUIClass.tutorialImageWidth;
/**/		tutorialYe = GUIClass.tutorialImageHeight;
/**/		if (tutorialYo + tutorialYe > Screen.height)
/**/			tutorialYo = Screen.height - tutorialYe - buttonH;
/**/		tutorialWindowRect = new Rect(tutorialXo, tutorialYo, tutorialXe, tutorialYe);
/**/		tutorialWindowID = -1;
/**/		textStyle.wordWrap = true;
/**/		GUIClass.doMaintainAspectRatio = true;
/**/	
/**/	
/**/		rateXo = 140;
/**/		rateYo = 0;
/**/		rateXe = GUIClass.rateImageWidth;
/**/		rateYe = GUIClass.rateImageHeight;
/**/		if (rateYo + rateYe > Screen.height)
/**/			rateYo = Screen.height - rateYe - buttonH;
/**/		rateWindowRect = new Rect(rateXo, rateYo, rateXe, rateYe);
/**/		rateWindowID = -1;
/**/		textStyle.wordWrap = true;
/**/		rateText = "Rate "+GridClass.ProductName()+". Please support our continuing efforts to make the best products for you. Rate us on the app store now!";
/**/		GUIClass.doMaintainAspectRatio = true;
/**/	
/**/		pauseXo = 140;
/**/		pauseYo = 0;
/**/		pauseXe = GUIClass.pauseImageWidth;
/**/		pauseYe = GUIClass.pauseImageHeight;
/**/		if (pauseYo + pauseYe > Screen.height)
/**/			pauseYo = Screen.height - pauseYe - buttonH;
/**/		pauseWindowRect = new Rect(pauseXo, pauseYo, pauseXe, pauseYe);
/**/		pauseWindowID = -1;
/**/		textStyle.wordWrap = true;
/**/		pauseText = "Paused";
/**/		GUIClass.doMaintainAspectRatio = true;
/**/	
/**/		winXo = 140;
/**/		winYo = 0;
/**/		winXe = GUIClass.winImageWidth;
/**/		winYe = GUIClass.winImageHeight;
/**/		if (winYo + winYe > Screen.height)
/**/			winYo = Screen.height - winYe - buttonH;
/**/		winWindowRect = new Rect(winXo, winYo, winXe, winYe);
/**/		winWindowID = -1;
/**/		textStyle.wordWrap = true;
/**/		winText = "You Win!";
/**/		GUIClass.doMaintainAspectRatio = true;
/**/		
/**/		yo = 265;
/**/		ye = 335;
/**/		if (yo + ye > Screen.height)
/**/			yo = Screen.height - ye - buttonH;
/**/		aboutGameWindowRect = new Rect(xo, yo, xe, ye);
/**/		aboutGameWindowID = -1;
/**/		textStyle.wordWrap = true;
/**/		
/**/		if (upSellYo + upSellYe > Screen.height)
/**/			upSellYo = Screen.height - upSellYe - buttonH;
/**/		upSellWindowRect = new Rect(upSellXo, upSellYo, upSellXe, upSellYe);
/**/		upSellWindowID = -1;
/**/		textStyle.wordWrap = true;
/**/		
/**/		marketingImage = new Texture2D(GUIClass.marketingImageWidth, GUIClass.marketingImageHeight, TextureFormat.DXT5, false);	// GetWebImage needs this initialized lest it crash now
/**/		marketingImage = marketingImageDefault;	// Default image for GetWebImage(marketingImageURL, marketingImage, 0, marketingImageLoaded);
/**/		yield return StartCoroutine(GetWebImage(marketingImageURL, marketingImage, 0, marketingImageLoaded));
/**/		GUIClass.doMaintainAspectRatio = true;
/**/		marketingXo = inputMainMenuRectW;
/**/		if (marketingXo < 0)
/**/			marketingXo = 0;
/**/		marketingXe = GUIClass.marketingImageWidth;
/**/		marketingYe = GUIClass.marketingImageHeight;
/**/		if (marketingYo + marketingYe > Screen.height)
/**/			marketingYo = Screen.height - marketingYe;
/**/		if (marketingYo < 0)
/**/			marketingYo = 0;
/**/		marketingWindowRect = new Rect(marketingXo, marketingYo, marketingXe, marketingYe);
/**/		marketingWindowID = -1;
/**/		textStyle.wordWrap = true;
/**/	
/**/		settingsWindowRect = new Rect(140, 105, 140, 185);
/**/		settingsWindowID = -1;
/**/	
/**/		helpWindowRect = new Rect(140, 145, 140, 105);
/**/		helpWindowID = -1;
/**/	
/**/		regWindowRect = new Rect(140, 225, 240, 165);
/**/		regWindowID = -1;
/**/	
/**/		saveWindowRect = new Rect(280, 300, 240, 255);
/**/		saveWindowID = -1;
/**/		gameName = string.Empty;
/**/		tempName = string.Empty;
/**/		validNameChars = "-_.() abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
/**/	
/**/		loadWindowRect = new Rect(280, 300, 240, 260);
/**/		loadWindowID = -1;
/**/	
/**/		playWindowID = -1;
/**/	
/**/		shortcutsWindowRectX = Screen.width - shortcutsWindowRectW;
/**/		if (showTimer)
/**/			shortcutsWindowRectH = 165;	// Shortcuts window toggling sizes for Timer on/off
/**/		shortcutsWindowRect = new Rect(shortcutsWindowRectX, shortcutsWindowRectY, shortcutsWindowRectW, shortcutsWindowRectH);
/**/		shortcutsWindowID = -1;
/**/	
/**/		timerWindowRectX = Screen.width / 2 - timerWindowRectW / 2;
/**/		timerWindowRect = new Rect(timerWindowRectX, timerWindowRectY, timerWindowRectW, timerWindowRectH);
/**/		timerWindowID = -1;
/**/		timeleft = updateInterval;
/**/	}
}
