/*
 * Generates, rotates and shuffles the solution numbers held in the cubes of GridArray, a
 * three-dimensional grid indexed from 1 to n by face, level and slice.
 * GeneratePuzzleDeterministically fills the first nSqrt-by-nSqrt block with distinct random
 * numbers. It then builds every other block as a shifted copy of an earlier block through
 * TransformLine and RotateLine, so its nested block loops must run in their set order. SetShuffle
 * turns a seed string into SHA1Sum hex text and decodes it into ShuffleStep entries in the shuffle
 * array. ShuffleGrid replays those entries, swapping numbers, single slices, levels or faces, or
 * whole groups of them, and carries each cell's clue status along through SetNumberKey,
 * SetNumberClue and UnsetNumberClue.
 */
using System;
using UnityEngine;
public partial class GridClass : MonoBehaviour
{
    /// <summary>
    /// Fills every visible, empty cell whose noteCount is 1 from its notes, then shows an error on
    /// it when error detection is on and the placed number differs from numberKey. Nothing happens
    /// until gridGenerated is set.
    /// </summary>
    public virtual void SetAutoFill()
    {
        int y = 0;int x= 0;int z = 0;int note = 0;
        bool makesError = false ;
        if (! gridGenerated) { return; }
        for (y = 1 ;y <= n ;y ++ )
        {
            for (x = 1 ;x <= n ;x ++ )
            {
                for (z = 1 ;z <= n ;z ++ )
                {
                    CubeClass cell = GridArray[y,x,z];
                    if (cell.isVisible && cell.number == 0 && cell.noteCount == 1 )
                    {
                        note = 1 ;
                        // Finds the first note slot, from index 1 to n, whose stored value equals
                        // its own index. If none matches, note ends at n + 1 and the range test
                        // below skips SetNumber.
                        for (; note <= n ;note ++ ) { if (cell.notes[note] == note) { break ; } }
                        // The value written is the note's stored value, which equals note at this
                        // point.
                        if ((1 <= note  &&  note <= n )) { cell.SetNumber(cell.notes[note]); }
                        // makesError is recomputed for each cell, so it never carries over from an
                        // earlier cell; a cell whose number is still 0 counts as correct.
                        if (cell.number > 0 && cell.number != cell.numberKey ) { makesError = true; }
                        else { makesError = false; }
                        if (doErrorDetection)
                        {
                            if (makesError) { cell.DisplayError(doErrorDetection); }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Fills numberKey for the whole grid, one block at a time. The loops run faceGroup, face,
    /// levelGroup and sliceGroup from outer to inner. That order means each block's source is
    /// already filled when it is copied: the block to its left, the block above it, the previous
    /// face, or the same face one group earlier. Only the first block gets random numbers, and
    /// every later block is a shifted copy.
    /// </summary>
    public virtual void GeneratePuzzleDeterministically()
    {
        int availableNum = 0 ;int level = 0 ;int slice = 0 ;
        int faceGroup = 0 ;int face = 0 ;int levelGroup = 0 ;int sliceGroup = 0 ;
        int levelOffset = 0 ;int sliceOffset = 0 ;
        int x0 = 0; int x1 = 0;
        int y0 = 0; int y1 = 0;
        int z0 = 0; int z1 = 0;
        int fromFace = 0; int fromFaceEnd = 0;
        int fromLevel = 0; int fromLevelEnd = 0;
        int fromSlice = 0; int fromSliceEnd = 0;
        int blockFace = 0; int blockLevel = 0; int blockSlice = 0;
        bool fits = false ;
        bool alreadyVisited = false;
        int direction = NONE;
        bool[] usedNumber = null;
        // Slot 0 is marked used so the while loop below always draws at least once.
        // Random.Range(1, n + 1) excludes its upper bound, so it gives 1..n.
        usedNumber = new bool[n + 1]; usedNumber[0] = true;
        CubeClass cell = null;
        for(int i = 1 ;i <= n ;i ++ ) { usedNumber [ i ] = false ; }

        for (faceGroup = 1; faceGroup <= nSqrt; faceGroup++)
        {
            for (face = 1; face <= nSqrt; face++)
            {
                for (levelGroup = 1; levelGroup <= nSqrt; levelGroup++)
                {
                    for (sliceGroup = 1; sliceGroup <= nSqrt; sliceGroup++)
                    {
                        // blockFace is the face index, and blockLevel and blockSlice are the first
                        // level and slice of the block. With nSqrt = 3, faceGroup 2, face 3 and
                        // levelGroup 3, blockFace = 6 and blockLevel = 7.
                        blockFace = (int)((faceGroup-1) * nSqrt + face);
                        blockLevel = (int)((levelGroup-1) * nSqrt + 1);
                        blockSlice = (int)((sliceGroup-1) * nSqrt + 1);

                        if (faceGroup == 1 && face == 1 && levelGroup == 1 && sliceGroup == 1)
                        {
                            level = 1;
                            for (; level <= nSqrt; level++)
                            {
                                slice = 1;
                                for (; slice <= nSqrt; slice++)
                                {
                                    availableNum = 0;
                                    // Redraws until it hits an unused number, so the cells of the
                                    // first block receive distinct numbers.
                                    while (usedNumber[availableNum]) { availableNum = UnityEngine.Random.Range(1, n + 1); }
                                    usedNumber[availableNum] = true;
                                    cell = GridArray[1, level, slice];
                                    // Only the first block reaches this. A failed fit leaves the
                                    // cell unset and only logs an error.
                                    fits = this.CheckFit(availableNum, 1, level, slice, alreadyVisited, NUMBER_KEY) ;
                                    if (fits)
                                    {
                                        cell.numberKey = availableNum;
                                        cell.SetNumber(availableNum);
                                    }
                                    else { UnityEngine.Debug.LogError("GeneratePuzzleDeterministically: ERROR: Failed to find fit on first facet of first face!"); }
                                }
                            }
                        }
                        // For a block to the right of another in the same level band and face,
                        // each row is copied from the block nSqrt slices to its left, with the
                        // level shift described below. With nSqrt = 3 and blockSlice = 4, the
                        // source slices are 1..3 and the target slices are 4..6.
                        if (sliceGroup > 1)
                        {
                            for (levelOffset = 1; levelOffset <= nSqrt; levelOffset++)
                            {
                                x0 = blockFace;
                                x1 = blockFace;
                                y0 = blockLevel + levelOffset - 1;
                                y1 = y0;
                                z0 = blockSlice;
                                z1 = (int)(z0 + nSqrt - 1);
                                fromFace = blockFace;
                                fromFaceEnd = fromFace;
                                // Target row blockLevel+levelOffset-1 takes source row
                                // blockLevel+levelOffset, and the last row wraps to blockLevel. The
                                // rows of the block to the left therefore move up one level. With
                                // nSqrt = 3 and blockLevel = 4, rows 4,5,6 take 5,6,4.
                                fromLevel = (int)(blockLevel + levelOffset + (levelOffset == nSqrt ? - nSqrt : 0 ));
                                fromLevelEnd = fromLevel;
                                fromSlice = (int)((blockSlice - nSqrt ));
                                fromSliceEnd = (int)(fromSlice + nSqrt - 1);
                                // Source and target are both rows here, because face and level are
                                // fixed and the slices differ. checkFit is true, so a conflicting
                                // value is logged and that target cell is not written.
                                this.TransformLine(fromFace, fromLevel, fromSlice, fromFaceEnd, fromLevelEnd, fromSliceEnd, x0, y0, z0, x1, y1, z1, true);
                            }
                        }
                        // For the first block of a lower level band, fromLevel = blockLevel -
                        // nSqrt points at the block directly above. With nSqrt = 3 and blockLevel
                        // = 7, the source levels are 4..6 and the target levels are 7..9, and each
                        // column is copied whole.
                        if (levelGroup > 1 && sliceGroup == 1)
                        {
                            for (sliceOffset = 1; sliceOffset <= nSqrt; sliceOffset++)
                            {
                                x0 = blockFace;
                                x1 = blockFace;
                                z0 = blockSlice + sliceOffset - 1;
                                z1 = z0;
                                y0 = blockLevel;
                                y1 = (int)(y0 + nSqrt - 1);
                                fromFace = blockFace;
                                fromFaceEnd = fromFace;
                                // Same one-step shift on columns, copied from the block one level
                                // band up. With nSqrt = 3 and blockSlice = 1, columns 1,2,3 take 2,3,1.
                                fromSlice = (int)(blockSlice + sliceOffset + (sliceOffset == nSqrt ? - nSqrt : 0 ));
                                fromSliceEnd = fromSlice;
                                fromLevel = (int)((blockLevel - nSqrt ));
                                fromLevelEnd = (int)(fromLevel + nSqrt - 1);
                                this.TransformLine(fromFace, fromLevel, fromSlice, fromFaceEnd, fromLevelEnd, fromSliceEnd, x0, y0, z0, x1, y1, z1, true);
                            }
                        }
                        // The first block of any face after the first in its group copies its rows
                        // from the same block on the previous face (blockFace - 1), with the same
                        // one-level row shift. Each copied row is then rotated one step.
                        if (face > 1 && levelGroup == 1 && sliceGroup == 1)
                        {
                            for (levelOffset = 1; levelOffset <= nSqrt; levelOffset++)
                            {
                                x0 = blockFace;
                                x1 = blockFace;
                                y0 = blockLevel + levelOffset - 1;
                                y1 = y0;
                                z0 = blockSlice;
                                z1 = (int)(z0 + nSqrt - 1);
                                fromFace = blockFace - 1;
                                fromFaceEnd = fromFace;
                                fromLevel = (int)(blockLevel + levelOffset + (levelOffset == nSqrt ? - nSqrt : 0 ));
                                fromLevelEnd = fromLevel;
                                fromSlice = blockSlice;
                                fromSliceEnd = (int)(fromSlice + nSqrt - 1);
                                // This copy is written without a fit check. The check is made only
                                // when RotateLine writes the final values.
                                this.TransformLine(fromFace, fromLevel, fromSlice, fromFaceEnd, fromLevelEnd, fromSliceEnd, x0, y0, z0, x1, y1, z1, false);
                                direction = NEGATIVE;
                                // NEGATIVE makes each cell take its right-hand neighbour's value
                                // and the last cell take the first, so slices 1,2,3 end up holding
                                // what the copy put into 2,3,1.
                                this.RotateLine(x0, y0, z0, x1, y1, z1, direction, true);
                            }
                        }
                        // The first block of a face that opens a later face group is copied from
                        // the face nSqrt earlier, with the row shift but no rotation. With nSqrt =
                        // 3 and blockFace = 4, the source is face 1.
                        if (faceGroup > 1 && face == 1 && levelGroup == 1 && sliceGroup == 1)
                        {
                            for (levelOffset = 1; levelOffset <= nSqrt; levelOffset++)
                            {
                                x0 = blockFace;
                                x1 = blockFace;
                                y0 = blockLevel + levelOffset - 1;
                                y1 = y0;
                                z0 = blockSlice;
                                z1 = (int)(z0 + nSqrt - 1);
                                fromFace = (int)(blockFace  - nSqrt);
                                fromFaceEnd = fromFace;
                                fromLevel = (int)(blockLevel + levelOffset + (levelOffset == nSqrt ? - nSqrt : 0 ));
                                fromLevelEnd = fromLevel;
                                fromSlice = blockSlice;
                                fromSliceEnd = (int)(fromSlice + nSqrt - 1);
                                this.TransformLine(fromFace, fromLevel, fromSlice, fromFaceEnd, fromLevelEnd, fromSliceEnd, x0, y0, z0, x1, y1, z1, true);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Copies numberKey values cell by cell from one straight line of cells to another. Each pair
    /// of ends picks a line type from the first coordinate that differs (face, then level, then
    /// slice) and a direction from whether that coordinate grows or shrinks. Only the source sets
    /// how many cells are copied. Source and target may differ in type and direction, so a row can
    /// be copied into a column or reversed. If all three source coordinates match, cycleLength
    /// stays 0 and nothing is copied.
    /// </summary>
    public virtual void TransformLine(int fromFaceStart, int fromLevelStart, int fromSliceStart, int fromFaceEnd, int fromLevelEnd, int fromSliceEnd, int toFaceStart, int toLevelStart, int toSliceStart, int toFaceEnd, int toLevelEnd, int toSliceEnd, bool checkFit)
    {
        int x = 0;int y = 0;int z = 0;int X = 0;int Y = 0;int Z = 0;
        int fromLineType = NONE ;
        int toLineType = NONE ;
        int fromDirection = NONE ;
        int toDirection = NONE ;
        int fromDirectionSign = NONE ;
        int toDirectionSign = NONE ;
        int cycleLength = 0 ;
        int cycle = 0 ;
        int fromOffset = 0 ;
        int toOffset = 0 ;
        CubeClass from = null;
        CubeClass to = null;
        bool hasClue = false ;
        if (fromFaceStart != fromFaceEnd)
        {
            fromLineType = FILE ;
            if (fromFaceStart < fromFaceEnd)
            {
                fromDirection = IN ;
                fromDirectionSign = POSITIVE ;
                cycleLength = fromFaceEnd - fromFaceStart + 1 ;
            }
            else
            {
                fromDirection = OUT ;
                fromDirectionSign = NEGATIVE ;
                cycleLength = fromFaceStart - fromFaceEnd + 1 ;
            }
        }
        else if (fromLevelStart != fromLevelEnd)
        {
            fromLineType = COLUMN ;
            if (fromLevelStart < fromLevelEnd)
            {
                fromDirection = DOWN ;
                fromDirectionSign = POSITIVE ;
                cycleLength = fromLevelEnd - fromLevelStart + 1 ;
            }
            else
            {
                fromDirection = UP ;
                fromDirectionSign = NEGATIVE ;
                cycleLength = fromLevelStart - fromLevelEnd + 1 ;
            }
        }
        else if (fromSliceStart != fromSliceEnd)
        {
            fromLineType = ROW ;
            if (fromSliceStart < fromSliceEnd)
            {
                fromDirection = RIGHT ;
                fromDirectionSign = POSITIVE ;
                cycleLength = fromSliceEnd - fromSliceStart + 1 ;
            }
            else
            {
                fromDirection = LEFT ;
                fromDirectionSign = NEGATIVE ;
                cycleLength = fromSliceStart - fromSliceEnd + 1 ;
            }
        }
        if (toFaceStart != toFaceEnd)
        {
            toLineType = FILE ;
            if (toFaceStart < toFaceEnd)
            {
                toDirection = IN ;
                toDirectionSign = POSITIVE ;
            }
            else
            {
                toDirection = OUT ;
                toDirectionSign = NEGATIVE ;
            }
        }
        else if (toLevelStart != toLevelEnd)
        {
            toLineType = COLUMN ;
            if (toLevelStart < toLevelEnd)
            {
                toDirection = DOWN ;
                toDirectionSign = POSITIVE ;
            }
            else
            {
                toDirection = UP ;
                toDirectionSign = NEGATIVE ;
            }
        }
        else if (toSliceStart != toSliceEnd)
        {
            toLineType = ROW ;
            if (toSliceStart < toSliceEnd)
            {
                toDirection = RIGHT ;
                toDirectionSign = POSITIVE ;
            }
            else
            {
                toDirection = LEFT ;
                toDirectionSign = NEGATIVE ;
            }
        }
        x = fromFaceStart ;
        y = fromLevelStart ;
        z = fromSliceStart ;
        X = toFaceStart ;
        Y = toLevelStart ;
        Z = toSliceStart ;
        // Trace with nSqrt = 3, blockFace = 2, blockLevel = 4, blockSlice = 4 and levelOffset = 1:
        // the source is face 2, level 5, slices 1..3, and the target is face 2, level 4, slices
        // 4..6. Cycle 0 copies (2,5,1) to (2,4,4), and cycle 2 copies (2,5,3) to (2,4,6).
        for (cycle = 0; cycle < cycleLength; cycle++)
        {
            // A sign other than POSITIVE steps backward, so a line given from a high index to a
            // low one is walked in that order.
            if (fromDirectionSign == POSITIVE) {fromOffset = cycle;} else { fromOffset = -cycle; }
            if (toDirectionSign == POSITIVE) {toOffset = cycle;} else { toOffset = -cycle; }
            if (fromLineType == ROW) { z = fromSliceStart + fromOffset; }
            if (fromLineType == COLUMN) { y = fromLevelStart + fromOffset; }
            if (fromLineType == FILE) { x = fromFaceStart + fromOffset; }
            if (toLineType == ROW) { Z = toSliceStart  + toOffset; }
            if (toLineType == COLUMN) { Y = toLevelStart  + toOffset; }
            if (toLineType == FILE) { X = toFaceStart  + toOffset; }
            from = GridArray[x,y,z];
            to = GridArray[X,Y,Z];
            // CheckFit is asked whether the source value may go at the target position. When
            // checkFit is false the value is written without asking. On a failed check the target
            // keeps its old value and only an error is logged.
            if (!checkFit || this.CheckFit(from.numberKey, X, Y, Z, hasClue, NUMBER_KEY))
            {
                to.numberKey = from.numberKey;
                to.SetNumber(from.numberKey);
            }
            else { UnityEngine.Debug.LogError("Grid.TransformLine: ERROR: Proposed number does not fit with previously existing values!"); }
        }
    }
    /// <summary>
    /// Rotates the values along a line by one cell, wrapping at the ends. Every cell is first read
    /// and cleared, then rewritten, so while CheckFit runs, the cells on the line not yet rewritten
    /// hold 0. The length is end minus start plus one, and the line is walked from start upward.
    /// </summary>
    public virtual void RotateLine(int faceStart, int levelStart, int sliceStart, int faceEnd, int levelEnd, int sliceEnd, int direction, bool checkFit)
    {
        int x = 0;
        int y = 0;
        int z = 0;
        int lineLength = 0 ;
        int sign = 0 ;
        int cycle = 0 ;
        int index = 0 ;
        CubeClass cell = null;
        int[] numberArray = null;
        bool hasClue = false ;
        // LINETYPE is a class field, not a local, so after this call it still holds this line's
        // type.
        if (faceStart != faceEnd) { LINETYPE = FILE ; lineLength = faceEnd - faceStart + 1 ; }
        else if (levelStart != levelEnd) { LINETYPE = COLUMN ; lineLength = levelEnd - levelStart + 1 ; }
        else if (sliceStart != sliceEnd) { LINETYPE = ROW ; lineLength = sliceEnd - sliceStart + 1 ; }
        // Index 0 is unused. Values sit at 1..lineLength so that the wrap below can map to 1 or to
        // lineLength.
        numberArray = new int[lineLength + 1];
        x = faceStart ;
        y = levelStart ;
        z = sliceStart ;

        for (cycle = 0; cycle < lineLength; cycle++)
        {
            if (LINETYPE == ROW) { z = sliceStart  + cycle; }
            if (LINETYPE == COLUMN) { y = levelStart  + cycle; }
            if (LINETYPE == FILE) { x = faceStart  + cycle; }
            cell = GridArray[x,y,z];
            numberArray[cycle + 1] = cell.numberKey;
            cell.numberKey = 0;
            cell.SetNumber(0);
        }
        // POSITIVE (sign -1) moves values toward higher indices: with length 3, positions 1,2,3
        // take stored values 3,1,2. NEGATIVE (sign +1) moves them lower, so the positions take
        // 2,3,1. Any other direction leaves sign at 0, and each cell gets its own value back.
        if (direction == POSITIVE) { sign = - 1 ; }
        else if (direction == NEGATIVE) { sign = 1; }

        for (cycle = 0; cycle < lineLength; cycle++)
        {
            if (LINETYPE == ROW) { z = sliceStart  + cycle; }
            if (LINETYPE == COLUMN) { y = levelStart  + cycle; }
            if (LINETYPE == FILE) { x = faceStart  + cycle; }
            cell = GridArray[x,y,z];
            index = cycle + 1;
            // For sign +1 at the last position, index becomes 0, so Y0 is 1. For sign -1 at
            // position 1, index becomes lineLength + 1, so Y0 is lineLength.
            if ((index + sign) > lineLength) { index = 0; }
            else if ((index + sign) < 1) { index = lineLength + 1; }
            int Y0 = index + sign;

            // On a failed check the cell stays at the 0 it was cleared to, and an error is logged.
            if (!checkFit || this.CheckFit(numberArray[Y0], x,y,z, hasClue, NUMBER_KEY))
            {
                cell.numberKey = numberArray[index + sign];
                cell.SetNumber(cell.numberKey);
            }
            else { UnityEngine.Debug.LogError("Grid.RotateLine: ERROR: Proposed number does not fit with previously existing values!"); }
        }
    }
    /// <summary>
    /// Fills shuffle entries 1..times from a seed string. hashSeed is chosen by shuffleType,
    /// SHA1Sum text of the seed plus a counter is concatenated, and each step decodes three
    /// consecutive characters. The steps depend only on hashSeed, times and the text SHA1Sum
    /// returns.
    /// </summary>
    public virtual void SetShuffle(int times, int shuffleType)
    {
        int x = 0;int shuffleOps = 0 ;
        int A = 0;int B = 0;int C = 0;
        int A0 = 0;int A1 = 0;int B0 = 0;int B1 = 0;int C0 = 0;int C1 = 0;
        char hexA = default(char);char hexB = default(char);char hexC = default(char);
        string RandomSeed = null;
        string hashSequence = null;
        ShuffleStep step = null;

        // Each step uses three hex characters, and 40 is the length of one SHA-1 hex digest.
        // times*3/40 is integer division, and the +1 covers the remainder. With times =
        // 20, 60 characters are needed and 2 digests give 80.
        shuffleOps = times * 3 / 40 + 1 ;
        // SHUFFLEDATE seeds with the current short date, so the seed changes once a day.
        // SHUFFLERANDOM uses the full current date and time. SHUFFLERESUME keeps whatever hashSeed
        // already holds, and an unrecognized type also keeps it after logging.
        if (shuffleType == SHUFFLEDATE) { hashSeed = System.DateTime.Now.ToShortDateString(); }
        else if (shuffleType == SHUFFLESTATIC) { hashSeed = "StaticShuffle"; }
        else if (shuffleType == SHUFFLERANDOM) { hashSeed = System.DateTime.Now.ToString(); }
        else if (shuffleType == SHUFFLERESUME) { }
        else { UnityEngine.Debug.LogError("Grid.SetShuffle: Unrecognized shuffleType: " + shuffleType); }
        // The suffixes 1..shuffleOps give each digest a distinct input. hashSequence starts as
        // null, which C# string concatenation treats as empty.
        for (x = 1; x <= shuffleOps; x++)
        {
            RandomSeed = hashSeed + x.ToString();
            hashSequence = hashSequence + SHA1Sum(RandomSeed);
        }
        // x runs 1, 4, 7, ..., so step k reads the characters at indices 3k-3, 3k-2 and 3k-1.
        for (x = 1; x < times * 3 + 1; x += 3)
        {
            hexA = hashSequence[x - 1] ;
            // Hex digits map to 0..15: '0'..'9' subtract '0', and 'a'..'f' subtract 'a' and add
            // 10. For 'c', A is 12.
            A = hexA;
            if(('0' <= hexA && hexA<= '9' )) { A -= '0'; }
            else if(('a' <= hexA && hexA<= 'f' )) { A -= 'a'; A += 10; }
            // A becomes the step type, 1..7. With 'c', 12 % 7 = 5, so A = 6.
            A %= 7;
            A ++ ;
            hexB = hashSequence[x] ;
            B = hexB;
            if(('0' <= hexB && hexB<= '9' )) { B -= '0'; }
            else if(('a' <= hexB && hexB<= 'f' )) { B -= 'a'; B += 10; }
            // Types 1..4 take B and C in 1..9, as a number, slice, level or face index. Types 5..7
            // take 1..3, as a group index. These ranges do not depend on n.
            if (A <= 4) { B %= 9 ; }
            else { B %= 3 ; }
            B ++ ;
            hexC = hashSequence[x + 1] ;
            C = hexC;
            if(('0' <= hexC && hexC<= '9' )) { C -= '0'; }
            else if(('a' <= hexC && hexC<= 'f' )) { C -= 'a'; C += 10; }
            if (A <= 4) { C %= 9 ; }
            else { C %= 3 ; }
            C ++ ;

            switch (A)
            {
                case 1:
                    // For a number swap, C must differ from B and not exceed n. With n = 9 and B =
                    // C = 9, C becomes 9 % 9 + 1 = 1.
                    if (C == B || C > n) { C = B % n + 1 ; }
                    break;
                case 2:
                    // For a single slice swap, A0..A1 is the band of nSqrt indices that holds B,
                    // and C is moved into that band and away from B. With nSqrt = 3 and B = 5, A0
                    // = 4 and A1 = 6. If C is 5 or outside the band, B equals A0 + 1, so C = 6;
                    // with B = 6, C would become 4.
                    if (B <= nSqrt) { A0 = 1; A1 = (int)nSqrt; }
                    else { A0 = (int)(UnityEngine.Mathf.FloorToInt((B - 1) / nSqrt) * nSqrt + 1); A1 = (int)(A0 + nSqrt - 1); }
                    if (C == B || A0 > C || C > A1) { if (B == A0 || B == A0 + 1) {C = B + 1;} else {C = A0;} }
                    break;
                case 3:
                    // The same band rule applies to levels, using B0 and B1.
                    if (B <= nSqrt) { B0 = 1; B1 = (int)nSqrt; }
                    else { B0 = (int)(UnityEngine.Mathf.FloorToInt((B - 1) / nSqrt) * nSqrt + 1); B1 = (int)(B0 + nSqrt - 1); }
                    if (C == B || B0 > C || C > B1) { if (B == B0 || B == B0 + 1) {C = B + 1;} else {C = B0;} }
                    break;
                case 4:
                    // The same band rule applies to faces, using C0 and C1.
                    if (B <= nSqrt) { C0 = 1; C1 = (int)nSqrt; }
                    else { C0 = (int)(UnityEngine.Mathf.FloorToInt((B - 1) / nSqrt) * nSqrt + 1); C1 = (int)(C0 + nSqrt - 1); }
                    if (C == B || C0 > C || C > C1) { if (B == C0 || B == C0 + 1) {C = B + 1;} else {C = C0;} }
                    break;
                case 5:
                    // For group swaps, B and C are group numbers turned into the first index of
                    // each group. With nSqrt = 3 and B = 2, A0 = 4.
                    A0 = (int)(nSqrt * (B - 1) + 1);
                    A1 = (int)(A0 + nSqrt - 1);
                    B0 = (int)(nSqrt * (C - 1) + 1);
                    B1 = (int)(B0 + nSqrt - 1);
                    // Equal groups are pushed apart. With nSqrt = 3, an A0 of 1 pairs with 4 and
                    // an A0 of 4 pairs with 7, while an A0 of 7 pairs with 1.
                    if (C == B) { if (A0 == 1 || A0 == 4) { B0 = (int)(A0 + nSqrt); } else { B0 = 1; } }
                    // The step then stores these first indices, which the ShuffleGrid group
                    // methods offset by 0..nSqrt-1.
                    B = A0;
                    C = B0;
                    break;
                case 6:
                    A0 = (int)(nSqrt * (B - 1) + 1);
                    A1 = (int)(A0 + nSqrt - 1);
                    B0 = (int)(nSqrt * (C - 1) + 1);
                    B1 = (int)(B0 + nSqrt - 1);
                    if (C == B) { if (A0 == 1 || A0 == 4) { B0 = (int)(A0 + nSqrt); } else { B0 = 1; } }
                    B = A0;
                    C = B0;
                    break;
                case 7:
                    A0 = (int)(nSqrt * (B - 1) + 1);
                    A1 = (int)(A0 + nSqrt - 1);
                    B0 = (int)(nSqrt * (C - 1) + 1);
                    B1 = (int)(B0 + nSqrt - 1);
                    if (C == B) { if (A0 == 1 || A0 == 4) { B0 = (int)(A0 + nSqrt); } else { B0 = 1; } }
                    B = A0;
                    C = B0;
                    break;
                default:
                    break;
            }
            step = new ShuffleStep(A, B, C);
            // (x + 2) / 3 maps x = 1, 4, 7 to 1, 2, 3, so shuffle is filled from index 1.
            shuffle[(x + 2) / 3 ] = step;
        }
    }

    /// <summary>
    /// Applies shuffle[1..times] in order, using each step's shuffleType to pick one of seven swap
    /// methods. Each method exchanges two equal parts of the grid together with their clue status.
    /// It expects SetShuffle to have filled at least times entries.
    /// </summary>
    public virtual void ShuffleGrid(int times)
    {
        int x = 0;int type = 0;
        ShuffleStep step = null;
        if (debugShuffleGrid) { UnityEngine.Debug.Log("Grid.ShuffleGrid: BEGIN shuffling " + times + " times"); }
        // isShuffling is true while the steps run, for any code that checks it in the meantime.
        isShuffling = true ;
        for (x = 1; x <= times; x++)
        {
            step = shuffle[x];
            type = step.shuffleType;
            if (debugShuffleGrid) { UnityEngine.Debug.Log("Grid.ShuffleGrid: Shuffle step " + x + " type " + type); }
            // An exception from one step is logged and the loop moves on to the next step, so
            // swaps already made stay applied.
            try
            {
                switch (type)
                {
                    case 1:
                        this.ShuffleGridNumbers(step.valA, step.valB);
                        break;
                    case 2:
                        this.ShuffleGridSlices(step.valA, step.valB);
                        break;
                    case 3:
                        this.ShuffleGridLevels(step.valA, step.valB);
                        break;
                    case 4:
                        this.ShuffleGridFaces(step.valA, step.valB);
                        break;
                    case 5:
                        this.ShuffleGridSliceGroups(step.valA, step.valB);
                        break;
                    case 6:
                        this.ShuffleGridLevelGroups(step.valA, step.valB);
                        break;
                    case 7:
                        this.ShuffleGridFaceGroups(step.valA, step.valB);
                        break;
                    default:
                        break;
                }
            }
            catch(System.Exception e)
            {
                UnityEngine.Debug.LogError("Grid.ShuffleGrid: Caught Exception: " + e.ToString());
            }
        }
        // Reached after the loop finishes, which puts the flag back to false.
        isShuffling = false ;
        if (debugShuffleGrid) { UnityEngine.Debug.Log("Grid.ShuffleGrid: END"); }
    }

    /// <summary>
    /// Swaps two numbers across the whole grid: every cell whose numberKey is numA gets numB, and
    /// the reverse. Clue cells are rewritten through SetNumberClue, which also updates the
    /// displayed number; other cells go through SetNumberKey, which changes only the key. Each cell
    /// is tested once, so a swapped value is not swapped back. If numA equals numB, cells keep
    /// their value.
    /// </summary>
    public virtual void ShuffleGridNumbers(int numA, int numB)
    {
        int x = 0;int y = 0;int z = 0;
        CubeClass cell = null;
        for (x = 1; x <= n; x++)
        {
            for (y = 1; y <= n; y++)
            {
                for (z = 1; z <= n; z++)
                {
                    cell = GridArray[x,y,z];
                    if (cell.numberKey == numA)
                    {
                        if (cell.isClue) { this.SetNumberClue(x, y, z, numB); }
                        else { this.SetNumberKey(x, y, z, numB); }
                    }
                    else if (cell.numberKey == numB)
                    {
                        if (cell.isClue) { this.SetNumberClue(x, y, z, numA); }
                        else { this.SetNumberKey(x, y, z, numA); }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Swaps two whole slices cell by cell across all faces and levels, and each value keeps its
    /// clue status as it moves.
    /// </summary>
    public virtual void ShuffleGridSlices(int sliceA, int sliceB)
    {
        int face = 0;int level = 0;
        CubeClass cellA = null;
        CubeClass cellB = null;
        int a = 0;int b = 0;
        bool aIsClue = false ;
        bool bIsClue = false ;
        for (face = 1; face <= n; face++)
        {
            for (level = 1; level <= n; level++)
            {
                cellA = GridArray[face, level, sliceA];
                cellB = GridArray[face, level, sliceB];
                // Values and clue flags are read before any change, because UnsetNumberClue zeroes
                // numberKey.
                a = cellA.numberKey;
                b = cellB.numberKey;
                aIsClue = cellA.isClue;
                bIsClue = cellB.isClue;
                // SetNumberClue does not remove an existing numberSymbol, so both clue cells are
                // cleared first, which destroys their symbols before the new values are written.
                if (aIsClue) { this.UnsetNumberClue(face, level, sliceA); }
                if (bIsClue) { this.UnsetNumberClue(face, level, sliceB); }
                // A value that was a clue stays a clue in its new cell. A non-clue value goes in
                // through SetNumberKey, which also drops any clue status the target still had.
                if (bIsClue) { this.SetNumberClue(face, level, sliceA, b); }
                else { this.SetNumberKey(face, level, sliceA, b); }
                if (aIsClue) { this.SetNumberClue(face, level, sliceB, a); }
                else { this.SetNumberKey(face, level, sliceB, a); }
            }
        }
    }

    /// <summary>
    /// Does the same cell-by-cell swap as ShuffleGridSlices, between two levels across all faces
    /// and slices.
    /// </summary>
    public virtual void ShuffleGridLevels(int levelA, int levelB)
    {
        int face = 0;int slice = 0;
        CubeClass cellA = null;
        CubeClass cellB = null;
        int a = 0;int b = 0;
        bool aIsClue = false ;
        bool bIsClue = false ;
        for (face = 1; face <= n; face++)
        {
            for(slice = 1; slice <= n; slice++)
            {
                cellA = GridArray[face, levelA, slice];
                cellB = GridArray[face, levelB, slice];
                a = cellA.numberKey;
                b = cellB.numberKey;
                aIsClue = cellA.isClue;
                bIsClue = cellB.isClue;
                if (aIsClue) { this.UnsetNumberClue(face, levelA, slice); }
                if (bIsClue) { this.UnsetNumberClue(face, levelB, slice); }
                if (bIsClue) { this.SetNumberClue(face, levelA, slice, b); }
                else { this.SetNumberKey(face, levelA, slice, b); }
                if (aIsClue) { this.SetNumberClue(face, levelB, slice, a); }
                else { this.SetNumberKey(face, levelB, slice, a); }
            }
        }
    }

    /// <summary>
    /// Does the same swap between two faces across all levels and slices.
    /// </summary>
    public virtual void ShuffleGridFaces(int faceA, int faceB)
    {
        int level = 0;int slice = 0;
        CubeClass cellA = null;
        CubeClass cellB = null;
        int a = 0;int b = 0;
        bool aIsClue = false ;
        bool bIsClue = false ;
        for (level = 1; level <= n; level++)
        {
            for(slice = 1; slice <= n; slice++)
            {
                cellA = GridArray[faceA, level, slice];
                cellB = GridArray[faceB, level, slice];
                a = cellA.numberKey;
                b = cellB.numberKey;
                aIsClue = cellA.isClue;
                bIsClue = cellB.isClue;
                if (aIsClue) { this.UnsetNumberClue(faceA, level, slice); }
                if (bIsClue) { this.UnsetNumberClue(faceB, level, slice); }
                if (bIsClue) { this.SetNumberClue(faceA, level, slice, b); }
                else { this.SetNumberKey(faceA, level, slice, b); }
                if (aIsClue) { this.SetNumberClue(faceB, level, slice, a); }
                else { this.SetNumberKey(faceB, level, slice, a); }
            }
        }
    }

    /// <summary>
    /// Swaps two bands of nSqrt slices, where sliceA and sliceB are first indices and slice sliceA
    /// + x pairs with sliceB + x. With nSqrt = 3, sliceA = 1 and sliceB = 7, slice 1 trades with 7,
    /// 2 with 8 and 3 with 9.
    /// </summary>
    public virtual void ShuffleGridSliceGroups(int sliceA, int sliceB)
    {
        int x = 0;int face = 0;int level = 0;
        CubeClass cellA = null;
        CubeClass cellB = null;
        int a = 0;int b = 0;
        bool aIsClue = false ;
        bool bIsClue = false ;
        x = 0;
        for (; x < nSqrt; x++)
        {
            for (face = 1; face <= n; face++)
            {
                for (level = 1; level <= n; level++)
                {
                    cellA = GridArray[face, level, sliceA + x];
                    cellB = GridArray[face, level, sliceB + x];
                    a = cellA.numberKey;
                    b = cellB.numberKey;
                    aIsClue = cellA.isClue;
                    bIsClue = cellB.isClue;
                    if (aIsClue) { this.UnsetNumberClue(face, level, sliceA + x); }
                    if (bIsClue) { this.UnsetNumberClue(face, level, sliceB + x); }
                    if (bIsClue) { this.SetNumberClue(face, level, sliceA + x, b); }
                    else { this.SetNumberKey(face, level, sliceA + x, b); }
                    if (aIsClue) { this.SetNumberClue(face, level, sliceB + x, a); }
                    else { this.SetNumberKey(face, level, sliceB + x, a); }
                }
            }
        }
    }

    /// <summary>
    /// Does the same band swap for levels, pairing levelA + x with levelB + x.
    /// </summary>
    public virtual void ShuffleGridLevelGroups(int levelA, int levelB)
    {
        int x = 0;int face = 0;int slice = 0;
        CubeClass cellA = null;
        CubeClass cellB = null;
        int a = 0;int b = 0;
        bool aIsClue = false ;
        bool bIsClue = false ;
        x = 0;
        for (; x < nSqrt; x++)
        {
            for (face = 1; face <= n; face++)
            {
                for (slice = 1; slice <= n; slice++)
                {
                    cellA = GridArray[face, levelA + x, slice];
                    cellB = GridArray[face, levelB + x, slice];
                    a = cellA.numberKey;
                    b = cellB.numberKey;
                    aIsClue = cellA.isClue;
                    bIsClue = cellB.isClue;
                    if (aIsClue) { this.UnsetNumberClue(face, levelA + x, slice); }
                    if (bIsClue) { this.UnsetNumberClue(face, levelB + x, slice); }
                    if (bIsClue) { this.SetNumberClue(face, levelA + x, slice, b); }
                    else { this.SetNumberKey(face, levelA + x, slice, b); }
                    if (aIsClue) { this.SetNumberClue(face, levelB + x, slice, a); }
                    else { this.SetNumberKey(face, levelB + x, slice, a); }
                }
            }
        }
    }

    /// <summary>
    /// Does the same band swap for faces, pairing faceA + x with faceB + x.
    /// </summary>
    public virtual void ShuffleGridFaceGroups(int faceA, int faceB)
    {
        int x = 0;int level = 0;int slice = 0;
        CubeClass cellA = null;
        CubeClass cellB = null;
        int a = 0;int b = 0;
        bool aIsClue = false ;
        bool bIsClue = false ;
        x = 0;
        for (; x < nSqrt; x++)
        {
            for (level = 1; level <= n; level++)
            {
                for (slice = 1; slice <= n; slice++)
                {
                    cellA = GridArray[faceA + x, level, slice];
                    cellB = GridArray[faceB + x, level, slice];
                    a = cellA.numberKey;
                    b = cellB.numberKey;
                    aIsClue = cellA.isClue;
                    bIsClue = cellB.isClue;
                    if (aIsClue) { this.UnsetNumberClue(faceA + x, level, slice); }
                    if (bIsClue) { this.UnsetNumberClue(faceB + x, level, slice); }
                    if (bIsClue) { this.SetNumberClue(faceA + x, level, slice, b); }
                    else { this.SetNumberKey(faceA + x, level, slice, b); }
                    if (aIsClue) { this.SetNumberClue(faceB + x, level, slice, a); }
                    else { this.SetNumberKey(faceB + x, level, slice, a); }
                }
            }
        }
    }

    /// <summary>
    /// Sets only the stored solution value and clears clue status. The displayed number is left
    /// alone unless the cell was a clue; in that case UnsetNumberClue first sets it to 0 and
    /// destroys its symbol.
    /// </summary>
    public virtual void SetNumberKey(int face, int level, int slice, int num)
    {
        CubeClass cell = null;
        cell = GridArray[face, level, slice];
        if (cell.isClue) { this.UnsetNumberClue(face, level, slice); }
        cell.numberKey = num;
        cell.isClue = false ;
    }
    /// <summary>
    /// Makes the cell a clue showing num in black, with both the key and the displayed number set
    /// to num.
    /// </summary>
    public virtual void SetNumberClue(int face, int level, int slice, int num)
    {
        CubeClass cell = null;
        // isClueSetting is true only across the updates below, so code that reads it during
        // SetNumber or ColorNumber sees a clue being placed.
        isClueSetting = true ;
        cell = GridArray[face,level,slice];
        cell.numberKey = num;
        cell.SetNumber(num);
        cell.ColorNumber(Color.black);
        cell.isClue = true ;
        isClueSetting = false ;
    }
    /// <summary>
    /// Clears a cell's value and clue status, and destroys its numberSymbol object if it has one.
    /// </summary>
    public virtual void UnsetNumberClue(int face, int level, int slice)
    {
        CubeClass cell = null;
        GameObject symbol = null;
        cell = GridArray[face,level,slice];
        cell.numberKey = 0;
        cell.SetNumber(0);
        symbol = cell.numberSymbol;
        // A UnityEngine.Object tests false when it is null or already destroyed. Destroy removes
        // the object at the end of the current frame, not at once.
        if(symbol) { Destroy(symbol); symbol = null; }
        cell.isClue = false ;
    }
}
