/*
 * Fills an n×n×n grid of CubeClass cells with numbers 1..n so that a number does not repeat along
 * the three axis lines through a cell, inside the blocks (facets) of the three planes through it
 * that the minFF/maxFF, minFL/maxFL and minFS/maxFS ranges bound, or, when
 * juggleFacetGroupPatterns is set, in certain three-cell groups checked for faces 4 and 7.
 * CreateGridArray fills the 1-based GridArray that every other method reads. GeneratePuzzleCube
 * draws random untried candidates for one cell, and GeneratePuzzleByFaceLevelSlice and
 * GeneratePuzzleRegionWithBacktrace walk cells in face, level, slice order, stepping back one cell
 * whenever a cell runs out of candidates. GeneratePuzzleCubeProbabilities and
 * GeneratePuzzleRegionWithProbability instead narrow each cell's prob array from its neighbours in
 * a single pass.
 */
using UnityEngine;
using System.Collections.Generic;


public partial class GridClass: MonoBehaviour {
	
	/// <summary>
	/// Returns true and fixes the number in numberKey, prob and the display when one fits, or
	/// returns false after ResetPuzzleCube once every number 1..n is marked in cubeClass.tried.
	/// This method sets tried entries and never clears them, so after a backtrack a repeat call on
	/// the same cell cannot redraw a number that already failed or was already placed there.
	/// </summary>
	public virtual bool GeneratePuzzleCube (int face, int level, int slice)
	//face = x , level = y, slice = z 
	{
		int i,j,k;
		int u;
		CubeClass cubeClass;
		CubeClass cubeTestClass=null;

		CubeClass compCube=null;
		
		bool isUnique = false;
		bool isFitting = false;
		bool isFinished = false;
		
		int randNumber = 0;
		
		
		int gx, gy, gz;
		int a,b,c,d,e,f;
		int[] group = null;
		
		int faceGroup;
		int levelGroup;
		int sliceGroup;
		//convert face, level, slice to face facet coordinates
		int faceFacet = Mathf.CeilToInt(face / nSqrt);
		int levelFacet = Mathf.CeilToInt(level / nSqrt);
		int sliceFacet = Mathf.CeilToInt(slice / nSqrt);
		
		cubeClass = GridArray[face, level, slice];
		Debug.Log("Grid.GeneratePuzzleCube(" + face + ", " + level + ", " + slice + ")");
		// Repeats until a candidate passes every check or all numbers are used; each clash clears
		// isUnique so the inner loop draws again.
		while (!isFinished && !isFitting) {
			
			while (!isFinished && !isUnique){
				
				//generate random number from 1 to n
				randNumber = Random.Range(1, n + 1);
		
				if (cubeClass.tried[randNumber] == 0)
				{
					cubeClass.tried[randNumber] = randNumber;
					isUnique = true;
					// isFitting stays true while the candidate passes. Each check below
					// clears it on a clash so the outer loop draws again.
					isFitting = true;
					Debug.Log("Grid.GeneratePuzzleCube(" + face + ", " + level + ", " + slice + ") try: " + randNumber);
							
				}
				else
				{
					// A repeat draw: scan tried for any unused number. Only when none is left does
					// the search end; otherwise the inner loop keeps drawing.
					randNumber=0;
					isFinished = true;
					for (u = 1; u <= n; u++)
					{
						if (cubeClass.tried[u] == 0)
						{
							isFinished = false;
							break;
						}
					
					}
					
				}//is randNumber not already tried
				
			}//while (!isFinished && !isUnique)
			//we have a number to test, but is it unique?
			if (!isFinished)
			{
				if (isUnique)//we have a new number to test and proceeding
				{
					for (u = 1; u <= n; u++)
					{
						// Line through the cell along the slice axis, with face and level fixed.
						compCube = GridArray[face, level, u];
						if (compCube.numberKey == randNumber)
						{
							cubeClass.tried[randNumber] = randNumber;
							isUnique = false;
							isFitting = false;
							Debug.Log("Grid.GeneratePuzzleCube: Not unique on slice " + u);
							break;
						}
	
					}
					if (isFitting)//in the running
					{
						for (u = 1; u <= n; u++)
						{
							// Line along the level axis, with face and slice fixed.
							cubeTestClass = GridArray[face, u, slice];
							if (cubeTestClass.numberKey == randNumber)
							{
								cubeClass.tried[randNumber] = randNumber;
								isUnique = false;
								isFitting = false;
								Debug.Log("Grid.GeneratePuzzleCube: Not unique on level " + u);
								break;
							}
						
						}
					}
					if (isFitting)
					{
						for (u = 1; u <= n; u++)
						{
							// Line along the face axis, with level and slice fixed.
							cubeTestClass = GridArray[u, level, slice];
							if (cubeTestClass.numberKey == randNumber)
							{
								cubeClass.tried[randNumber] = randNumber;
								isUnique = false;
								isFitting = false;
								Debug.Log("Grid.GeneratePuzzleCube: Not unique on face " + u);
								break;
							}
						
						}
					}
					if (isFitting)//3D is okay so far
					{
						// Block in this face's plane: the level range of levelFacet crossed with
						// the slice range of sliceFacet.
						for (i = minFL[levelFacet]; i<= maxFL[levelFacet];i++)//level facet loop
						{
							for (j = minFS[sliceFacet]; j<= maxFS[sliceFacet];j++)//slice facet loop
							{
								cubeTestClass = GridArray[face,i,j];
								if (cubeTestClass.numberKey == randNumber)
								{
									cubeClass.tried[randNumber] = randNumber;
									isUnique = false;
									isFitting = false;
									Debug.Log("Grid.GeneratePuzzleCube: Not unique on face facet at " + i + ", " + j);
									break;
								}
							
							}
							// break only leaves the inner loop, so the outer loop tests isFitting
							// to stop as well.
							if (!isFitting) break;
						}
					}
					if (isFitting)
					{
						// Block in this level's plane: face range crossed with slice range.
						for (i =minFF[faceFacet]; i<= maxFF[faceFacet]; i++)//face facet loop
						{
							for (j = minFS[sliceFacet]; j<= maxFS[sliceFacet]; j++)//slice facet loop
							{
								cubeTestClass = GridArray[i,level,j];
								if (cubeTestClass.numberKey == randNumber)
								{
									cubeClass.tried[randNumber] = randNumber;
									isUnique = false;
									isFitting = false;
									Debug.Log("Grid.GeneratePuzzleCube: Not unique on level facet at " + i + ", " + j);
									break;
								}
							
							}
							if (!isFitting) break;
						}
					}
					if (isFitting)
					{
						// Block in this slice's plane: face range crossed with level range.
						for (i =minFF[faceFacet]; i<= maxFF[faceFacet]; i++)//face facet loop
						{
							for (j = minFL[levelFacet]; j<= maxFL[levelFacet];j++)//level facet loop
							{
								cubeTestClass = GridArray[i,j,slice];
								if (cubeTestClass.numberKey == randNumber)
								{
									cubeClass.tried[randNumber] = randNumber;
									isUnique = false;
									isFitting = false;
									Debug.Log("Grid.GeneratePuzzleCube: Not unique on slice facet at " + i + ", " + j);
									break;
								}
							
							}
							if (!isFitting) break;
						}
					}
					//Facet groups
					if (isFitting && juggleFacetGroupPatterns)
						if (face == 4 || face == 7)
						{
							// Splits level and slice into 3-wide blocks. Example: level 5, slice 7
							// gives faceGroup 2, sliceGroup 3, and levelGroup 6, the block's index
							// 1..9 in the level-slice plane.
							faceGroup = (int) Mathf.Floor((level + 2)/3); 
							sliceGroup = (int) Mathf.Floor((slice + 2)/3);
							levelGroup = (faceGroup-1)*3 + sliceGroup;
							
							// c and d are the cell's row and column 1..3 inside its block, with a
							// remainder of 0 mapped to 3; e is its position 1..9. For level 5,
							// slice 7: c 2, d 1, e 4.
							c = level % 3;
							if (c == 0) c = 3;
							d = slice % 3;
							if (d == 0) d = 3;
							e = (c-1) * 3 + d;
							// The block's facetSlope chooses which table of three-position groups
							// applies, and e picks the group holding the cell; for DOWN, e 4
							// selects slopeDownFacetGroup3.
							if (facetSlope[levelGroup] == DOWN)
							{
								switch(e)
								{
									case 1:
									case 5:
									case 9:
									group = slopeDownFacetGroup1;
									break;
									
									case 2:
									case 6:
									case 7:
									group = slopeDownFacetGroup2;
									break;
									
									case 3:
									case 4:
									case 8:
									group = slopeDownFacetGroup3;
									break;
								}
							}
							else if (facetSlope[levelGroup] == UP)
							{
								switch (e)
								{
									case 1:
									case 6:
									case 8:
									group = slopeUpFacetGroup1;
									break;
									
									case 2:
									case 4:
									case 9:
									group = slopeUpFacetGroup2;
									break;
									
									case 3:
									case 5:
									case 7:
									group = slopeUpFacetGroup3;
									break;
								}
							}
							
							
							// Checks faces 1, 4, ... up to face-3: face 1 for face 4, and faces 1
							// and 4 for face 7.
							for (i=1;i<=face-3;i+=3)//two facets are of the same group
							{
								for (j=1;j<=3;j++)
								{
									// group[1..3] holds positions 1..9 in the block. a is the
									// column and b the row, and gy and gz map them back to grid
									// coordinates inside the same block.
									f = group[j];
									a = f%3;
									if (a==0) a=3;
									b = (int) Mathf.Floor((f-1)/3) + 1;
									gy = (faceGroup-1)*3 + b;
									gz = (sliceGroup-1)*3 + a;
									cubeTestClass = GridArray[i,gy,gz];
									if (cubeTestClass.numberKey == randNumber)
									{
										cubeClass.tried[randNumber] = randNumber;
										isUnique = false;
										isFitting = false;
										Debug.Log("Grid.GeneratePuzzleCube: Not unique on face " + i + " facet group at "+ gy + ", "  + gz);
										break;
									}
								}
							}
						}
					// Slot 0 of tried records the number that passed.
					if (isFitting) cubeClass.tried[0] = randNumber;
				}//randNumber was unique
			
			}//not finished o looping all numbers
			
		}//which combinations have been exhausted
		
		if (isFitting)
		{
			// prob becomes one-hot on the chosen number, which GeneratePuzzleCubeProbabilities
			// treats as a determined neighbour.
			cubeClass.numberKey = randNumber;
			cubeClass.isDetermined = true;
			for (u = 1; u <= n; u++)
			{
				if (u==randNumber) 
					cubeClass.prob[u] = 1;
				else 
					cubeClass.prob[u] = 0;
			}
			Debug.Log("Grid.GeneratePuzzleCube(" + face + ", " + level + ", " + slice + ") try: " + randNumber + " SUCCEEDED");
			cubeClass.SetNumber(randNumber);
	
		}
		else //we are stuck
		{
			// Stuck: the cell is reset and shown as 0, and the false return tells the caller to
			// step back.
			ResetPuzzleCube(face, level, slice);
			Debug.Log("Grid.GeneratePuzzleCube(" + face + ", " + level + ", " + slice + ") try: " + randNumber + " FAILED");
			cubeClass.SetNumber(0);
		}
		return isFitting;
		}	

	
	/// <summary>
	/// Fills the whole grid, moving forward one cell on success and back one cell on failure. It
	/// ends true once the last cell (n, n, n) fits, or false when cell (1, 1, 1) has no number
	/// left.
	/// </summary>
	public virtual bool GeneratePuzzleByFaceLevelSlice()
	{
		int face = 1;
		int level = 1;
		int slice = 1;
		int i;
		bool isDone = false;
		bool isFinished = false;
		List<int> place = new List<int>();
		int placeLength = -1;
		int placeMax = 0;
		int placeMaxMark = 0;

		Debug.Log("Grid.GeneratePuzzle()");
		// Every move keeps each coordinate in 1..n, so the innermost loop runs until isDone and
		// the outer loops then exit at once.
		while (!isDone && face <= n)
		{
			while (!isDone && level <= n)
			{
				while (!isDone && slice <= n)
				{
					if (!GeneratePuzzleCube(face, level, slice))
					{
						// Step record coded as face*1000 + level*100 + slice*10 plus 1 for a
						// success: face 2, level 3, slice 4 gives 2340 on failure and 2341 on
						// success.
						place.Add(face * 1000 + level * 100 + slice * 10); // 0 descent
						// Back one cell, wrapping from slice 1 to slice n of the previous level
						// and from level 1 to the last cell of the previous face. Re-running that
						// cell draws a fresh number, because its old one is still marked in tried.
						if (slice > 1) slice--;
						else 
							if (level > 1)
							{
								level--;
								slice = n;
							}
							else
								if (face > 1) 
								{
									face--;
									slice = n;
									level = n;
								}
								else
								{
									isDone = true;
									isFinished = false;
								}
						//continue backtrack
					}
					else
					{
						place.Add(face * 1000 + level * 100 + slice * 10 + 1);//1 ascent
						if (slice < n) slice++;
						else 
							if (level < n)
							{
								level++;
								slice = 1;
							}
							else
								if (face < n) 
								{
									face++;
									level = 1;
									slice = 1;
								}
								else
								{
									isDone = true;
									isFinished = true;
								}
								
						//continue
					}//we did it failed
					
					// placeLength trails the list by one before the Add, so after the increment it
					// indexes the entry just added; placeMax and placeMaxMark keep the highest
					// code and its index.
					placeLength++;
					if (place[placeLength] > placeMax)
					{
						placeMax = place[placeLength];
						placeMaxMark = placeLength;
					}
				}//end slice getting smaller
			}//end level getting smaller
		} //end face getting smaller

		Debug.Log("Grid.GeneratePuzzle: success=" + isFinished);
		return isFinished;
	}
	
	/// <summary>
	/// Looks up each cell's GameObject by the name from makeCubeName and stores its CubeClass at
	/// 1-based indices, so GridArray needs at least n + 1 entries per dimension. GameObject.Find
	/// returns null for a missing name, which makes the GetComponent call throw.
	/// </summary>
	public virtual CubeClass[,,] CreateGridArray()
	{
		string tempName;
		GameObject tempGameObject;
		CubeClass tempCubeClass;												
			
		for (int x = 1; x<= n; x++)
		{
			for (int y = 1; y<= n; y++)
			{
				for (int z = 1; z<= n; z++)
				{
					tempName = makeCubeName(x,y,z);
					tempGameObject = GameObject.Find(tempName);
					tempCubeClass = (CubeClass) tempGameObject.GetComponent(typeof(CubeClass));
					GridArray[x,y,z] = tempCubeClass;
				}
			}
		}
		// Integer division: n 9 gives centre 5, and n 4 gives 2.
		center = (n + 1)/2;
		centerCubeClass = GridArray[center, center, center];
		centerCube = centerCubeClass.gameObject;
		// The marker is parented to the grid and moved to the centre cube's world position.
		visibleCenterMarker.transform.parent = gameObject.transform;
		visibleCenterPosition = centerCube.transform.position;
		visibleCenterMarker.transform.position = visibleCenterPosition; 
		return GridArray;
	}
	
	public virtual void DestroyGridArray()
	{
	}

	/// <summary>
	/// Same forward and backward walk as GeneratePuzzleByFaceLevelSlice, bounded to the box from
	/// (fs, ls, ss) to (fe, le, se). Backtracking wraps within the box, and failure is reported
	/// when the start corner runs out of numbers.
	/// </summary>
	public virtual bool GeneratePuzzleRegionWithBacktrace(int fs, int ls, int ss, int fe, int le, int se)
	{
		int face = fs;
		int level = ls;
		int slice = ss;
		bool isFinished = false;
		bool isSucceeded = false;
		
		Debug.Log("Grid.GeneratePuzzleRegionWithBacktrace(" + fs + ", " + ls + ", " + ss + ", " + fe + ", " + le + ", " + se + ") Start");
		while (!isFinished && face <= fe)
		{
			while (!isFinished && level <= le)
			{
				while (!isFinished && slice <= se)
				{
					if (!GeneratePuzzleCube(face, level, slice))
					{
						// Appends to the shared history fields, which persist across calls, so
						// records from several regions accumulate in one list.
						history.Add(face * 1000 + level * 100 + slice * 10); // 0 descent
						if (slice > ss) slice--;
						else 
							if (level > ls)
							{
								level--;
								slice = se;
							}
							else
								if (face > fs) 
								{
									face--;
									slice = se;
									level = le;
								}
								else
								{
									isFinished = true;
									isSucceeded = false;
								}
						//continue backtrack
					}
					else
					{
						history.Add(face * 1000 + level * 100 + slice * 10 + 1);//1 ascent
						if (slice < se) slice++;
						else 
							if (level < le)
							{
								level++;
								slice = ss;
							}
							else
								if (face < fe) 
								{
									face++;
									level = ls;
									slice = ss;
								}
								else
								{
									isFinished = true;
									isSucceeded = true;
								}
								
						//continue
					}//we did it succeeded
					
					// historyLength must equal history.Count - 2 before each Add for this index to
					// reach the new entry; it starts at -1 for an empty list.
					historyLength++;
					if (history[historyLength] > historyMax)
					{
						historyMax = history[historyLength];
						historyMaxI = historyLength;
					}
				}//end slice getting smaller
			}//end level getting smaller
		} //end face getting smaller
		Debug.Log("Grid.GeneratePuzzleRegionWithBacktrace(" 
			+ fs + ", " + ls + ", " + ss + ", " 
			+ fe + ", " + le + ", " + se 
			+ ") End success=" + isSucceeded);
		return isSucceeded;		
	}
	
	/// <summary>
	/// For an undetermined cell, narrows prob[k] for each candidate k from its peers in the three
	/// lines and three blocks. It returns true only if some k reaches probability 1 during this
	/// call, so it returns false for a cell already determined on entry.
	/// </summary>
	public virtual bool GeneratePuzzleCubeProbabilities(int face, int level, int slice)
	//face = x , level = y, slice = z 
	{

		int i,j,k;
		int u;
		CubeClass cubeClass;
		CubeClass cubeTestClass=null;

		bool undetermined;
		int randNumber;
		float[] left = new float[n+1];
		int[] totalLeftSet = new int[n+1];
		float largestNumber = 0;
		bool isDetermined = false;
		
		int faceFacet = Mathf.CeilToInt(face / nSqrt);
		int levelFacet = Mathf.CeilToInt(level / nSqrt);
		int sliceFacet = Mathf.CeilToInt(slice / nSqrt);
		
		cubeClass = GridArray[face, level, slice];
		// Init runs first so that prob holds values before they are read.
		if (!cubeClass.initialized) cubeClass.Init();
		if (cubeClass.isDetermined) undetermined = false;
		else undetermined = true;
		for (u = 1; u <= n; u++) totalLeftSet[u] = 0; 
		Debug.Log("Grid.GeneratePuzzleCubeProbabilities(" + face + ", " + level + ", " + slice + ")");
		if (undetermined)
		{
			for (k = 1; k <= n; k++)
			{
				// A candidate already ruled out stays at 0.
				if (cubeClass.prob[k] == 0) continue;
				
				for (j = 1; j <= n; j++)//check slices z column along x
				{
					if (j == slice) continue;
					cubeTestClass = GridArray[face,level,j];
					// A peer fixed on k rules k out here. Otherwise a peer still open to k adds to
					// the count of rivals for it.
					if (cubeTestClass.prob[k] == 1) cubeClass.prob[k] = 0;
					else if (cubeTestClass.prob[k] > 0) totalLeftSet[k] += 1;
					if (cubeClass.prob[k] > 0)
					{
 						// left is recomputed after each peer from the count so far, and prob[k]
 						// only ever rises. After two counted peers left is 0.5, so a prob of 0.3
 						// becomes 0.5.
 						if (totalLeftSet[k] > 0) left[k]=1.0f/totalLeftSet[k];
						else left[k]=0;
						if (left[k] > cubeClass.prob[k]) cubeClass.prob[k]=left[k];
						// Once any k reaches 1, the remaining groups are skipped for this and
						// every later candidate.
						if (cubeClass.prob[k] == 1) undetermined = false;
					}
				}
				// The count restarts for each group, so each group is judged on its own rivals.
				totalLeftSet[k] = 0;
				if (undetermined)
				{
					for (i = 1; i <= n; i++)//check levels columns in x with same y
					{
						if (i == level) continue;
						cubeTestClass = GridArray[face,i,slice];
						if (cubeTestClass.prob[k] == 1) cubeClass.prob[k] = 0;
						else if (cubeTestClass.prob[k] > 0) totalLeftSet[k] += 1;
						if (cubeClass.prob[k] > 0)
						{
 							if (totalLeftSet[k] > 0) left[k]=1.0f/totalLeftSet[k];
							else left[k]=0;
							if (left[k] > cubeClass.prob[k]) cubeClass.prob[k]=left[k];
							if (cubeClass.prob[k] == 1) undetermined = false;
						}
					}
				}
				totalLeftSet[k] = 0;
				if (undetermined)
				{
					for (i =1; i<= n; i++)
					{
						if (i == face) continue;
						cubeTestClass = GridArray[i,level,slice];
						if (cubeTestClass.prob[k] == 1) cubeClass.prob[k] = 0;
						else if (cubeTestClass.prob[k] > 0) totalLeftSet[k] += 1;
						if (cubeClass.prob[k] > 0)
						{
							if (totalLeftSet[k] > 0) left[k]=1.0f/totalLeftSet[k];
							else left[k]=0;
							if (left[k] > cubeClass.prob[k]) cubeClass.prob[k]=left[k];
							if (cubeClass.prob[k] == 1) undetermined = false;
						}
					}
				}
				totalLeftSet[k] = 0;
				if (undetermined)
				{
					for (i = minFL[levelFacet]; i<= maxFL[levelFacet];i++)//level facet loop
					{
						for (j = minFS[sliceFacet]; j<= maxFS[sliceFacet];j++)//slice facet loop
						{
							cubeTestClass = GridArray[face,i,j];
							if (cubeTestClass.prob[k] == 1) cubeClass.prob[k] = 0;
							else if (cubeTestClass.prob[k] > 0) totalLeftSet[k] += 1;
							if (cubeClass.prob[k] > 0)
							{
								if (totalLeftSet[k] > 0) left[k]=1.0f/totalLeftSet[k];
								else left[k]=0;
								if (left[k] > cubeClass.prob[k]) cubeClass.prob[k]=left[k];
								if (cubeClass.prob[k] == 1) undetermined = false;
							}
						}
					}
				}
				totalLeftSet[k] = 0;
				if (undetermined)
				{
					for (i = minFF[faceFacet]; i<= maxFF[faceFacet]; i++)//face facet loop
					{
						for (j = minFS[sliceFacet]; j<= maxFS[sliceFacet]; j++)//slice facet loop
						{
							cubeTestClass = GridArray[i,level,j];
							if (cubeTestClass.prob[k] == 1) cubeClass.prob[k] = 0;
							else if (cubeTestClass.prob[k] > 0) totalLeftSet[k] += 1;
							if (cubeClass.prob[k] > 0)
							{
								if (totalLeftSet[k] > 0) left[k]=1.0f/totalLeftSet[k];
								else left[k]=0;
								if (left[k] > cubeClass.prob[k]) cubeClass.prob[k]=left[k];
								if (cubeClass.prob[k] == 1) undetermined = false;
							}
						}
					}
				}
				totalLeftSet[k] = 0;
				if (undetermined)
				{
					for (i = minFF[faceFacet]; i<= maxFF[faceFacet]; i++)//face facet loop
					{
						for (j = minFL[levelFacet]; j<= maxFL[levelFacet];j++)//level facet loop
						{
							cubeTestClass = GridArray[i,j,slice];
							if (cubeTestClass.prob[k] == 1) cubeClass.prob[k] = 0;
							else if (cubeTestClass.prob[k] > 0) totalLeftSet[k] += 1;
							if (cubeClass.prob[k] > 0)
							{
								if (totalLeftSet[k] > 0) left[k]=1.0f/totalLeftSet[k];
								else left[k]=0;
								if (left[k] > cubeClass.prob[k]) cubeClass.prob[k]=left[k];
								if (cubeClass.prob[k] == 1) undetermined = false;
							}
						}
					}
				}
			}//for k
			randNumber = 0;
			largestNumber = 0;
			// If several numbers reach 1, the last one wins.
			for (u = 1; u <= n; u++)
				if (cubeClass.prob[u] == 1)
				{
					largestNumber = cubeClass.prob[u];
					randNumber = u;
					cubeClass.numberKey = randNumber;
					isDetermined = true;
				}
			if (isDetermined)
				Debug.Log("Grid.GeneratePuzzleCubeProbabilities(" + face + ", " + level + ", " + slice + ") try: " + randNumber + " with probability: " + largestNumber + " SUCCESS");
			else//failure
			{
				// No number reached 1, so the cell is cleared and shown as 0.
				cubeClass.numberKey = 0;
				Debug.Log("Grid.GeneratePuzzleCubeProbabilities(" + face + ", " + level + ", " + slice + ") try: " + randNumber + " with probability: " + largestNumber + " FAILURE");
			}
			cubeClass.SetNumber(cubeClass.numberKey);
		}//eve am undetermined
		
		// The cell's flag follows undetermined, so a cell that was already determined keeps it.
		if (undetermined) cubeClass.isDetermined = false;
		else cubeClass.isDetermined = true;
		return isDetermined;
	}
	
	/// <summary>
	/// Visits every cell in the box once, with no backtracking, and keeps going after a failure;
	/// the result is true only if every cell returned true.
	/// </summary>
	public virtual bool GeneratePuzzleRegionWithProbability(int fs, int ls, int ss, int fe, int le, int se)
	{
		int x=0;
		int y=0;
		int z=0;
		bool isCubeSucceeded=true;
		bool isSucceeded=true;
		
		for (x=fs; x<=fe; x++)
		{
			for (y=ls; y<=le; y++)
			{
				for (z=ss; z<=se; z++)
				{
					isCubeSucceeded = GeneratePuzzleCubeProbabilities(x, y, z);
					if (!isCubeSucceeded) isSucceeded = false;
				}
			}
		}
		return isSucceeded;
	}
}
