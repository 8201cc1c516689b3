using System.IO;
using UnityEngine;

// Used to record moves made so that user can replay a solution
[System.Serializable]
public class ShuffleStep
{
    [SerializeField]
    public int shuffleType;
    [SerializeField]	// Swap A for B
    public int valA;
    [SerializeField]
    public int valB;
    [SerializeField]
    public int layerGroup;

    /// <summary>
    /// Values are stored through the virtual setters, so a subclass override also applies during
    /// construction.
    /// </summary>
    public ShuffleStep(int type, int a, int b)
    {
        shuffleType = type;
        SetValA(a);
        SetValB(b);
    }

    virtual public void SetValA(int a) { valA = a; }
    virtual public void SetValB(int b) { valB = b; }
}

// Used to record a game (via serialization) so that user can resume later
[System.Serializable]
public class SavedGame
{
    // Serializable can't save Prefabs, etc or in>2 dimension arrays - must be plain vars or 1 or 2D arrays.
    [SerializeField]
    public GameObject grid;
    [SerializeField]
    public GridClass gridClass;
    [SerializeField]
    public GameObject gui;
    [SerializeField]
    public GUIClass guiClass;
    [SerializeField]
    public int n;                           // Cube dimension
    [SerializeField]
    public int gameType;
    [SerializeField]
    public string gameSeed;
    [SerializeField]
    public int shuffleSteps;
    [SerializeField]
    public float elapsedTime;
    [SerializeField]
    public bool showTimer;
    [SerializeField]
    public bool showAutoNotes;
    [SerializeField]
    public bool usedAutoNotes;
    [SerializeField]
    public bool showNotes;
    [SerializeField]
    public bool showEntryErrors;
    [SerializeField]
    public bool usedErrorDetection;
    [SerializeField]
    public bool lockTilt;
    [SerializeField]
    public int[,] faceNums;
    [SerializeField]
    public int[,] faceNotes;
    [SerializeField]
    public int[,] faceRemovedNotes;

	// CTOR
    public SavedGame(GUIClass aGUIClass)
    {
        Init (aGUIClass);
    }

    // CTOR
    public SavedGame(GridClass aGridClass, GUIClass aGUIClass)
    {
        // Parameters are only slated to be used when operating - when saving a new game (not loading)
        int f, c, sub, n2;
        CubeClass cube = null;
        int notes;          // The cell's notes as bit flags
        int removedNotes;   // The cell's removed auto notes as bit flags

        // Init sets n, the fixed arrays and the object references, all of which the copying loop
        // below needs.
        Init (aGridClass, aGUIClass);

        gameType = GUIClass.GAMETYPE;
        gameSeed = GridClass.hashSeed;
        shuffleSteps = gridClass.shuffleTimes;
        elapsedTime = GUIClass.guiTime;
        showTimer = GUIClass.showTimer;
        showAutoNotes = GridClass.doAutoNotes;
        usedAutoNotes = GridClass.usedAutoNotes;
        showNotes = GUIClass.doShowNotes;
        showEntryErrors = GridClass.doErrorDetection;
        usedErrorDetection = GridClass.usedErrorDetection;
        lockTilt = GridClass.doLeveller;

        for (f=1; f<=n; f++)
        {
            for (c=1; c<=n; c++)
            {
                for (sub=1; sub<=n; sub++)
                {
                    cube = GridClass.GridArray[f,c,sub];
                    // Clues are saved as 0, so the file only holds numbers the player entered;
                    // clue values are rebuilt from the seed on resume.
                    if (cube.number != 0 && !cube.isClue)
                    {
                        // Flat column index: (c-1)*n+sub runs 1..n*n, so with n=3 cell c=2,sub=1
                        // lands at column 4. Column 0 is never used, matching the 1-based face,
                        // row and sub loops.
                        faceNums[f, (c-1)*n+sub] = cube.number;
                    }
                    else
                    {
                        // Notes are still packed for this cell below even when its number is saved
                        // as 0.
                        faceNums[f, (c-1)*n+sub] = 0;
                    }

                    // Notes and removedNotes are encoded as bit flags. Only one quantity so tidier.
                    notes = 0;
                    removedNotes = 0;
                    for (n2 = 1; n2 <= n; n2++)
                    {
                        // Note k is stored as bit k-1, so notes 1, 3 and 4 give 1+4+8 = 13. An int
                        // holds up to 31 usable bits, far more than n needs here.
                        if (cube.notes[n2] != 0) notes += 1 << ( (n2 - 1));    // Bitflag, so use binary multiple
                        if (cube.customRemovedAutoNotes[n2] != 0) removedNotes += 1 << ( (n2 - 1));
                    }
                    faceNotes[f, (c-1)*n+sub] = notes;
                    faceRemovedNotes[f, (c-1)*n+sub] = removedNotes;
                }
            }
        }
    }

	virtual public void Init(GUIClass aGUIClass)
	{
        guiClass = aGUIClass;
        n = GUIClass.n;

        // Arrays are fixed at 10x90 whatever n is, so faces 1..n and flat indexes up to n*n must
        // fit; n above 9 would index past the end.
        faceNums = new int[10, 90];        // 2D array of face numbers
        faceNotes = new int[10, 90];       // 2D array of face Notes - fit all notes bits (0/1) into one var (as bit flags)
        faceRemovedNotes = new int[10, 90];    // 2D array of face RemovedNotes - fit all notes bits (0/1) into one var (as bit flags)
	}

    virtual public void Init(GridClass aGridClass, GUIClass aGUIClass)
    {
        gridClass = aGridClass;
        grid = gridClass.gameObject;
        guiClass = aGUIClass;
        gui = guiClass.gameObject;
        n = GridClass.n;
        
        // The GUI overload runs last and takes n from GUIClass, replacing the GridClass value set
        // just above.
        Init (aGUIClass);
    }

	virtual public void ResumeGame(GridClass aGridClass, GUIClass aGUIClass)
    {
        int f, c, sub;
        CubeClass cube = null;
        int notes;
        int removedNotes;
        int n2;

        gridClass = aGridClass;
        n = GridClass.n;
        guiClass = aGUIClass;

        // Set the globals (yes, globals - this would be a good chance, when major refactoring at some time, to gather globals together better)
        GUIClass.GAMETYPE = gameType;
		GridClass.hashSeed = gameSeed;
		gridClass.shuffleTimes = shuffleSteps;
        // Must be set before StartGame so the later update sees a resume rather than a fresh
        // shuffle.
        gridClass.SHUFFLETYPE = gridClass.SHUFFLERESUME;            // Flag resume for _LateUpdate
        GUIClass.saveGameTime = elapsedTime;
        GUIClass.showTimer = showTimer;
        GridClass.doAutoNotes = showAutoNotes;
        GridClass.usedAutoNotes = usedAutoNotes;
        GUIClass.doShowNotes = showNotes;
        GridClass.doErrorDetection = showEntryErrors;
        GridClass.usedErrorDetection = usedErrorDetection;
        GridClass.doLeveller = lockTilt;

        // Counter is cleared before StartGame and before numbers are set back, so it starts from
        // zero for the restored cells.
        GridClass.numberCorrectCount = 0;   // Set zero so that all will call faces direct if needed

        // StartGame runs before the cells are filled, because it builds the grid from the seed and
        // would otherwise overwrite the restored numbers and notes.
        guiClass.StartGame(GridClass.GAMERESUME);

        for (f = 1; f <= n; f++)
        {
            for (c = 1; c <= n; c++)
            {
                for (sub = 1; sub <= n; sub++)
                {
                    cube = GridClass.GridArray[f, c, sub];   // On resume, all clues remain as they are in the cube object but not in the cube's number
                    // A saved nonzero number is applied only when it differs, which avoids setting
                    // a cell to the value it already has.
                    if (!cube.isClue && faceNums[f, (c-1)*n+sub] != 0)
                    {
                        if (cube.number != faceNums[f, (c-1)*n+sub]) cube.SetNumber(faceNums[f, (c-1)*n+sub]);
                    }
                    else if (!cube.isClue)
                    {
                        cube.SetNumber(0);     // Number is 0, so remove it from the cube object
                        notes = faceNotes[f, (c-1)*n+sub];
                        removedNotes = faceRemovedNotes[f, (c-1)*n+sub];
                        for (n2 = 1; n2 <= n; n2++)
                        {
                            // Unpacking mirrors the save packing: bit n2-1 set means note n2,
                            // stored as its own value rather than as 1.
                            if ( (notes & (1 << ( (n2 - 1)))) != 0) cube.notes[n2] = n2;
                            if ( (removedNotes & (1 << ( (n2 - 1)))) != 0) cube.customRemovedAutoNotes[n2] = n2;
                        }
                    }
                    else if (cube.isClue)
                    {
                        cube.ResetNotes();
                    }
                }
            }
        }
    }

    // Write out the game
    virtual public bool WriteSavedGame()
    {
        string filePath = null;
        StreamWriter file_out = null;
        bool success = true;
        string SGname = null;
        string replaceName = null;
        int f, c;
        string strNums, strNotes, strRemovedNotes;
        FileInfo fi = null;

        // Choose whether to use an automatic name or the current name
        if (!GUIClass.doAutoSave && GUIClass.saveGameName.Length > 0) SGname = GUIClass.saveGameName;
        else SGname = GUIClass.autoSaveGameName;

        // Choose whether to replace a previous name or not
        if (!GUIClass.doAutoSave && GUIClass.replaceGameName.Length > 0) replaceName = GUIClass.replaceGameName;
        else if (GUIClass.doAutoSave && GUIClass.autoReplaceGameName.Length > 0) replaceName = GUIClass.autoReplaceGameName;

        try
        {
            // Delete previous name - 99.9% chance this is an auto game when replacing, so it will be replaced soon, but
            //      this code is helpful if auto replacing is ever refactored, since it will then be essential to remove
            //      the old name.
            if (!string.IsNullOrEmpty(replaceName))
            {
                // The old save is removed before the new one is written; if the write then fails,
                // neither file remains.
                filePath = Application.persistentDataPath + "/" + replaceName;
                Debug.Log("SaveGame.WriteSavedGame: Deleting savedGameName " + filePath);
                fi = new FileInfo(filePath);
                if (fi != null)
                {
                    if (fi.Exists)
                    {
                        Debug.Log("SaveGame.WriteSavedGame: Deleting savedGameName " + filePath);
                        File.Delete(filePath);
                    }
                }
            }

            filePath = Application.persistentDataPath + "/" + SGname;
            // Delete old file to be on safe side
            if (File.Exists(filePath))
                File.Delete(filePath);

            file_out = File.CreateText(filePath);

            // Put general game values on one line each
            file_out.WriteLine("GT=" + gameType);           // Game type
            file_out.WriteLine("GS=" + gameSeed);           // Hash of game seed for reproducing game
            file_out.WriteLine("SS=" + shuffleSteps);       // Shuffle steps (morphed)
            // The float is written with the current culture, and ReadSavedGame parses it back with
            // the current culture as well.
            file_out.WriteLine("ET=" + elapsedTime);        // Saved time for timer
            file_out.WriteLine("ST=" + showTimer);          // Whether timer was shown when saved or not
            file_out.WriteLine("SAN=" + showAutoNotes);     // Whether automatic notes were shown when saved or not
            file_out.WriteLine("UAN=" + usedAutoNotes);     // Whether automatic notes were used (even once) when saved or not
            file_out.WriteLine("SN=" + showNotes);          // Whether user notes were shown
            file_out.WriteLine("SEE=" + showEntryErrors);   // Whether entry errors were shown when saved or not
            file_out.WriteLine("UED=" + usedErrorDetection);    // Whether user used entry error detection (even once)
            file_out.WriteLine("LT=" + lockTilt);           // Whether rotation was allowed or not

            // Put numbers, notes, removed notes on one line each as a comma separated list.
            //      Assign them in order of face and cube number - so in order in face and then in order in position along the face.
            for (f = 1; f <= n; f++)
            {
                // Each face writes three lines in the order numbers, notes, removed notes, which
                // is the order ReadSavedGame reads them.
                strNums = "FNums" + f + "=";
                strNotes = "FNotes" + f + "=";
                strRemovedNotes = "FRemNotes" + f + "=";

                for (c = 1; c <= n; c++)
                {
                    for (int sub = 1; sub <= n; sub++)
                    {
                        // Aggregate all numbers, notes and removed notes
                        strNums += string.Empty + faceNums[f, (c-1)*n+sub];
                        strNotes += string.Empty + faceNotes[f, (c-1)*n+sub];
                        strRemovedNotes += string.Empty + faceRemovedNotes[f, (c-1)*n+sub];

                        // If not last value, add comma separator
                        if (!(c == n && sub == n))
                        {
                            strNums += ",";
                            strNotes += ",";
                            strRemovedNotes += ",";
                        }
                    }
                }

                file_out.WriteLine(strNums);
                file_out.WriteLine(strNotes);
                file_out.WriteLine(strRemovedNotes);
            }
            // Cleanup
            file_out.Close();
        }

        catch (System.Exception e)
        {
            Debug.LogError("SavedGame.WriteSavedGame: " + e.ToString());
            if (file_out != null) file_out.Close();
            success = false;
        }

        return success;
    }

    virtual public bool ReadSavedGame()
    {
        string filePath = null;
        StreamReader file_in = null;
        bool success = true;
        string SGname = null;
        int f, c, sub;
        string strNums, strNotes, strRemovedNotes;
        string inputLine;
        string value;
        int p;
        string[] lineList;  // The variables within each line that describe parts of the face of the cube

        string[] valList;   // Notes
        string[] removedValList;    // Removed notes
        char[] separator = ",".ToCharArray();   // Cast string to a char

        // Reading always uses the typed save name, never the automatic one.
        SGname = GUIClass.saveGameName;

        try
        {
            filePath = Application.persistentDataPath + "/" + SGname;
            // A missing file is only logged; the StreamReader below then throws and the catch
            // returns false.
            if (!File.Exists(filePath))
                Debug.LogError("SavedGame.LoadSavedGame: Saved game file not found!");
            file_in = new StreamReader(filePath);
            Debug.Log("SavedGame.LoadSavedGame: Opened: " + filePath);
            // Every line is read by position, not looked up by key. A line without the expected
            // key leaves the field as it was, yet that line is still consumed.
            inputLine = file_in.ReadLine();
            // IndexOf only checks that the key appears somewhere in the line, and the value is
            // whatever follows the first '='.
            if (inputLine.IndexOf("GT=") >= 0)
            {
                p = inputLine.IndexOf("=");
                value = inputLine.Substring(p + 1).Trim();
                gameType = System.Convert.ToInt32(value);
            }
            // Game seed
            inputLine = file_in.ReadLine();
            if (inputLine.IndexOf("GS=") >= 0)
            {
                p = inputLine.IndexOf("=");
                value = inputLine.Substring(p + 1).Trim();
                gameSeed = value;
            }
            // Shuffle steps
            inputLine = file_in.ReadLine();
            if (inputLine.IndexOf("SS=") >= 0)
            {
                p = inputLine.IndexOf("=");
                value = inputLine.Substring(p + 1).Trim();
                // ToInt16 limits the shuffle step count to the range -32768..32767; a larger value
                // throws and the load fails.
                shuffleSteps = System.Convert.ToInt16(value);
            }
            // Saved game time
            inputLine = file_in.ReadLine();
            if (inputLine.IndexOf("ET=") >= 0)
            {
                p = inputLine.IndexOf("=");
                value = inputLine.Substring(p + 1).Trim();
                elapsedTime = (float)System.Convert.ToDouble(value);
            }
            // showTimer
            inputLine = file_in.ReadLine();
            if (inputLine.IndexOf("ST=") >= 0)
            {
                p = inputLine.IndexOf("=");
                value = inputLine.Substring(p + 1).Trim();
                // Convert.ToBoolean accepts the "True"/"False" text that the writer produces from
                // a bool.
                showTimer = System.Convert.ToBoolean(value);
            }
            // showAutoNotes
            inputLine = file_in.ReadLine();
            if (inputLine.IndexOf("SAN=") >= 0)
            {
                p = inputLine.IndexOf("=");
                value = inputLine.Substring(p + 1).Trim();
                showAutoNotes = System.Convert.ToBoolean(value);
            }
            // usedAutoNotes
            inputLine = file_in.ReadLine();
            if (inputLine.IndexOf("UAN=") >= 0)
            {
                p = inputLine.IndexOf("=");
                value = inputLine.Substring(p + 1).Trim();
                usedAutoNotes = System.Convert.ToBoolean(value);
            }
            // showNotes
            inputLine = file_in.ReadLine();
            if (inputLine.IndexOf("SN=") >= 0)
            {
                p = inputLine.IndexOf("=");
                value = inputLine.Substring(p + 1).Trim();
                showNotes = System.Convert.ToBoolean(value);
            }
            // showEntryErrors
            inputLine = file_in.ReadLine();
            if (inputLine.IndexOf("SEE=") >= 0)
            {
                p = inputLine.IndexOf("=");
                value = inputLine.Substring(p + 1).Trim();
                showEntryErrors = System.Convert.ToBoolean(value);
            }
            // usedErrorDetection
            inputLine = file_in.ReadLine();
            if (inputLine.IndexOf("UED=") >= 0)
            {
                p = inputLine.IndexOf("=");
                value = inputLine.Substring(p + 1).Trim();
                usedErrorDetection = System.Convert.ToBoolean(value);
            }
            // lockTilt
            inputLine = file_in.ReadLine();
            if (inputLine.IndexOf("LT=") >= 0)
            {
                p = inputLine.IndexOf("=");
                value = inputLine.Substring(p + 1).Trim();
                lockTilt = System.Convert.ToBoolean(value);
            }

            // Numbers, notes, removed notes
            for (f = 1; f <= n; f++)
            {
                strNums = "FNums" + f + "=";
                strNotes = "FNotes" + f + "=";
                strRemovedNotes = "FRemNotes" + f + "=";

                // Numbers
                inputLine = file_in.ReadLine();
                // If the key is missing, strNums keeps its "FNumsf=" prefix, and splitting and
                // converting it then throws.
                if (inputLine.IndexOf("FNums" + f + "=") >= 0)
                {
                    p = inputLine.IndexOf("=");
                    value = inputLine.Substring(p + 1).Trim();
                    strNums = value;
                }

                // Notes
                inputLine = file_in.ReadLine();
                if (inputLine.IndexOf("FNotes" + f + "=") >= 0)
                {
                    p = inputLine.IndexOf("=");
                    value = inputLine.Substring(p + 1).Trim();
                    strNotes = value;
                }

                // Removed notes
                inputLine = file_in.ReadLine();
                if (inputLine.IndexOf("FRemNotes" + f + "=") >= 0)
                {
                    p = inputLine.IndexOf("=");
                    value = inputLine.Substring(p + 1).Trim();
                    strRemovedNotes = value;
                }

                // Sort as we read cubes and put them into a usable (n * n) = cols/rows, not 0 based
                lineList = strNums.Split(separator);        // nums
                valList = strNotes.Split(separator);       // Notes
                removedValList = strRemovedNotes.Split(separator);     // Removed notes

                for (c = 1; c <= n; c++)
                {
                    for (sub = 1; sub <= n; sub++)
                    {
                        // The split list is 0-based, so the list index is the flat column minus
                        // one: c=2,sub=1 with n=3 reads item 3 into column 4.
                        faceNums[f, (c-1)*n+sub] = System.Convert.ToInt32(lineList[((c - 1) * n) + sub-1]);
                        faceNotes[f, (c-1)*n+sub] = System.Convert.ToInt32(valList[((c - 1) * n) + sub-1]);
                        faceRemovedNotes[f, (c-1)*n+sub] = System.Convert.ToInt32(removedValList[((c - 1) * n) + sub-1]);
                    }
                }
            }
            // If parsing throws partway, the faces already read have been overwritten.
            file_in.Close();
        }

        catch (System.Exception e)
        {
            Debug.LogError("SavedGame.ReadSavedGame: " + e.ToString());
            if (file_in != null) file_in.Close();
            success = false;
        }

        return success;
    }
}
