using UnityEngine;

/// <summary>
/// One cell of the cube. The grid instantiates the cube template once per cell, names it
/// "Cube(face,level,slice)" and keeps it in GridClass.GridArray. The cell shows its number with a
/// copy of that number's symbol ("EN1".."EN9") and its notes on its "noteBook" child.
/// </summary>
public class CubeClass : MonoBehaviour
{
	static	public	int					n;
	static	public	int					INPUT_MANUAL = 1;

	// WHERE IT IS
	public				int					face;
	public				int					level;
	public				int					slice;
	public				bool				initialized;

	// THE PUZZLE
	public				int					numberKey;		// the answer, 0 when unset
	public				int					number;			// the number shown, 0 when empty
	public				bool				isClue;
	public				bool				isDetermined;
	/// <summary>
	/// Slots 1..n: tried[k] == k once k was tried here. Slot 0 holds the last number kept.
	/// </summary>
	public				int[]				tried;
	public				float[]				prob;

	/// <summary>
	/// notes[k] == k means note k is set, and customRemovedAutoNotes[k] == k means the player
	/// removed auto note k. Slot 0 is not used.
	/// </summary>
	public				int[]				notes;
	public				int[]				customRemovedAutoNotes;
	public				CubeClass[]			neighbours;
	public				bool				areNeighboursPopulated;

	public				GameObject			numberSymbol;
	public				bool				isVisible;

	private				GridClass			gridClass;
	private				int					shownNotes = -1;	// bit k-1 set for each note k on the noteBook

	/// <summary>
	/// Counts the set notes, so notes written straight into notes[] are counted too.
	/// </summary>
	public int noteCount
	{
		get
		{
			int k;
			int count = 0;
			if (notes == null)
				return count;
			for (k = 1; k <= n && k < notes.Length; k++)
				if (notes[k] == k)
					count++;
			return count;
		}
	}

	/// <summary>
	/// Allocates and clears the per number arrays for 1..n and the neighbour list. PopulateNeighbours
	/// fills 3(n-1) cells on the three lines and 3(nSqrt-1)^2 more in the three blocks: 36 for n = 9.
	/// </summary>
	public virtual void Init()
	{
		int k;
		int nSqrt;

		if (n <= 0)
			n = GridClass.n;
		nSqrt = (int) Mathf.Sqrt(n);

		tried = new int[n+1];
		prob = new float[n+1];
		notes = new int[n+1];
		customRemovedAutoNotes = new int[n+1];
		for (k = 0; k <= n; k++) {
			tried[k] = 0;
			prob[k] = 0;
			notes[k] = 0;
			customRemovedAutoNotes[k] = 0;
		}
		neighbours = new CubeClass[3*(n-1) + 3*(nSqrt-1)*(nSqrt-1)];
		areNeighboursPopulated = false;
		initialized = true;
		ShowNotes();
	}

	/// <summary>
	/// Shows num on the cell, 0 empties it. A clue keeps its number unless the grid is setting
	/// clues; 0 always clears.
	/// </summary>
	public virtual void SetNumber(int num)
	{
		GridClass grid = null;
		bool wasCorrect = false;
		bool isCorrect = false;
		bool changed = false;
		int i;
		CubeClass neighbour = null;

		if (!initialized) Init();
		if (isClue && num != 0 && !GridClass.isClueSetting)
			return;

		grid = GetGrid();
		wasCorrect = number != 0 && number == numberKey;
		changed = number != num;
		number = num;
		isCorrect = number != 0 && number == numberKey;
		if (isCorrect && !wasCorrect)
			GridClass.numberCorrectCount++;
		else if (wasCorrect && !isCorrect)
			GridClass.numberCorrectCount--;

		if (changed || (num != 0 && !numberSymbol))
			SetNumberSymbol(num);

		if (num != 0) {
			if (isClue || GridClass.isClueSetting)
				ColorNumber(Color.black);
			else if (grid)
				DisplayError(GridClass.doErrorDetection && num != numberKey);
		}
		else
			// An emptied cell starts without notes; a saved game puts its notes back after this.
			ResetNotes();

		if (GridClass.doGame && !GridClass.isShuffling && !GridClass.isClueSetting && GridClass.numberCorrectCount == GridClass.numberTotal) {
			GridClass.gameWon = true;
			GUIClass.doGameWon = true;
		}

		if (changed && GridClass.doAutoNotes && !GridClass.isShuffling && !GridClass.isClueSetting && GridClass.gridGenerated && grid) {
			if (!areNeighboursPopulated)
				grid.PopulateNeighbours(face, level, slice);
			for (i = 0; i < neighbours.Length; i++) {
				neighbour = neighbours[i];
				if (neighbour && neighbour.number == 0)
					neighbour.SetAutoNotes();
			}
		}

		ShowNotes();
	}

	/// <summary>
	/// Replaces the symbol on the cube by a copy of the symbol of num, or removes it for 0.
	/// </summary>
	private void SetNumberSymbol(int num)
	{
		GameObject symbol = null;
		Quaternion rotation;

		if (numberSymbol) {
			Destroy(numberSymbol);
		}
		numberSymbol = null;
		if (num == 0)
			return;

		switch (num) {
			case 1: symbol = GridClass.numSym1; break;
			case 2: symbol = GridClass.numSym2; break;
			case 3: symbol = GridClass.numSym3; break;
			case 4: symbol = GridClass.numSym4; break;
			case 5: symbol = GridClass.numSym5; break;
			case 6: symbol = GridClass.numSym6; break;
			case 7: symbol = GridClass.numSym7; break;
			case 8: symbol = GridClass.numSym8; break;
			case 9: symbol = GridClass.numSym9; break;
		}
		if (!symbol) {
			Debug.LogError("Cube.SetNumber: " + name + ": no number symbol for " + num);
			return;
		}

		// The symbol keeps its own orientation relative to the grid, however the grid is turned.
		if (transform.parent)
			rotation = transform.parent.rotation * symbol.transform.rotation;
		else
			rotation = symbol.transform.rotation;
		numberSymbol = (GameObject) Object.Instantiate(symbol, transform.position, rotation);
		numberSymbol.transform.parent = transform;
		SetLayer(numberSymbol.transform, gameObject.layer);
	}

	public virtual void ColorNumber(Color color)
	{
		GridClass grid = GetGrid();
		if (grid)
			grid.ColorNumber(color, numberSymbol);
	}

	public virtual void DisplayError(bool show)
	{
		GridClass grid = GetGrid();
		if (!grid)
			return;
		if (isClue)
			ColorNumber(Color.black);
		else if (show)
			ColorNumber(grid.errorColor);
		else
			ColorNumber(grid.numberColor);
	}

	/// <summary>
	/// Toggles a note on an empty cell. Under auto notes a note the player removes is kept in
	/// customRemovedAutoNotes, so SetAutoNotes does not bring it back; adding it again forgets that.
	/// </summary>
	public virtual void SetNote(int note, int inputType)
	{
		if (!initialized) Init();
		if (note < 1 || note > n || number != 0)
			return;
		if (notes[note] == note) {
			notes[note] = 0;
			if (GridClass.doAutoNotes && inputType == INPUT_MANUAL)
				customRemovedAutoNotes[note] = note;
		}
		else {
			notes[note] = note;
			customRemovedAutoNotes[note] = 0;
		}
		ShowNotes();
	}

	/// <summary>
	/// Sets every note that no neighbour's number rules out, less the ones the player removed, and
	/// clears the others.
	/// </summary>
	public virtual void SetAutoNotes()
	{
		bool[] ruledOut;
		int i;
		int k;
		CubeClass neighbour = null;
		GridClass grid = null;

		if (!initialized) Init();
		if (!areNeighboursPopulated) {
			grid = GetGrid();
			if (grid)
				grid.PopulateNeighbours(face, level, slice);
		}
		ruledOut = new bool[n+1];
		for (i = 0; i < neighbours.Length; i++) {
			neighbour = neighbours[i];
			if (neighbour && neighbour.number >= 1 && neighbour.number <= n)
				ruledOut[neighbour.number] = true;
		}
		for (k = 1; k <= n; k++) {
			if (!ruledOut[k] && customRemovedAutoNotes[k] != k)
				notes[k] = k;
			else
				notes[k] = 0;
		}
		ShowNotes();
	}

	public virtual void ResetNotes()
	{
		int k;
		if (!initialized) Init();
		for (k = 0; k <= n; k++) {
			notes[k] = 0;
			customRemovedAutoNotes[k] = 0;
		}
		ShowNotes();
	}

	/// <summary>
	/// Shows or hides the noteBook. A cell holding a number never shows its notes.
	/// </summary>
	public virtual void SetNotesVisibility(bool visible)
	{
		Transform noteBook = transform.Find("noteBook");
		if (noteBook && noteBook.renderer)
			noteBook.renderer.enabled = visible && number == 0;
	}

	public virtual void SetCubeVisible()
	{
		SetLayer(transform, GridClass.UNITY_LAYER_DEFAULT);
		isVisible = true;
	}

	public virtual void SetCubeInvisible()
	{
		SetLayer(transform, GridClass.UNITY_LAYER_INVISIBLE);
		isVisible = false;
	}

	public virtual void OnMouseDown()
	{
		GridClass.mouseDownTime = Time.time;
		GridClass.mouseClicked = false;
		// A drag that starts on this cube sets it again.
		GridClass.mouseDragged = false;
	}

	/// <summary>
	/// A short press that was not a drag and not over the GUI selects the cube.
	/// </summary>
	public virtual void OnMouseUp()
	{
		Vector2 guiPosition;

		GridClass.mouseUpTime = Time.time;
		guiPosition = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
		if (GridClass.mouseUpTime - GridClass.mouseDownTime < GridClass.mouseClickTime && !GridClass.mouseDragged && !GUIClass.Contains(guiPosition)) {
			GridClass.mouseClicked = true;
			GridClass.mouseClickedTime = GridClass.mouseUpTime;
			if (GridClass.selectedCube && GridClass.selectedCube != gameObject && GridClass.selectedCube.renderer)
				GridClass.selectedCube.renderer.material.color = Color.white;
			GridClass.selectedCube = gameObject;
			if (renderer)
				renderer.material.color = Color.yellow;
		}
	}

	/// <summary>
	/// SavedGame writes notes[] directly, so the noteBook follows notes[] whenever they change.
	/// </summary>
	public virtual void Update()
	{
		if (notes != null && NoteBits() != shownNotes)
			ShowNotes();
	}

	private int NoteBits()
	{
		int k;
		int bits = 0;
		for (k = 1; k <= n && k < notes.Length; k++)
			if (notes[k] == k)
				bits |= 1 << (k - 1);
		return bits;
	}

	/// <summary>
	/// Writes the set notes on the noteBook ("1 5 9") and shows it only on an empty cell while
	/// notes are shown.
	/// </summary>
	private void ShowNotes()
	{
		Transform noteBook = null;
		TextMesh textMesh = null;
		string text = string.Empty;
		int k;

		if (notes == null)
			return;
		shownNotes = NoteBits();
		noteBook = transform.Find("noteBook");
		if (!noteBook)
			return;
		for (k = 1; k <= n && k < notes.Length; k++) {
			if (notes[k] == k) {
				if (text.Length > 0)
					text += " ";
				text += k;
			}
		}
		textMesh = (TextMesh) noteBook.GetComponent(typeof(TextMesh));
		if (textMesh)
			textMesh.text = text;
		if (noteBook.renderer)
			noteBook.renderer.enabled = number == 0 && GUIClass.doShowNotes;
	}

	private void SetLayer(Transform t, int layer)
	{
		int i;
		t.gameObject.layer = layer;
		for (i = 0; i < t.childCount; i++)
			SetLayer(t.GetChild(i), layer);
	}

	private GridClass GetGrid()
	{
		GameObject gridObject = null;
		if (!gridClass) {
			gridObject = GameObject.Find("Grid");
			if (gridObject)
				gridClass = (GridClass) gridObject.GetComponent(typeof(GridClass));
		}
		return gridClass;
	}
}
