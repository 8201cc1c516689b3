/*
 * Sets up digit puzzles on the numbered faces of this grid component, in one of three ways.
 * GeneratePuzzleStatically either writes a fixed list of clues or reads per-face solution and
 * puzzle strings, which SplitFace cuts into rows, and passes each digit to SetNumberKey or
 * SetNumberClue. GeneratePuzzleByFacetGroups fills the slope template arrays and then calls
 * GenerateFacetGroupPatterns. That method picks which of faces 1, 4 and 7 share a pattern, gives
 * each of nine facets (three rows of three) a random slope, and sets a vertical and a horizontal
 * direction for each row of those faces, all in class fields. The region generation for faces 1, 4
 * and 7 runs only after those fields are set.
 */
using UnityEngine;

public partial class GridClass : MonoBehaviour {

/// <summary>
/// Writes a fixed clue set for faces 1 to 9, with face, row and column all 1-based. Only clues are
/// set, never solution keys, unlike the string overload below. Each call is (face, row, column,
/// digit), so the first call puts 3 in face 1, row 1, column 5.
/// </summary>
public virtual void GeneratePuzzleStatically() {
 
 	// SetNumberClue (face) (row) (col) (digit);
 	// Sets the digit in the cell for the puzzle.
 	   
	 SetNumberClue (1, 1, 5, 3) ;
	 SetNumberClue (1, 2, 2, 9) ;
	 SetNumberClue (1, 2, 5, 4) ;
	 SetNumberClue (1, 2, 8, 8) ;
	 SetNumberClue (1, 5, 1, 7) ;
	 SetNumberClue (1, 5, 2, 3) ;
	 SetNumberClue (1, 5, 5, 1) ;
	 SetNumberClue (1, 5, 8, 5) ;
	 SetNumberClue (1, 5, 9, 4) ;
	 SetNumberClue (1, 8, 2, 2) ;
	 SetNumberClue (1, 8, 5, 7) ;
	 SetNumberClue (1, 8, 8, 6) ;
	 SetNumberClue (1, 9, 5, 5) ;
	 SetNumberClue (2, 1, 1, 3) ;
	 SetNumberClue (2, 1, 5, 9) ;
	 SetNumberClue (2, 1, 9, 2) ;
	 SetNumberClue (2, 2, 5, 7) ;
	 SetNumberClue (2, 3, 3, 9) ;
	 SetNumberClue (2, 3, 4, 2) ;
	 SetNumberClue (2, 3, 6, 4) ;
	 SetNumberClue (2, 3, 7, 7) ;
	 SetNumberClue (2, 4, 3, 4) ;
	 SetNumberClue (2, 4, 4, 7) ;
	 SetNumberClue (2, 4, 6, 8) ;
	 SetNumberClue (2, 4, 7, 6) ;
	 SetNumberClue (2, 5, 1, 1) ;
	 SetNumberClue (2, 5, 2, 9) ;
	 SetNumberClue (2, 5, 8, 8) ;
	 SetNumberClue (2, 5, 9, 7) ;
	 SetNumberClue (2, 6, 3, 3) ;
	 SetNumberClue (2, 6, 4, 9) ;
	 SetNumberClue (2, 6, 6, 1) ;
	 SetNumberClue (2, 6, 7, 4) ;
	 SetNumberClue (2, 7, 3, 1) ;
	 SetNumberClue (2, 7, 4, 4) ;
	 SetNumberClue (2, 7, 6, 5) ;
	 SetNumberClue (2, 7, 7, 8) ;
	 SetNumberClue (2, 8, 5, 1) ;
	 SetNumberClue (2, 9, 1, 5) ;
	 SetNumberClue (2, 9, 5, 8) ;
	 SetNumberClue (2, 9, 9, 6) ;
	 SetNumberClue (3, 1, 4, 4) ;
	 SetNumberClue (3, 1, 6, 5) ;
	 SetNumberClue (3, 2, 2, 3) ;
	 SetNumberClue (3, 2, 4, 6) ;
	 SetNumberClue (3, 2, 6, 9) ;
	 SetNumberClue (3, 2, 8, 5) ;
	 SetNumberClue (3, 4, 1, 3) ;
	 SetNumberClue (3, 4, 2, 8) ;
	 SetNumberClue (3, 4, 8, 4) ;
	 SetNumberClue (3, 4, 9, 2) ;
	 SetNumberClue (3, 5, 5, 7) ;
	 SetNumberClue (3, 6, 1, 6) ;
	 SetNumberClue (3, 6, 2, 1) ;
	 SetNumberClue (3, 6, 8, 3) ;
	 SetNumberClue (3, 6, 9, 8) ;
	 SetNumberClue (3, 8, 2, 9) ;
	 SetNumberClue (3, 8, 4, 5) ;
	 SetNumberClue (3, 8, 6, 2) ;
	 SetNumberClue (3, 8, 8, 8) ;
	 SetNumberClue (3, 9, 4, 9) ;
	 SetNumberClue (3, 9, 6, 1) ;
	 SetNumberClue (4, 1, 3, 6) ;
	 SetNumberClue (4, 1, 7, 3) ;
	 SetNumberClue (4, 3, 1, 2) ;
	 SetNumberClue (4, 3, 3, 4) ;
	 SetNumberClue (4, 3, 7, 6) ;
	 SetNumberClue (4, 3, 9, 9) ;
	 SetNumberClue (4, 7, 1, 4) ;
	 SetNumberClue (4, 7, 3, 5) ;
	 SetNumberClue (4, 7, 7, 9) ;
	 SetNumberClue (4, 7, 9, 1) ;
	 SetNumberClue (4, 9, 3, 7) ;
	 SetNumberClue (4, 9, 7, 5) ;
	 SetNumberClue (5, 1, 1, 4) ;
	 SetNumberClue (5, 1, 2, 2) ;
	 SetNumberClue (5, 1, 5, 7) ;
	 SetNumberClue (5, 1, 8, 6) ;
	 SetNumberClue (5, 1, 9, 1) ;
	 SetNumberClue (5, 2, 1, 6) ;
	 SetNumberClue (5, 2, 2, 1) ;
	 SetNumberClue (5, 2, 8, 3) ;
	 SetNumberClue (5, 2, 9, 8) ;
	 SetNumberClue (5, 3, 5, 9) ;
	 SetNumberClue (5, 5, 1, 8) ;
	 SetNumberClue (5, 5, 3, 3) ;
	 SetNumberClue (5, 5, 5, 6) ;
	 SetNumberClue (5, 5, 7, 4) ;
	 SetNumberClue (5, 5, 9, 5) ;
	 SetNumberClue (5, 7, 5, 1) ;
	 SetNumberClue (5, 8, 1, 5) ;
	 SetNumberClue (5, 8, 2, 4) ;
	 SetNumberClue (5, 8, 8, 9) ;
	 SetNumberClue (5, 8, 9, 6) ;
	 SetNumberClue (5, 9, 1, 9) ;
	 SetNumberClue (5, 9, 2, 6) ;
	 SetNumberClue (5, 9, 5, 2) ;
	 SetNumberClue (5, 9, 8, 7) ;
	 SetNumberClue (5, 9, 9, 3) ;
	 SetNumberClue (6, 1, 3, 8) ;
	 SetNumberClue (6, 1, 7, 2) ;
	 SetNumberClue (6, 3, 1, 9) ;
	 SetNumberClue (6, 3, 3, 1) ;
	 SetNumberClue (6, 3, 7, 8) ;
	 SetNumberClue (6, 3, 9, 3) ;
	 SetNumberClue (6, 7, 1, 1) ;
	 SetNumberClue (6, 7, 3, 6) ;
	 SetNumberClue (6, 7, 7, 3) ;
	 SetNumberClue (6, 7, 9, 7) ;
	 SetNumberClue (6, 9, 3, 4) ;
	 SetNumberClue (6, 9, 7, 6) ;
	 SetNumberClue (7, 1, 4, 9) ;
	 SetNumberClue (7, 1, 6, 1) ;
	 SetNumberClue (7, 2, 2, 5) ;
	 SetNumberClue (7, 2, 4, 7) ;
	 SetNumberClue (7, 2, 6, 8) ;
	 SetNumberClue (7, 2, 8, 1) ;
	 SetNumberClue (7, 4, 1, 5) ;
	 SetNumberClue (7, 4, 2, 4) ;
	 SetNumberClue (7, 4, 8, 9) ;
	 SetNumberClue (7, 4, 9, 6) ;
	 SetNumberClue (7, 5, 5, 2) ;
	 SetNumberClue (7, 6, 1, 7) ;
	 SetNumberClue (7, 6, 2, 3) ;
	 SetNumberClue (7, 6, 8, 5) ;
	 SetNumberClue (7, 6, 9, 4) ;
	 SetNumberClue (7, 8, 2, 8) ;
	 SetNumberClue (7, 8, 4, 1) ;
	 SetNumberClue (7, 8, 6, 6) ;
	 SetNumberClue (7, 8, 8, 4) ;
	 SetNumberClue (7, 9, 4, 8) ;
	 SetNumberClue (7, 9, 6, 3) ;
	 SetNumberClue (8, 1, 1, 6) ;
	 SetNumberClue (8, 1, 5, 5) ;
	 SetNumberClue (8, 1, 9, 8) ;
	 SetNumberClue (8, 2, 5, 9) ;
	 SetNumberClue (8, 3, 3, 5) ;
	 SetNumberClue (8, 3, 4, 8) ;
	 SetNumberClue (8, 3, 6, 3) ;
	 SetNumberClue (8, 3, 7, 9) ;
	 SetNumberClue (8, 4, 3, 3) ;
	 SetNumberClue (8, 4, 4, 9) ;
	 SetNumberClue (8, 4, 6, 1) ;
	 SetNumberClue (8, 4, 7, 4) ;
	 SetNumberClue (8, 5, 1, 2) ;
	 SetNumberClue (8, 5, 2, 5) ;
	 SetNumberClue (8, 5, 8, 1) ;
	 SetNumberClue (8, 5, 9, 9) ;
	 SetNumberClue (8, 6, 3, 6) ;
	 SetNumberClue (8, 6, 4, 5) ;
	 SetNumberClue (8, 6, 6, 2) ;
	 SetNumberClue (8, 6, 7, 3) ;
	 SetNumberClue (8, 7, 3, 2) ;
	 SetNumberClue (8, 7, 4, 3) ;
	 SetNumberClue (8, 7, 6, 7) ;
	 SetNumberClue (8, 7, 7, 1) ;
	 SetNumberClue (8, 8, 5, 2) ;
	 SetNumberClue (8, 9, 1, 7) ;
	 SetNumberClue (8, 9, 5, 1) ;
	 SetNumberClue (8, 9, 9, 4) ;
	 SetNumberClue (9, 1, 5, 8) ;
	 SetNumberClue (9, 2, 2, 6) ;
	 SetNumberClue (9, 2, 5, 2) ;
	 SetNumberClue (9, 2, 8, 7) ;
	 SetNumberClue (9, 5, 1, 3) ;
	 SetNumberClue (9, 5, 2, 8) ;
	 SetNumberClue (9, 5, 5, 9) ;
	 SetNumberClue (9, 5, 8, 4) ;
	 SetNumberClue (9, 5, 9, 2) ;
	 SetNumberClue (9, 8, 2, 5) ;
	 SetNumberClue (9, 8, 5, 3) ;
	 SetNumberClue (9, 8, 8, 1) ;
	 SetNumberClue (9, 9, 5, 4) ;
}

/// <summary>
/// Each face index selects one string from both arrays, starting at index 1, so element 0 of each
/// array is never read. Each string holds n rows of n characters laid end to end. Solution
/// characters must all be digits, and in the puzzle string a space marks an empty cell.
/// </summary>
public virtual void GeneratePuzzleStatically(string[] solution, string[] puzzle)
{
	int face;
	int row;
	int col;
	int digit;
	string solRow;
	string[] solRowArray;
	string puzRow;
	string[] puzRowArray;
	string s;
	string digitText;
		    
	// The number of faces read equals n, the same value used for the row and column counts.
	for (face = 1 ; face <= n ; face++)
	{
		solRow = solution[face];
		// A face string shorter than n*n characters gives fewer than n rows, and the row lookups
		// below then throw IndexOutOfRangeException.
		solRowArray = SplitFace(solRow, n);
    	puzRow = puzzle[face];
    	puzRowArray = SplitFace(puzRow, n);

		// Each row is handled in two passes: the full solution row becomes keys, then the puzzle
		// row becomes clues.
		for (row = 0 ; row < n ; row++)
		{
			s = solRowArray[row];
		    for (col = 0 ; col < n ; col++)
		    {
            	// A single character is turned into a one-character string so int.Parse can read
            	// it. For example, '7' becomes "7" and then 7; a non-digit throws FormatException.
            	digitText = string.Empty + s[col];
                digit = int.Parse(digitText);
                // Adding 1 to row and col turns the 0-based loop counters into the 1-based
                // positions that SetNumberKey takes.
                SetNumberKey (face, row+1, col+1, digit);             
		    }	
	           
		    // s is reused for the puzzle row once the solution row is done.
		    s = puzRowArray[row];
		    for (col = 0 ; col < n ; col++)
		    {
            	digitText = string.Empty + s[col];
		        // A space leaves the cell without a clue. Any other character must be a digit or
		        // int.Parse throws.
		        if (digitText != " ")
		        {
                    digit = int.Parse(digitText);
                    SetNumberClue (face, row+1, col+1, digit);
		        }
		    }
		}
	}
}

/// <summary>
/// Cuts text into consecutive chunks of charCount characters. For example, "123456789" with 3 gives
/// "123", "456" and "789". An empty string gives an empty array without touching charCount. A
/// non-empty string with charCount 0 throws DivideByZeroException.
/// </summary>
public virtual string[] SplitFace(string text, int charCount)
{

	if (text.Length != 0)
	{
		// Integer division drops any tail shorter than a full chunk. For example, 10 characters
		// with charCount 3 give 3 chunks, and the tenth character is lost.
		int boxCount = text.Length / charCount;
		string[] textArray = new string[boxCount];
    
		for (int b = 0 ; b < boxCount ; b++)
		{
			// Chunk b starts at b*charCount, so with charCount 3, chunk 2 covers characters 6 to
			// 8.
			textArray[b] = text.Substring(b*charCount,charCount);
		}

		return textArray;
	}
	else
	{
		return new string[0];

	}
    
}


/// <summary>
/// Builds the random puzzle. The template and pattern fields must be filled before the region
/// calls, so these steps run in this order.
/// </summary>
public virtual void GeneratePuzzleByFacetGroups()
{

	// A flag to control whether to choose the facet group pattern to be generated
	// based on the fixed orders randomly made at first, or just one of 4 patterns 
	// always made for all the 7 facet groups consistently.
	// Fixed orders are only for analysis of impact of order/chronology on generating the puzzle.

	juggleFacetGroupPatterns = true;

	// Fills the three slope-down and three slope-up facet groups. They are rebuilt on every call,
	// with the same values each time.
	GenerateFacetGroupPatternTemplates();

	// Sets all the face-sharing flags, facet slopes and per-row directions for faces 1, 4 and 7 in
	// class fields.
	GenerateFacetGroupPatterns();

 	   
	// The three region calls run in turn for faces 1, 4 and 7, the same faces whose patterns were
	// just set. Each call passes the face number as both its first and its fourth argument.
	GeneratePuzzleRegionWithBacktrace(1, 1, 1, 1, n, n);
	GeneratePuzzleRegionWithBacktrace(4, 1, 1, 4, n, n);
	GeneratePuzzleRegionWithBacktrace(7, 1, 1, 7, n, n);

   
}

/// <summary>
/// Each group holds three facet numbers at indices 1 to 3; index 0 is never written. Read 1 to 9 as
/// three rows of three (1–3, 4–6, 7–9). Each group then takes one facet from every row and one from
/// every column, and the three groups together use each facet exactly once.
/// </summary>
public virtual void GenerateFacetGroupPatternTemplates()
{
	// Descend Down from the top
	
	slopeDownFacetGroup1[1] = 1; 
	// Group 1 runs along the main diagonal (1, 5, 9). Groups 2 and 3 are the same diagonal shifted
	// one and two columns, wrapping around.
	slopeDownFacetGroup1[2] = 5; 
	slopeDownFacetGroup1[3] = 9; 
	
	slopeDownFacetGroup2[1] = 2; 
	slopeDownFacetGroup2[2] = 6; 
	slopeDownFacetGroup2[3] = 7; 

	slopeDownFacetGroup3[1] = 3; 
	slopeDownFacetGroup3[2] = 4; 
	slopeDownFacetGroup3[3] = 8; 

	// Ascend up from the bottom    
    
	slopeUpFacetGroup1[1] = 1;
	slopeUpFacetGroup1[2] = 6;
	slopeUpFacetGroup1[3] = 8;
	                       
	slopeUpFacetGroup2[1] = 2;
	slopeUpFacetGroup2[2] = 4;
	slopeUpFacetGroup2[3] = 9;
	                       
	slopeUpFacetGroup3[1] = 3;
	slopeUpFacetGroup3[2] = 5;
	slopeUpFacetGroup3[3] = 7; 

}

/// <summary>
/// Decides by coin flips how the facet patterns of faces 1, 4 and 7 relate, then stores slopes and
/// directions in fields. The order matters: face-sharing flags come first, then facet slopes with
/// face 1's row sharing, then a comparison of the slope rows. After that come the row-sharing flags
/// for faces 4 and 7, and finally the vertical and horizontal directions per row. The flags are
/// only ever set to true here, so a value left true from an earlier call carries over.
/// </summary>
public virtual void GenerateFacetGroupPatterns()
{
	// These locals only end the selection loops. The real results go into the class fields.
	bool shareFacePatternSelected = false;
	bool shareFace1FacetRow1Selected = false;
	bool shareFace4FacetRow1Selected = false;
	bool shareFace7FacetRow1Selected = false;
	int r;
	int randomDir;
	int row1SlopeCode;
	int row2SlopeCode;
	int row3SlopeCode;

	// determines pattern(s) by which face will share the facet pattern with another face

	 	shareFacePatternSelected = false;
	 	// Repeats until at least one face pair shares a pattern. Each pass flips one coin per
	 	// pair.
	 	while (!shareFacePatternSelected)
	 	{
	 		randomDir = Random.Range(0, 2);   // 50% chance of true
	 	    if (randomDir > 0)
	 	    {
	 		    shareFacePattern1_4 = true;
	 	        shareFacePatternSelected = true;
		    }
	 		randomDir = Random.Range(0, 2);   // 50% chance of true
	 	    if (randomDir > 0)
	 	    {
	 		    shareFacePattern1_7 = true;
	 	        shareFacePatternSelected = true;
		    }
		    randomDir = Random.Range(0, 2);   // 50% chance of true

		    // If faces 1 and 4 and faces 1 and 7 both share, then 4 and 7 share too, so that flag
		    // is forced. Otherwise it rests on its own coin.
		    if ((shareFacePattern1_4 && shareFacePattern1_7) || randomDir > 0)
		    {
		    	shareFacePattern4_7 = true;
		    	shareFacePatternSelected = true;
		    }
	 	}

	// determines up and down directions for each facet slope
	 	
	 	for (r=1 ; r <= nSqrt ; r++)
	 	{
	 		// Sets the first facet row, slots 1 to nSqrt. Unity's integer Random.Range leaves out
	 		// its upper bound, so each slope is an integer from UP to DOWN inclusive.
	 		facetSlope[r] = Random.Range(UP, DOWN+1);
	 	}

	// determines pattern(s) by which facet group (to which an ascending diagonal facet belongs) 
	// is irrelevant to others. Every rows though need to have mutual relationship
	
	 	shareFace1FacetRow1Selected = false;
	 	// Fills facet rows 2 and 3 and repeats until at least one row pair of face 1 shares. A
	 	// pass in which nothing is shared draws rows 2 and 3 again.
	 	while (!shareFace1FacetRow1Selected)
	 	{
	 		randomDir = Random.Range(0, 2);   // 50% chance of true
	 	    if (randomDir > 0)
	 	    {
	 	    	// when share the pattern between first two facet groups, the third group also shares
	 		    shareFace1FacetRowPattern1_2 = true;
	 	        shareFace1FacetRow1Selected = true;
	 	        
	 	        // With nSqrt 3 this copies slots 1 to 3 into slots 4 to 6, so facetSlope[4] takes
	 	        // facetSlope[1].
	 	        for (r=(int)(nSqrt+1) ; r <= (nSqrt*2) ; r++)
	 	        {
	 	        	facetSlope[r]= facetSlope[(int)(r-nSqrt)];
	 	        }
		    }
		    else
		    {
	 	        for (r=(int)(nSqrt+1) ; r <= (nSqrt*2) ; r++)
	 	        {
	 	        	// Random.Range(0, 2) returns 0 or 1, drawn separately for each facet.
	 	        	facetSlope[r]= Random.Range(0, 2);	// sets up or down randomly individually
	 	        }
	 	    }
	 		randomDir = Random.Range(0, 2);   // 50% chance of true
	 	    if (randomDir > 0)
	 	    {
	 		    shareFace1FacetRowPattern1_3 = true;
	 	        shareFace1FacetRow1Selected = true;
	 	        
	 	        // With nSqrt 3 this copies slots 1 to 3 into slots 7 to 9, since r minus 6 runs
	 	        // from 1 to 3.
	 	        for (r=(int)((nSqrt*2)+1) ; r <= (nSqrt*3) ; r++)
	 	        {
	 	        	facetSlope[r]= facetSlope[(int)(r-(nSqrt*2))];
	 	        }	 	        
		    }
		    randomDir = Random.Range(0, 2);   // 50% chance of true

		    // Rows 1=2 and 1=3 imply 2=3, so this case is forced as well as being picked by a coin
		    // flip. With 1=3 alone the flip is not taken, as row 3 already holds row 1.
		    if ((shareFace1FacetRowPattern1_2 && shareFace1FacetRowPattern1_3) || (randomDir > 0 && !shareFace1FacetRowPattern1_3))
		    {
		    	shareFace1FacetRowPattern2_3 = true;
		    	shareFace1FacetRow1Selected = true;
			    
			    // Here the source is r - nSqrt, which is row 2. With nSqrt 3, slots 4 to 6 are
			    // copied into slots 7 to 9.
			    for (r=(int)((nSqrt*2)+1) ; r <= (nSqrt*3) ; r++)
			    {
			    	facetSlope[r] = facetSlope[(int)(r-nSqrt)];
			    }
		    }
		    else if (!shareFace1FacetRowPattern1_3)	// rows copied from row 1 above stay
		    {
			    for (r=(int)((nSqrt*2)+1) ; r <= (nSqrt*3) ; r++)
			    {
	 	        	facetSlope[r]= Random.Range(0, 2);	// sets up or down randomly individually
			    }
		    }
	 	}

	// determines apexes (bottom or top) ** horizontal direction depends kind of ascend or descend
	 	
	 		// Determines number sequence of clockwise or counter-clockwise from 
			// each ascending diagonal facets to upper left corner or lower right corner
	 	
		
			row1SlopeCode = facetSlope[1]+10*facetSlope[2]+100*facetSlope[3];
			row2SlopeCode = facetSlope[4]+10*facetSlope[5]+100*facetSlope[6];
			row3SlopeCode = facetSlope[7]+10*facetSlope[8]+100*facetSlope[9];

			// Only the count is reset here. The shared-row flags below are only ever set to true.
			facetSlopesSharedCount = 0;

			// Matching rows follow from each other (1=2 and 1=3 give 2=3), so the count ends up 0,
			// 1 or 3 and never 2. The loop above always leaves a copied row pair, so in practice
			// it is 1 or 3.
			if (row1SlopeCode == row2SlopeCode)
			{
				facetSlopesSharedRow1_2 = true;
				facetSlopesSharedCount += 1;
			}
			if (row1SlopeCode == row3SlopeCode)
			{
				facetSlopesSharedRow1_3 = true;
				facetSlopesSharedCount += 1;
			}
			if (row2SlopeCode == row3SlopeCode)
			{
				facetSlopesSharedRow2_3 = true;
				facetSlopesSharedCount += 1;
			}		
			

		// random picking a pattern for Face 4 base on relationship with Face 1
		if (shareFacePattern1_4)
		{		
			// Face 4 takes face 1's row-sharing choices unchanged, so its rows pair up the same
			// way.
			shareFace4FacetRow1Selected = true;
			shareFace4FacetRowPattern1_2 = shareFace1FacetRowPattern1_2;
			shareFace4FacetRowPattern1_3 = shareFace1FacetRowPattern1_3;
			shareFace4FacetRowPattern2_3 = shareFace1FacetRowPattern2_3;
		}
		else
		{
		 	shareFace4FacetRow1Selected = false;
		 	
		 	// With exactly one matching row pair, that pair is always taken. With all three
		 	// matching, each pair is a coin flip. Face 1's rows always leave at least one pair matching.
		 	while (!shareFace4FacetRow1Selected)
		 	{
		 		randomDir = Random.Range(0, 2);   // 50% chance of true
		 		//if face1 row1-2 matches 
		 	    if (facetSlopesSharedRow1_2)
		 	    {
		 	    	// With a single matching pair there is nothing to pick, so it is always taken.
		 	    	// With all three matching, each pair gets its own coin.
		 	    	if (facetSlopesSharedCount == 1 || randomDir > 0)
		 	    	{
				    	shareFace4FacetRowPattern1_2 = true;
				    	shareFace4FacetRow1Selected = true;
				    }
			    } 
		 		randomDir = Random.Range(0, 2);   // 50% chance of true
		 		//if face1 row1-3 matches 
		 		if (facetSlopesSharedRow1_3)
		 	    {
			 		if (facetSlopesSharedCount == 1 || randomDir > 0)
			 	    {
				    	shareFace4FacetRowPattern1_3 = true;
				    	shareFace4FacetRow1Selected = true;
				    }
			    }
		 		randomDir = Random.Range(0, 2);   // 50% chance of true
		 		//if face1 row2-3 matches and other  patterns match
		 	    if ((shareFace4FacetRowPattern1_2 && shareFace4FacetRowPattern1_3) || 
			 	      (facetSlopesSharedRow2_3 &&  
						(facetSlopesSharedCount == 1 || randomDir > 0)))
		 	    {
				    	shareFace4FacetRowPattern2_3 = true;
				    	shareFace4FacetRow1Selected = true;
				}

			}
		}


		// random picking a pattern for Face 7 base on relationship with Face 1 and Face 4
		if (shareFacePattern1_7)
		{		
			// Face 1 is checked before face 4. When faces 1, 4 and 7 all share, both sources hold
			// the same flags anyway, because face 4 then copied face 1.
			shareFace7FacetRow1Selected = true;
			shareFace7FacetRowPattern1_2 = shareFace1FacetRowPattern1_2;
			shareFace7FacetRowPattern1_3 = shareFace1FacetRowPattern1_3;
			shareFace7FacetRowPattern2_3 = shareFace1FacetRowPattern2_3;
		}
		else if (shareFacePattern4_7)
		{		
			// Face 7 takes face 4's row choices, which may come from face 4's own random pick
			// above.
			shareFace7FacetRow1Selected = true;
			shareFace7FacetRowPattern1_2 = shareFace4FacetRowPattern1_2;
			shareFace7FacetRowPattern1_3 = shareFace4FacetRowPattern1_3;
			shareFace7FacetRowPattern2_3 = shareFace4FacetRowPattern2_3;
		}
		else
		{
			
		 	// Picks face 7's own row pairing from the same matching rows of the facet slopes,
		 	// using the same rules as for face 4.
		 	shareFace7FacetRow1Selected = false;
		 	while (!shareFace7FacetRow1Selected)
		 	{
		 		randomDir = Random.Range(0, 2);   // 50% chance of true
		 		//if face1 row1-2 matches 
		 	    if (facetSlopesSharedRow1_2)
		 	    {
		 	    	if (facetSlopesSharedCount == 1 || randomDir > 0)
		 	    	{
				    	shareFace7FacetRowPattern1_2 = true;
				    	shareFace7FacetRow1Selected = true;
				    }
			    } 
		 		randomDir = Random.Range(0, 2);   // 50% chance of true
		 		//if face1 row1-3 matches 
		 		if (facetSlopesSharedRow1_3)
		 	    {
			 		if (facetSlopesSharedCount == 1 || randomDir > 0)
			 	    {
				    	shareFace7FacetRowPattern1_3 = true;
				    	shareFace7FacetRow1Selected = true;
				    }
			    }
		 		randomDir = Random.Range(0, 2);   // 50% chance of true
		 		//if face1 row2-3 matches and other  patterns match
		 	    if ((shareFace7FacetRowPattern1_2 && shareFace7FacetRowPattern1_3) || 
			 	      (facetSlopesSharedRow2_3 &&  
						(facetSlopesSharedCount == 1 || randomDir > 0)))
		 	    {
				    	shareFace7FacetRowPattern2_3 = true;
				    	shareFace7FacetRow1Selected = true;
				}

			}
		}


		// Determine UP-DOWN and LEFT-RIGHT slopes for each facet of every row of each major face

		// The values are 1 for slopes up vertically and horizontally alternately,
		//                and 0 for slopes down vertically and horizontally alternately.

		//** When the facet at the right top face 1 is descending, the slope starts to the left from top, down, 
		//   right corner, up right corner first.
		//** When the facet at the right top corner is ascending, the slope starts to the right from bottom, up, left 
		//   corner, down left corner first.


	 	// declare Face 1
	 	
		 	face1Row1Vertical = 
		 		Random.Range(UP, DOWN+1);
		 		
		 	// A facet's horizontal direction depends only on the row's vertical direction and that
		 	// facet's slope. When one is UP and the other DOWN it is LEFT, and any other pair,
		 	// such as both UP, gives RIGHT. For example, vertical UP with facetSlope[1] DOWN gives
		 	// LEFT.
		 	if ((face1Row1Vertical == UP && facetSlope[1] == DOWN) ||
		 		(face1Row1Vertical == DOWN && facetSlope[1] == UP))
		 		
		 		face1Row1Horizontal1 = LEFT;
		 	else
		 		face1Row1Horizontal1 = RIGHT;
		 	
			// The same rule, applied to the second facet of row 1.
			if ((face1Row1Vertical == UP && facetSlope[2] == DOWN) ||
		 		(face1Row1Vertical == DOWN && facetSlope[2] == UP))
		 		
		 		face1Row1Horizontal2 = LEFT;
		 	else
		 		face1Row1Horizontal2 = RIGHT;
		 	
			if ((face1Row1Vertical == UP && facetSlope[3] == DOWN) ||
		 		(face1Row1Vertical == DOWN && facetSlope[3] == UP))
		 		
		 		face1Row1Horizontal3 = LEFT;
		 	else
		 		face1Row1Horizontal3 = RIGHT;
		 	

		 	// A shared row takes row 1's vertical and all three horizontals. The facet slopes of
		 	// these rows are equal, so the copied values match what the rule would give.
		 	if (shareFace1FacetRowPattern1_2)
		 	{
		 		face1Row2Vertical = face1Row1Vertical;
		 		face1Row2Horizontal1 = face1Row1Horizontal1;
		 		face1Row2Horizontal2 = face1Row1Horizontal2;
		 		face1Row2Horizontal3 = face1Row1Horizontal3;
		 	}
		 	else
		 	{
			 	// An unshared row draws its own vertical and then applies the LEFT/RIGHT rule to
			 	// facets 4 to 6.
			 	face1Row2Vertical = 
			 		Random.Range(UP, DOWN+1);
			 		
			 	if ((face1Row2Vertical == UP && facetSlope[4] == DOWN) ||
			 		(face1Row2Vertical == DOWN && facetSlope[4] == UP))
			 		
			 		face1Row2Horizontal1 = LEFT;
			 	else
			 		face1Row2Horizontal1 = RIGHT;
			 	
				if ((face1Row2Vertical == UP && facetSlope[5] == DOWN) ||
			 		(face1Row2Vertical == DOWN && facetSlope[5] == UP))
			 		
			 		face1Row2Horizontal2 = LEFT;
			 	else
			 		face1Row2Horizontal2 = RIGHT;
			 	
				if ((face1Row2Vertical == UP && facetSlope[6] == DOWN) ||
			 		(face1Row2Vertical == DOWN && facetSlope[6] == UP))
			 		
			 		face1Row2Horizontal3 = LEFT;
			 	else
			 		face1Row2Horizontal3 = RIGHT;
		 	}
		 	
		 	// Sharing with row 1 is checked before sharing with row 2. When both hold, rows 1 and
		 	// 2 are already equal, so the result is the same.
		 	if (shareFace1FacetRowPattern1_3)
		 	{
		 		face1Row3Vertical = face1Row1Vertical;
		 		face1Row3Horizontal1 = face1Row1Horizontal1;
		 		face1Row3Horizontal2 = face1Row1Horizontal2;
		 		face1Row3Horizontal3 = face1Row1Horizontal3;
		 	}
		 	else if (shareFace1FacetRowPattern2_3)
		 	{
		 		face1Row3Vertical = face1Row2Vertical;
		 		face1Row3Horizontal1 = face1Row2Horizontal1;
		 		face1Row3Horizontal2 = face1Row2Horizontal2;
		 		face1Row3Horizontal3 = face1Row2Horizontal3;
		 	}
		 	else
		 	{
			 	// A third row shared with neither other row draws its own vertical and derives its
			 	// horizontals from facets 7 to 9.
			 	face1Row3Vertical = 
			 		Random.Range(UP, DOWN+1);
   	   		    face1Row3Horizontal1 = Random.Range(LEFT, RIGHT+1); 	// temporary
   	   		    face1Row3Horizontal2 = Random.Range(LEFT, RIGHT+1); 	// temporary
   	   		    face1Row3Horizontal3 = Random.Range(LEFT, RIGHT+1); 	// temporary
			 		
			 		
			 	if ((face1Row3Vertical == UP && facetSlope[7] == DOWN) ||
			 		(face1Row3Vertical == DOWN && facetSlope[7] == UP))
			 		
			 		face1Row3Horizontal1 = LEFT;
			 	else
			 		face1Row3Horizontal1 = RIGHT;
			 	
				if ((face1Row3Vertical == UP && facetSlope[8] == DOWN) ||
			 		(face1Row3Vertical == DOWN && facetSlope[8] == UP))
			 		
			 		face1Row3Horizontal2 = LEFT;
			 	else
			 		face1Row3Horizontal2 = RIGHT;
			 	
				if ((face1Row3Vertical == UP && facetSlope[9] == DOWN) ||
			 		(face1Row3Vertical == DOWN && facetSlope[9] == UP))
			 		
			 		face1Row3Horizontal3 = LEFT;
			 	else
			 		face1Row3Horizontal3 = RIGHT;
			 		
			 }

	 	// declare Face 4 for the same row of Face 1
	 	
		 	if (shareFacePattern1_4)
		 	{
		 		// When face 4 shares face 1's pattern, all twelve direction fields are copied,
		 		// three rows of one vertical and three horizontals each.
		 		face4Row1Vertical = face1Row1Vertical;
		 		face4Row1Horizontal1 = face1Row1Horizontal1;
		 		face4Row1Horizontal2 = face1Row1Horizontal2;
		 		face4Row1Horizontal3 = face1Row1Horizontal3;

		 		face4Row2Vertical = face1Row2Vertical;
		 		face4Row2Horizontal1 = face1Row2Horizontal1;
		 		face4Row2Horizontal2 = face1Row2Horizontal2;
		 		face4Row2Horizontal3 = face1Row2Horizontal3;

		 		face4Row3Vertical = face1Row3Vertical;
		 		face4Row3Horizontal1 = face1Row3Horizontal1;
		 		face4Row3Horizontal2 = face1Row3Horizontal2;
		 		face4Row3Horizontal3 = face1Row3Horizontal3;
		 	}
		 	else
		 	{
			 	
			 	// Face 4 draws its own verticals but uses the same facetSlope slots as face 1. So
			 	// its horizontals follow the same rule against the same slopes.
			 	face4Row1Vertical = 
			 		Random.Range(UP, DOWN+1);
			 		
			 	if ((face4Row1Vertical == UP && facetSlope[1] == DOWN) ||
			 		(face4Row1Vertical == DOWN && facetSlope[1] == UP))
			 		
			 		face4Row1Horizontal1 = LEFT;
			 	else
			 		face4Row1Horizontal1 = RIGHT;
			 	
				if ((face4Row1Vertical == UP && facetSlope[2] == DOWN) ||
			 		(face4Row1Vertical == DOWN && facetSlope[2] == UP))
			 		
			 		face4Row1Horizontal2 = LEFT;
			 	else
			 		face4Row1Horizontal2 = RIGHT;
			 	
				if ((face4Row1Vertical == UP && facetSlope[3] == DOWN) ||
			 		(face4Row1Vertical == DOWN && facetSlope[3] == UP))
			 		
			 		face4Row1Horizontal3 = LEFT;
			 	else
			 		face4Row1Horizontal3 = RIGHT;
		 	

			 	// This follows face 4's row-sharing flags, set earlier from the rows of facet
			 	// slopes that match.
			 	if (shareFace4FacetRowPattern1_2)
			 	{
			 		face4Row2Vertical = face4Row1Vertical;
			 		face4Row2Horizontal1 = face4Row1Horizontal1;
			 		face4Row2Horizontal2 = face4Row1Horizontal2;
			 		face4Row2Horizontal3 = face4Row1Horizontal3;
			 	}
			 	else
			 	{
				 	face4Row2Vertical = 
				 		Random.Range(UP, DOWN+1);

   	   		    face4Row2Horizontal1 = Random.Range(LEFT, RIGHT+1); 	// temporary
   	   		    face4Row2Horizontal2 = Random.Range(LEFT, RIGHT+1); 	// temporary
   	   		    face4Row2Horizontal3 = Random.Range(LEFT, RIGHT+1); 	// temporary

				 	
				 	if ((face4Row2Vertical == UP && facetSlope[4] == DOWN) ||
				 		(face4Row2Vertical == DOWN && facetSlope[4] == UP))
				 		
				 		face4Row2Horizontal1 = LEFT;
				 	else
				 		face4Row2Horizontal1 = RIGHT;
				 	
					if ((face4Row2Vertical == UP && facetSlope[5] == DOWN) ||
				 		(face4Row2Vertical == DOWN && facetSlope[5] == UP))
				 		
				 		face4Row2Horizontal2 = LEFT;
				 	else
				 		face4Row2Horizontal2 = RIGHT;
				 	
					if ((face4Row2Vertical == UP && facetSlope[6] == DOWN) ||
				 		(face4Row2Vertical == DOWN && facetSlope[6] == UP))
				 		
				 		face4Row2Horizontal3 = LEFT;
				 	else
				 		face4Row2Horizontal3 = RIGHT;
			 	}
			 	
			 	// Sharing with row 1 is checked before sharing with row 2, as for face 1.
			 	if (shareFace4FacetRowPattern1_3)
			 	{
			 		face4Row3Vertical = face4Row1Vertical;
			 		face4Row3Horizontal1 = face4Row1Horizontal1;
			 		face4Row3Horizontal2 = face4Row1Horizontal2;
			 		face4Row3Horizontal3 = face4Row1Horizontal3;
			 	}
			 	else if (shareFace4FacetRowPattern2_3)
			 	{
			 		face4Row3Vertical = face4Row2Vertical;
			 		face4Row3Horizontal1 = face4Row2Horizontal1;
			 		face4Row3Horizontal2 = face4Row2Horizontal2;
			 		face4Row3Horizontal3 = face4Row2Horizontal3;
			 	}
			 	else
			 	{
				 	// The vertical is drawn first so that the horizontals below can be derived
				 	// from it.
				 	face4Row3Vertical = 
				 		Random.Range(UP, DOWN+1);
   	   		        face4Row3Horizontal1 = Random.Range(LEFT, RIGHT+1); 	// temporary
   	   		        face4Row3Horizontal2 = Random.Range(LEFT, RIGHT+1); 	// temporary
   	   		        face4Row3Horizontal3 = Random.Range(LEFT, RIGHT+1); 	// temporary
				 		
				 		
				 	if ((face4Row3Vertical == UP && facetSlope[7] == DOWN) ||
				 		(face4Row3Vertical == DOWN && facetSlope[7] == UP))
				 		
				 		face4Row3Horizontal1 = LEFT;
				 	else
				 		face4Row3Horizontal1 = RIGHT;
				 	
					if ((face4Row3Vertical == UP && facetSlope[8] == DOWN) ||
				 		(face4Row3Vertical == DOWN && facetSlope[8] == UP))
				 		
				 		face4Row3Horizontal2 = LEFT;
				 	else
				 		face4Row3Horizontal2 = RIGHT;
				 	
					if ((face4Row3Vertical == UP && facetSlope[9] == DOWN) ||
				 		(face4Row3Vertical == DOWN && facetSlope[9] == UP))
				 		
				 		face4Row3Horizontal3 = LEFT;
				 	else
				 		face4Row3Horizontal3 = RIGHT;
				}
			}

	 	// declare Face 7 for the same row of Face 1
	 	
		 	if (shareFacePattern1_7)
		 	{
		 		// Face 1 is the first source for face 7. Faces 1 and 4 are equal whenever both
		 		// sharing flags hold, so checking face 1 first loses nothing.
		 		face7Row1Vertical = face1Row1Vertical;
		 		face7Row1Horizontal1 = face1Row1Horizontal1;
		 		face7Row1Horizontal2 = face1Row1Horizontal2;
		 		face7Row1Horizontal3 = face1Row1Horizontal3;

		 		face7Row2Vertical = face1Row2Vertical;
		 		face7Row2Horizontal1 = face1Row2Horizontal1;
		 		face7Row2Horizontal2 = face1Row2Horizontal2;
		 		face7Row2Horizontal3 = face1Row2Horizontal3;

		 		face7Row3Vertical = face1Row3Vertical;
		 		face7Row3Horizontal1 = face1Row3Horizontal1;
		 		face7Row3Horizontal2 = face1Row3Horizontal2;
		 		face7Row3Horizontal3 = face1Row3Horizontal3;
		 	}
		 	else if (shareFacePattern4_7)
		 	{
		 		// Copies face 4's finished directions, so face 7 matches face 4 even when face 4
		 		// drew its own values.
		 		face7Row1Vertical = face4Row1Vertical;
		 		face7Row1Horizontal1 = face4Row1Horizontal1;
		 		face7Row1Horizontal2 = face4Row1Horizontal2;
		 		face7Row1Horizontal3 = face4Row1Horizontal3;

		 		face7Row2Vertical = face4Row2Vertical;
		 		face7Row2Horizontal1 = face4Row2Horizontal1;
		 		face7Row2Horizontal2 = face4Row2Horizontal2;
		 		face7Row2Horizontal3 = face4Row2Horizontal3;

		 		face7Row3Vertical = face4Row3Vertical;
		 		face7Row3Horizontal1 = face4Row3Horizontal1;
		 		face7Row3Horizontal2 = face4Row3Horizontal2;
		 		face7Row3Horizontal3 = face4Row3Horizontal3;
		 	}
		 	else
		 	{
			 	// With no face to copy from, face 7 builds its directions the same way as faces 1
			 	// and 4, from its own flags and random verticals.
			 	face7Row1Vertical = 
			 		Random.Range(UP, DOWN+1);
			 		
			 	if ((face7Row1Vertical == UP && facetSlope[1] == DOWN) ||
			 		(face7Row1Vertical == DOWN && facetSlope[1] == UP))
			 		
			 		face7Row1Horizontal1 = LEFT;
			 	else
			 		face7Row1Horizontal1 = RIGHT;
			 	
				if ((face7Row1Vertical == UP && facetSlope[2] == DOWN) ||
			 		(face7Row1Vertical == DOWN && facetSlope[2] == UP))
			 		
			 		face7Row1Horizontal2 = LEFT;
			 	else
			 		face7Row1Horizontal2 = RIGHT;
			 	
				if ((face7Row1Vertical == UP && facetSlope[3] == DOWN) ||
			 		(face7Row1Vertical == DOWN && facetSlope[3] == UP))
			 		
			 		face7Row1Horizontal3 = LEFT;
			 	else
			 		face7Row1Horizontal3 = RIGHT;
		 	

			 	// Row 2 of face 7 copies its row 1 only when face 7's own row 1-2 flag is set.
			 	if (shareFace7FacetRowPattern1_2)
			 	{
			 		face7Row2Vertical = face7Row1Vertical;
			 		face7Row2Horizontal1 = face7Row1Horizontal1;
			 		face7Row2Horizontal2 = face7Row1Horizontal2;
			 		face7Row2Horizontal3 = face7Row1Horizontal3;
			 	}
			 	else
			 	{
				 	face7Row2Vertical = 
				 		Random.Range(UP, DOWN+1);
			 		
				 	if ((face7Row2Vertical == UP && facetSlope[4] == DOWN) ||
				 		(face7Row2Vertical == DOWN && facetSlope[4] == UP))
				 		
				 		face7Row2Horizontal1 = LEFT;
				 	else
				 		face7Row2Horizontal1 = RIGHT;
				 	
					if ((face7Row2Vertical == UP && facetSlope[5] == DOWN) ||
				 		(face7Row2Vertical == DOWN && facetSlope[5] == UP))
				 		
				 		face7Row2Horizontal2 = LEFT;
				 	else
				 		face7Row2Horizontal2 = RIGHT;
				 	
					if ((face7Row2Vertical == UP && facetSlope[6] == DOWN) ||
				 		(face7Row2Vertical == DOWN && facetSlope[6] == UP))
				 		
				 		face7Row2Horizontal3 = LEFT;
				 	else
				 		face7Row2Horizontal3 = RIGHT;
			 	}
			 	
			 	// Row 3 checks sharing with row 1, then with row 2, and otherwise draws new
			 	// values.
			 	if (shareFace7FacetRowPattern1_3)
			 	{
			 		face7Row3Vertical = face7Row1Vertical;
			 		face7Row3Horizontal1 = face7Row1Horizontal1;
			 		face7Row3Horizontal2 = face7Row1Horizontal2;
			 		face7Row3Horizontal3 = face7Row1Horizontal3;
			 	}
			 	else if (shareFace7FacetRowPattern2_3)
			 	{
			 		face7Row3Vertical = face7Row2Vertical;
			 		face7Row3Horizontal1 = face7Row2Horizontal1;
			 		face7Row3Horizontal2 = face7Row2Horizontal2;
			 		face7Row3Horizontal3 = face7Row2Horizontal3;
			 	}
			 	else
			 	{
				 	// Here the horizontals come from facets 7 to 9 and this row's new vertical.
				 	face7Row3Vertical = 
				 		Random.Range(UP, DOWN+1);
				 		
				 	if ((face7Row3Vertical == UP && facetSlope[7] == DOWN) ||
				 		(face7Row3Vertical == DOWN && facetSlope[7] == UP))
				 		
				 		face7Row3Horizontal1 = LEFT;
				 	else
				 		face7Row3Horizontal1 = RIGHT;
				 	
					if ((face7Row3Vertical == UP && facetSlope[8] == DOWN) ||
				 		(face7Row3Vertical == DOWN && facetSlope[8] == UP))
				 		
				 		face7Row3Horizontal2 = LEFT;
				 	else
				 		face7Row3Horizontal2 = RIGHT;
				 	
					if ((face7Row3Vertical == UP && facetSlope[9] == DOWN) ||
				 		(face7Row3Vertical == DOWN && facetSlope[9] == UP))
				 		
				 		face7Row3Horizontal3 = LEFT;
				 	else
				 		face7Row3Horizontal3 = RIGHT;
				 		
				 }
			}
}

}
