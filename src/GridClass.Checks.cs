/*
 * Builds and checks a cube puzzle of n×n×n cells held in GridArray, indexed [face, level, slice]
 * from 1 to n. GeneratePuzzleByExteriorLayers fills the cube region by region: it resets each
 * region, hands it to GeneratePuzzleRegionWithBacktrace, and steps back to the previous region
 * when one fails. CheckFit decides whether a value may go in a cell. The value must not repeat
 * along any of the three lines through the cell, or inside the cell's block on each of the three
 * planes; block bounds come from minFF/maxFF, minFL/maxFL and minFS/maxFS. PopulateNeighbours
 * records those same cells on the cube, and CheckIntegrity runs CheckFit over every cell.
 * SetAllAutoNotes and SetAllErrors refresh each cell's display once gridGenerated is set.
 */
using UnityEngine;

public partial class GridClass : MonoBehaviour
{

/// <summary>
/// Runs up to 18 region steps in a fixed order: first the twelve cube edges, then, if doInteriors
/// is set, the interiors of the six outer faces. Each step depends on the cells placed by the steps
/// before it. The loop repeats until the last step it runs succeeds, and it returns that result.
/// </summary>
public virtual bool GeneratePuzzleByExteriorLayers(bool doInteriors) {
    bool isPuzzleGenerated = false;
    bool success = true;
    int cbegin1 = 0,
		 cend1 = 0,
		 cbegin2 = 0,
		 cend2 = 0,
		 cbegin3 = 0,
		 cend3 = 0;
	// Holds one flag per step, marking which steps still need to run. Only step 0 starts pending,
	// so the first pass runs the steps in order until one fails.
	bool[] stepPending = new bool[18];
	stepPending[0] = true;
	int count = 0;
	// Each pass walks every step from index 0. A step runs only if it is pending and nothing
	// earlier in this pass has failed. Steps that are not pending are skipped and leave success
	// unchanged, so the loop resumes at the earliest pending step.
	while (!isPuzzleGenerated) {
	count = 0;
    success = true;
    // front square 1-2
	if (success && stepPending[count])
	{
	 success = false;
	 // Read as a start corner (cbegin1, cend1, cbegin2) and an end corner (cend2, cbegin3, cend3)
	 // in [face, level, slice] order, these values cover face 1, level 1, slices 1..n. With n=9
	 // that is the row from [1,1,1] to [1,1,9].
	 cbegin1 = 1;
	 cend1   = 1;
	 cbegin2 = 1;
	 cend2   = 1; 
	 cbegin3 = 1;
	 cend3   = n; 
    ResetPuzzleCubeRegion(cbegin1, cend1, cbegin2, cend2, cbegin3, cend3);
    success = GeneratePuzzleRegionWithBacktrace(cbegin1, cend1, cbegin2, cend2, cbegin3, cend3);
    // Step 0 has no earlier step to fall back to. On failure it stays pending and is retried on
    // the next pass. On success it hands over to step 1.
    stepPending[count]    = !success;
    stepPending[count+1]  = success;
    Debug.Log("Grid.GeneratePuzzleExteriorLayers: Generate front face outline top row after " + historyLength + " steps, success="+success);
	}
	count++;
    if (success && stepPending[count]) {
	 success = false;
	 // Face 1, level n, slices 1..n: the opposite edge of the front face from step 0.
	 cbegin1 = 1;
	 cend1   = n;
	 cbegin2 = 1;
	 cend2   = 1; 
	 cbegin3 = n; 
	 cend3   = n;
    ResetPuzzleCubeRegion(cbegin1, cend1, cbegin2, cend2, cbegin3, cend3);
    success = GeneratePuzzleRegionWithBacktrace(cbegin1, cend1, cbegin2, cend2, cbegin3, cend3);
    // On failure, both this step and the previous one become pending, and the pass stops because
    // success is false. The next pass first reruns the previous step, which regenerates the cells
    // this step depends on, and then this step. If the previous step fails again, the backtrack
    // moves one step further back. On success, the previous flag is cleared and the next step
    // becomes pending.
    stepPending[count-1]  = !success;
    stepPending[count]    = !success;
    stepPending[count+1]  = success;
    Debug.Log("Grid.GeneratePuzzleExteriorLayers: Generate front face outline bottom row after " + historyLength + " steps, success="+success);
	}
	count++;
    if (success && stepPending[count]) {
	 success = false;
	 // Face 1, levels 2..n-1, slice 1. The corners were already filled by the top and bottom rows,
	 // so only the remaining cells of the column are covered.
	 cbegin1 = 1;
	 cend1   = 2;
	 cbegin2 = 1;
	 cend2   = 1; 
	 cbegin3 = n-1;
	 cend3   = 1;  
    ResetPuzzleCubeRegion(cbegin1, cend1, cbegin2, cend2, cbegin3, cend3);
    success = GeneratePuzzleRegionWithBacktrace(cbegin1, cend1, cbegin2, cend2, cbegin3, cend3);
    stepPending[count-1]  = !success;
    stepPending[count]    = !success;
    stepPending[count+1]  = success;
    Debug.Log("Grid.GeneratePuzzleExteriorLayers: Generate front face outline left column (remaining) after " + historyLength + " steps, success="+success);
	}
	count++;
    if (success && stepPending[count]) {
	 success = false;
	 cbegin1 = 1;
	 cend1   = 2;
	 cbegin2 = n;
	 cend2   = 1; 
	 cbegin3 = n-1;
	 cend3   = n;  
    ResetPuzzleCubeRegion(cbegin1, cend1, cbegin2, cend2, cbegin3, cend3);
    success = GeneratePuzzleRegionWithBacktrace(cbegin1, cend1, cbegin2, cend2, cbegin3, cend3);
    stepPending[count-1]  = !success;
    stepPending[count]    = !success;
    stepPending[count+1]  = success;
    Debug.Log("Grid.GeneratePuzzleExteriorLayers: Generate front face outline right column (remaining) after " + historyLength + " steps, success="+success);
	}
    
    // back square 1-2
	count++;
    if (success && stepPending[count]) {
	 success = false;
	 // These steps repeat steps 0-3 on face n, giving the four edges of the back face.
	 cbegin1 = n;
	 cend1   = 1;
	 cbegin2 = 1;
	 cend2   = n; 
	 cbegin3 = 1;
	 cend3   = n; 
    ResetPuzzleCubeRegion(cbegin1, cend1, cbegin2, cend2, cbegin3, cend3);
    success = GeneratePuzzleRegionWithBacktrace(cbegin1, cend1, cbegin2, cend2, cbegin3, cend3);
    stepPending[count-1]  = !success;
    stepPending[count]    = !success;
    stepPending[count+1]  = success;
    Debug.Log("Grid.GeneratePuzzleExteriorLayers: Generate back face outline top row after " + historyLength + " steps, success="+success);
	}
	count++;
    if (success && stepPending[count]) {
	 success = false;
	 cbegin1 = n;
	 cend1   = n;
	 cbegin2 = 1;
	 cend2   = n; 
	 cbegin3 = n;
	 cend3   = n; 
    ResetPuzzleCubeRegion(cbegin1, cend1, cbegin2, cend2, cbegin3, cend3);
    success = GeneratePuzzleRegionWithBacktrace(cbegin1, cend1, cbegin2, cend2, cbegin3, cend3);
    stepPending[count-1]  = !success;
    stepPending[count]    = !success;
    stepPending[count+1]  = success;
    Debug.Log("Grid.GeneratePuzzleExteriorLayers: Generate back face outline bottom row after " + historyLength + " steps, success="+success);
	}
	count++;
    if (success && stepPending[count]) {
	 success = false;
	 cbegin1 = n;
	 cend1   = 2;
	 cbegin2 = 1;
	 cend2   = n; 
	 cbegin3 = n-1;
	 cend3   = 1;  
    ResetPuzzleCubeRegion(cbegin1, cend1, cbegin2, cend2, cbegin3, cend3);
    success = GeneratePuzzleRegionWithBacktrace(cbegin1, cend1, cbegin2, cend2, cbegin3, cend3);
    stepPending[count-1]  = !success;
    stepPending[count]    = !success;
    stepPending[count+1]  = success;
    Debug.Log("Grid.GeneratePuzzleExteriorLayers: Generate back face outline left column (remaining) after " + historyLength + " steps, success="+success);
	}
	count++;
    if (success && stepPending[count]) {
	 success = false;
	 cbegin1 = n;
	 cend1   = 2;
	 cbegin2 = n;
	 cend2   = n; 
	 cbegin3 = n-1;
	 cend3   = n;  
    ResetPuzzleCubeRegion(cbegin1, cend1, cbegin2, cend2, cbegin3, cend3);
    success = GeneratePuzzleRegionWithBacktrace(cbegin1, cend1, cbegin2, cend2, cbegin3, cend3);
    stepPending[count-1]       = !success;
    stepPending[count] = !success;
    stepPending[count+1] = success;
    Debug.Log("Grid.GeneratePuzzleExteriorLayers: Generate back face outline right column (remaining) after " + historyLength + " steps, success="+success);
	}
	
	//left sice 1-2
	count++;
    if (success && stepPending[count]) {
	 success = false;
	 // Faces 2..n-1 at level 1, slice 1. This is the edge joining the front and back faces; its
	 // two end cells already belong to those faces.
	 cbegin1 = 2;
	 cend1   = 1;
	 cbegin2 = 1;
	 cend2   = n-1; 
	 cbegin3 = 1;
	 cend3   = 1;  
    ResetPuzzleCubeRegion(cbegin1, cend1, cbegin2, cend2, cbegin3, cend3);
    success = GeneratePuzzleRegionWithBacktrace(cbegin1, cend1, cbegin2, cend2, cbegin3, cend3);
    stepPending[count-1] = !success;
    stepPending[count]   = !success;
    stepPending[count+1]   = success;
    Debug.Log("Grid.GeneratePuzzleExteriorLayers: Generate left slice outline top row (remaining) after " + historyLength + " steps, success="+success);
	}
	count++;
    if (success && stepPending[count]) {
	 success = false;
	 cbegin1 = 2;
	 cend1   = n;
	 cbegin2 = 1;
	 cend2   = n-1; 
	 cbegin3 = n;
	 cend3   = 1;  
    ResetPuzzleCubeRegion(cbegin1, cend1, cbegin2, cend2, cbegin3, cend3);
    success = GeneratePuzzleRegionWithBacktrace(cbegin1, cend1, cbegin2, cend2, cbegin3, cend3);
    stepPending[count-1] = !success;
    stepPending[count]   = !success;
    stepPending[count+1]   = success;
    Debug.Log("Grid.GeneratePuzzleExteriorLayers: Generate left slice outline bottom row (remaining) after " + historyLength + " steps, success="+success);
	}
	
	
	count++;
    if (success && stepPending[count]) {
	 success = false;
	 // Faces 2..n-1 at level 1, slice n. Together with the three slice-edge steps around it, this
	 // completes all twelve edges of the cube.
	 cbegin1 = 2;
	 cend1   = 1;
	 cbegin2 = n;
	 cend2   = n-1; 
	 cbegin3 = 1;
	 cend3   = n;  
    ResetPuzzleCubeRegion(cbegin1, cend1, cbegin2, cend2, cbegin3, cend3);
    success = GeneratePuzzleRegionWithBacktrace(cbegin1, cend1, cbegin2, cend2, cbegin3, cend3);
    stepPending[count-1] = !success;
    stepPending[count]   = !success;
    stepPending[count+1]   = success;
    Debug.Log("Grid.GeneratePuzzleExteriorLayers: Generate right slice outline top row (remaining) after " + historyLength + " steps, success="+success);
	}
	count++;
    if (success && stepPending[count]) {
	 success = false;
	 cbegin1 = 2;
	 cend1   = n;
	 cbegin2 = n;
	 cend2   = n-1; 
	 cbegin3 = n;
	 cend3   = n;  
    ResetPuzzleCubeRegion(cbegin1, cend1, cbegin2, cend2, cbegin3, cend3);
    success = GeneratePuzzleRegionWithBacktrace(cbegin1, cend1, cbegin2, cend2, cbegin3, cend3);
    stepPending[count-1] = !success;
    stepPending[count]   = !success;
    stepPending[count+1]   = success;
    Debug.Log("Grid.GeneratePuzzleExteriorLayers: Generate right slice outline bottom row (remaining) after " + historyLength + " steps, success="+success);
	}
// Without interiors, the edges are the whole job. The while loop ends once the pass's last run
// step has succeeded.
if (!doInteriors)
	{
	if (success) {
    	isPuzzleGenerated = true;
    	Debug.Log("Grid.GeneratePuzzleExteriorLayers: Generate exterior edges after " + historyLength + " steps, SUCCESS!");
	   	} 

	}
	
//exterior edges done
		count++;
if (doInteriors)
	{


//interior faces 2+
	if (success && stepPending[count]) {
	 success = false;
	 	 //1*2*2*1*(n-1)*(n-1)
	 cbegin1 = 1;
	 cend1   = 2;
	 cbegin2 = 2;
	 cend2   = 1; 
	 cbegin3 = n-1;
	 cend3   = n-1;  
    ResetPuzzleCubeRegion(cbegin1, cend1, cbegin2, cend2, cbegin3, cend3);
    success = GeneratePuzzleRegionWithBacktrace(cbegin1, cend1, cbegin2, cend2, cbegin3, cend3);
	 stepPending[count-1] =  !success;
	 stepPending[count] =  !success;
	 stepPending[count+1] =  success;
    Debug.Log("Grid.GeneratePuzzleExteriorLayers: Generate front face interior after " + historyLength + " steps, success="+success);
	}
	count++;
    if (success && stepPending[count]) {
	 success = false;
	 //1*2*2*n*(n-1)*(n-1)
	 cbegin1 = n;
	 cend1   = 2;
	 cbegin2 = 2;
	 cend2   = n; 
	 cbegin3 = n-1;
	 cend3   = n-1;  
    ResetPuzzleCubeRegion(cbegin1, cend1, cbegin2, cend2, cbegin3, cend3);
    success = GeneratePuzzleRegionWithBacktrace(cbegin1, cend1, cbegin2, cend2, cbegin3, cend3);
    stepPending[count-1] =  !success;
    stepPending[count] =  !success;
    stepPending[count+1] =  success;
    Debug.Log("Grid.GeneratePuzzleExteriorLayers: Generate back face interior after " + historyLength + " steps, success="+success);
	}
	count++;
    if (success && stepPending[count]) {
	 success = false;
	 //2*2*1*(n-1)*(n-1)*1
	 cbegin1 = 2;
	 cend1   = 2;
	 cbegin2 = 1;
	 cend2   = n-1; 
	 cbegin3 = n-1;
	 cend3   = 1;  
    ResetPuzzleCubeRegion(cbegin1, cend1, cbegin2, cend2, cbegin3, cend3);
    success = GeneratePuzzleRegionWithBacktrace(cbegin1, cend1, cbegin2, cend2, cbegin3, cend3);
    stepPending[count-1] =  !success;
    stepPending[count] =  !success;
    stepPending[count+1] =  success;
    Debug.Log("Grid.GeneratePuzzleExteriorLayers: Generate left slice interior after " + historyLength + " steps, success="+success);
	}
	
	
	count++;
    if (success && stepPending[count]) {

	 success = false;
	 //2*2*n*(n-1)*(n-1)*n
	 cbegin1 = 2;
	 cend1   = 2;
	 cbegin2 = n;
	 cend2   = n-1; 
	 cbegin3 = n-1;
	 cend3   = n;  
    ResetPuzzleCubeRegion(cbegin1, cend1, cbegin2, cend2, cbegin3, cend3);
    success = GeneratePuzzleRegionWithBacktrace(cbegin1, cend1, cbegin2, cend2, cbegin3, cend3);
    stepPending[count-1] =  !success;
    stepPending[count] =  !success;
    stepPending[count+1] =  success;
    Debug.Log("Grid.GeneratePuzzleExteriorLayers: Generate right slice interior after " + historyLength + " steps, success="+success);
	}
	count++;
    if (success && stepPending[count]) {

	 success = false;
	 //2*1*2*(n-1)*1*(n-1)
	 cbegin1 = 2;
	 cend1   = 1;
	 cbegin2 = 2;
	 cend2   = n-1; 
	 cbegin3 = 1;
	 cend3   = n-1;  
    ResetPuzzleCubeRegion(cbegin1, cend1, cbegin2, cend2, cbegin3, cend3);
    success = GeneratePuzzleRegionWithBacktrace(cbegin1, cend1, cbegin2, cend2, cbegin3, cend3);
    stepPending[count-1] =  !success;
    stepPending[count] =  !success;
    stepPending[count+1] =  success;
    
    Debug.Log("Grid.GeneratePuzzleExteriorLayers: Generate top level interior after " + historyLength + " steps, success="+success);
	}
	count++;
    if (success && stepPending[count]) {
	 success = false;
	 //2*n*2*(n-1)*n*(n-1)
	 cbegin1 = 2;
	 cend1   = n;
	 cbegin2 = 2;
	 cend2   = (n-1); 
	 cbegin3 = n;
	 cend3   = (n-1);  
    ResetPuzzleCubeRegion(cbegin1, cend1, cbegin2, cend2, cbegin3, cend3);
    success = GeneratePuzzleRegionWithBacktrace(cbegin1, cend1, cbegin2, cend2, cbegin3, cend3);
    // As the last of the 18 steps, it sets no following flag; index 17 is the end of stepPending.
    stepPending[count-1] =  !success;
    stepPending[count] =  !success;
    Debug.Log("Grid.GeneratePuzzleExteriorLayers: Generate bottom level interior after " + historyLength + " steps, success="+success);
	 
	}
	
	if(doInteriors)
	{
	// success reflects only the last step run in this pass. Earlier steps that were not pending
	// leave it true.
	if (success) {
    	isPuzzleGenerated = true;
    	Debug.Log("Grid.GeneratePuzzleExteriorLayers: Generate exterior layers after " + historyLength + " steps, SUCCESS!");
	   	}	
	}
	}//end if doInterior
	}//end while
    return success;
}

/// <summary>
/// Returns true when value t can sit at [face, level, slice] without repeating on any of the six
/// groups checked below. numberType selects which cell field is compared: numberKey for NUMBER_KEY,
/// number for NUMBER. Any other numberType matches nothing, so it passes every uniqueness test.
/// </summary>
public virtual bool CheckFit(int t, int face, int level, int slice, bool overwrite, int numberType) {
    int i;
    int j;
    int k;
	bool unique =  true;
	CubeClass square = null;
	// Check whether the number key of the target cube is unique on its interior, edge and facet
	// Step one, check whether the number key of a place to be unique on its face, level, slice
	// if not, directly return false
	
	// The relevant cell in faceArray OBVIOUSLY is (ceil(face/3),ceil(level/3))
	int faceArrayFace = Mathf.CeilToInt(face/nSqrt);
	int faceArrayLevel = Mathf.CeilToInt(level/nSqrt);
	int faceArraySlice = Mathf.CeilToInt(slice/nSqrt);
	

	// Zero counts as empty and never conflicts. This also lets CheckIntegrity pass over unfilled
	// cells.
	if (t == 0) {
        // The value to be checked is the empty set
        return true;
	}
	
	square = GridArray[face, level, slice];
	// && binds tighter than ||, so this tests whether the cell already holds a nonzero value of
	// the selected kind. With overwrite true the check goes on as if the cell were empty.
	if (numberType == NUMBER_KEY && square.numberKey > 0 || numberType == NUMBER && square.number >0) {
    if (!overwrite)
    {
    // The slot is already filled and we shouldn't be overwriting
         Debug.LogWarning("Grid.CheckFit: " + t + " A value already exists on this slice on this face and level [" + face + ", " + level + ", " + slice + "]");
        return false;
    }
	}

    // check if it is unique on the slice
        for (j=1; j<=n; j++) {
            // The cell itself is skipped, so its current value is not treated as a duplicate of t.
            // This is what lets CheckIntegrity test filled cells against their own values.
            if (j == slice) continue;
				     		
            square = GridArray[face, level, j];
            if (numberType == NUMBER_KEY && square.numberKey == t || numberType == NUMBER && square.number == t) {
                unique = false;
				     Debug.LogWarning("Grid.CheckFit: " + t + " Not unique on slice on this face and level [" + face + ", " + level + ", " + j + "]");
                break;
            }
        }
    
    // Each later group is scanned only while unique is still true. The first clash is logged and
    // stops the search.
    if (unique) {
      // about face
        for (k=1; k<=n; k++) {
            if (k == level) continue;
			     
            square = GridArray[face, k, slice];
            if (numberType == NUMBER_KEY && square.numberKey == t || numberType == NUMBER && square.number == t) {
                unique = false;
				     Debug.LogWarning("Grid.CheckFit: " + t + " Not unique on level on this face and slice [" + face + ", " + k + ", " + slice + "]");
                break;
            }
        }
    }

    if (unique) {
	 // about level
        for (i=1; i<=n; i++) {
            if (i == face) continue;
			     
            square = GridArray[i, level, slice];
            if (numberType == NUMBER_KEY && square.numberKey == t || numberType == NUMBER && square.number == t) {
                unique = false;
				     Debug.LogWarning("Grid.CheckFit: " + t + " Not unique on face on this level and slice [" + i + ", " + level + ", " + slice + "]");
                break;
            }
        }
    }

    // Scans the block on this face plane: rows minFL..maxFL and columns minFS..maxFS around the
    // cell. Cells on the cell's own lines are scanned again here, which changes nothing because
    // they already passed.
    if (unique) {
	 //look at interior
        for (k=minFL[faceArrayLevel]; k<=maxFL[faceArrayLevel]; k++) {
            for (j=minFS[faceArraySlice]; j<=maxFS[faceArraySlice]; j++) {

                if (k == level && j == slice) continue;
					     
                square = GridArray[face, k, j];
                if (numberType == NUMBER_KEY && square.numberKey == t || numberType == NUMBER && square.number == t) {
                    unique = false;
						  Debug.LogWarning("Grid.CheckFit: " + t + " Not unique on face facet at [" + face + ", " + k + ", " + j + "]");
                    break;
                }
            }
            // The inner break leaves only the slice loop, so this stops the level loop as well.
            if (!unique) break;
        }
    }
    
    // Same block test on the level plane, spanning faces and slices.
    if (unique) {
	 //still interior
        for (i=minFF[faceArrayFace]; i<=maxFF[faceArrayFace]; i++) {
            for (j=minFS[faceArraySlice];j<=maxFS[faceArraySlice]; j++) {
			
                if (i == face && j == slice) continue;
					     
                square = GridArray[i, level, j];
                if (numberType == NUMBER_KEY && square.numberKey == t || numberType == NUMBER && square.number == t) {
                    unique = false;
						  Debug.LogWarning("Grid.CheckFit: " + t + " Not unique on level facet at [" + i + ", " + level + ", " + j + "]");
                    break;
                }
            }
            if (!unique) break;
        }
    }

    // Same block test on the slice plane, spanning faces and levels.
    if (unique) {
	 //still interior
        for (i=minFF[faceArrayFace]; i<=maxFF[faceArrayFace]; i++) {
            for (k=minFL[faceArrayLevel]; k<=maxFL[faceArrayLevel]; k++) {
                if (i == face && k == level) continue;
					     
                square = GridArray[i, k, slice];
                if (numberType == NUMBER_KEY && square.numberKey == t || numberType == NUMBER && square.number == t) {
                    unique = false;
						  Debug.LogWarning("Grid.CheckFit: " + t + " Not unique on slice facet at [" + i + ", " + k + ", " + slice + "]");
                    break;
                }
            }
            if (!unique) break;
        }
    }
return unique;
}

/// <summary>
/// Fills the cell's neighbours array with every cell that CheckFit compares against. The line cells
/// come first: n-1 along the slice, n-1 along the level and n-1 along the face. Then come the block
/// cells of each plane that lie off both of the cell's lines.
/// </summary>
public virtual void PopulateNeighbours(int face, int level, int slice) {
    int i;
    int j;
    int k;

    CubeClass square = null, neighbour = null;
    // Index of the next free entry in square.neighbours. The array must have room for all cells
    // written below.
    int position = 0;

    int faceArrayFace = Mathf.CeilToInt(face/nSqrt);
    int faceArrayLevel = Mathf.CeilToInt(level/nSqrt);
    int faceArraySlice = Mathf.CeilToInt(slice/nSqrt);

    square = GridArray[face, level, slice];

	//Square is in square neighborhood
    //these for loops get neighbours in the immediate square neighbourhood -- the grid sections that share a face

	//slice changes
    for (k=1; k<=n; k++) {
        if (k==slice) continue;
        neighbour = GridArray[face, level, k];
        square.neighbours[position++] = neighbour;
    }
	//level changes
    for (j=1; j<=n; j++) {
        if (j == level) continue;
        neighbour = GridArray[face,j,slice];
        square.neighbours[position++] = neighbour;
    }
	//face changes
    for (i=1; i<=n; i++) {
        if (i == face) continue;
        neighbour = GridArray[i,level,slice];
        square.neighbours[position++] = neighbour;
    }

	//not in immediate square neighbourhood
	//these squares share either a common line along the face or coincide diagonally across it. 
    //there are four squares for 'i' and 'j' and 'k'
    
	//square is edge facet 
	
	for (j=minFL[faceArrayLevel]; j<=maxFL[faceArrayLevel];j++) {
        for (k=minFS[faceArraySlice]; k<=maxFS[faceArraySlice];k++) {
            // Cells sharing the cell's level or slice are left out because the line loops above
            // already added them, so no neighbour is listed twice. For a 3×3 block this adds 4
            // cells per plane.
            if (j == level || k == slice) continue;
				     
            neighbour = GridArray[face,j,k];
            square.neighbours[position++] = neighbour;
        }
    }
	//square is level facet 
	
    for (i=minFF[faceArrayFace]; i<=maxFF[faceArrayFace];i++) {
        for (k=minFS[faceArraySlice]; k<=maxFS[faceArraySlice];k++) {
            if (i == face || k == slice) continue;
				     
            neighbour = GridArray[i,level,k];
            square.neighbours[position++] = neighbour;
        }
    }
	//square is slice facet 
	

    for (i=minFF[faceArrayFace]; i<=maxFF[faceArrayFace];i++) {
        for (j=minFL[faceArrayLevel];j<=maxFL[faceArrayLevel];j++) {
            if (i == face || j == level) continue;
				     
            neighbour = GridArray[i,j,slice];
            square.neighbours[position++] = neighbour;
        }
    }

    // Marks the list as filled. It is rebuilt in full on each call, starting from position 0.
    square.areNeighboursPopulated = true;
}

/// <summary>
/// Returns false at the first cell where CheckFit fails, and true only if every cell passes. Each
/// cell is tested with its own value and overwrite true, so a filled cell is not rejected just for
/// being filled.
/// </summary>
public virtual bool CheckIntegrity(int numberType) {
    int i;
    int j;
    int k;
    CubeClass square = null;
    int number = 0;
	
        for (i=1; i<=n; i++) {
            for (j=1; j<=n; j++) {
                for (k=1; k<=n; k++) {
                    square = GridArray[i, j, k];
                    if (numberType==NUMBER_KEY)
                        number = square.numberKey;
                    else if (numberType==NUMBER)
                      number = square.number;
                    // Empty cells have value 0 and pass at once through CheckFit's t == 0 test.
                    if (!CheckFit(number, i, j, k, true, numberType)) {
	                     Debug.LogError("Grid.CheckIntegrity: ERROR: Integrity check failed at [" + i + "," + j + "," + k + "]!");
                        return false;
                    }
                }
            }
        }
    
    // reaching here means no errors found
    Debug.Log("Grid.CheckIntegrity: Integrity check succeeded!");
    return true;
}

/// <summary>
/// Returns false and changes nothing before the grid is generated. Otherwise it refreshes every
/// cell and returns true.
/// </summary>
public virtual bool SetAllAutoNotes(bool show) {
    int i;
    int j;
    int k;
    CubeClass square = null;
    int number;

    if (!gridGenerated)
        return false;

    for (i=1; i<=n; i++) {
        for (j=1; j<=n; j++) {
            for (k=1; k<=n; k++) {
                square = GridArray[i, j, k];
                number = square.number;
                // Neighbours are rebuilt for every cell, filled or not, before any notes are set.
                PopulateNeighbours(i, j, k);
                // The else pairs with the inner if. Empty cells get auto notes when show is true
                // and have their notes reset when it is false. Cells that hold a number are left
                // untouched.
                if (number == 0) // only for non final number squares
                    if (show == true)
                        square.SetAutoNotes();
                    else
                        square.ResetNotes();
            }
        }
    }
    return true;
}


/// <summary>
/// Returns false before the grid is generated. Otherwise it passes show to DisplayError on each
/// wrongly filled cell and returns true.
/// </summary>
public virtual bool SetAllErrors(bool show) {
    int i;
    int j;
    int k;
    CubeClass square = null;
    bool isError;

    if (!gridGenerated)
        return false;

    for (i=1; i<=n; i++) {
        for (j=1; j<=n; j++) {
            for (k=1; k<=n; k++) {
                square = GridArray[i, j, k];

                // A cell is in error when it holds a number that differs from its numberKey. For
                // example, number 4 with numberKey 7 is an error, while number 0 never is.
                if (square.number > 0 && square.number != square.numberKey)
                    isError = true;
                else
                    isError = false;

                // Only cells currently in error get DisplayError. All other cells are not called
                // at all, whatever show is.
                if (isError == true) square.DisplayError(show);
            }
        }
    }
    return true;
}
}
