/*
 * Turns touch gestures into pan, zoom, rotate and turn calls, and keeps the visibility of a cube
 * grid in step with per-face, per-level and per-slice flags. Update drives it each frame: while
 * the game runs it calls DoTouch, Rotate, Pan and SetLayersVisibility in that order, each gated by
 * a flag. A memory check runs on a real-time interval whether or not the game runs. DoTouch builds
 * its deltas from the finger count, the positions and the two-finger distance it saved at the end
 * of its previous call. SetLayersVisibility applies flag changes by comparing the Face, Level and
 * Slice flags with their Previous copies, then recomputes the visible center that three-finger
 * turns use.
 */
using UnityEngine;

public partial class GridClass : MonoBehaviour {

	/// <summary>
	/// Works only from the first touches and the state saved by the previous call. A change in
	/// finger count restarts the gesture, and a steady count continues it. The finger count picks
	/// the gesture, and the first finger's per-frame delta becomes the motion.
	/// </summary>
	public virtual void DoTouch () {
		int ti = 0;
		float motionI = 0;
		float motionJ = 0;
		float motionK = 0;
		float touch2FingerAngle = 0.0f;
		float touch2FingerSqrMag = 0.0f;
		bool bad_touch = false;
		Vector3 visibleCenterScreenPosition = Vector3.zero;
	
		touchCount = Input.touchCount;
		
		if (touchCount > 0) {
		
			Touch touch = Input.GetTouch(0);

			// screenPosition.y has an inverted reference from touch.position.y 
		    Vector2 screenPosition = new Vector2 (touch.position.x, Screen.height - touch.position.y);
			
			mouseDragged = true;
			
			// This chain only logs diagnostics and changes no state.
			if (touchCount != previousTouchCount) {
				if (this.debugDoTouch)
					Debug.LogWarning( "Grid.DoTouch: touchCount != previousTouchCount" );
			} else if (selectionProcessingCube) {
				if (this.debugDoTouch)
					Debug.LogWarning( "Grid.DoTouch: selectionProcessingCube" );
			} else if (this.gameObject && this.gameObject.name.IndexOf("Cube") > -1) {
				if (this.debugDoTouch)
					Debug.Log( "Grid.DoTouch: gameObject " + this.gameObject.name + ": I'm feelin' touched" );
			} else if (mouseDragged) {
				if (this.debugDoTouch)
					Debug.Log( "Grid.DoTouch: What a drag" );
			} else if (!(this.gameObject && this.gameObject.name.IndexOf("Cube")> -1)) {
				if (!mouseDragged && this.debugDoTouch)
					Debug.LogWarning( "Grid.DoTouch: No cubes touched and not in drag" );
			}	
			
			// A new touch or a changed finger count clears the gesture, unless the touch lands on
			// the GUI. previousTouchCount is set again at the end of the method, so the next frame
			// with the same count carries on the gesture.
			if (touchCount != previousTouchCount || touch.phase == TouchPhase.Began) { 
				if (!GUIClass.Contains( screenPosition ) ) {
				
					if (this.debugDoTouch)
						Debug.Log( "Grid.DoTouch: New touch event at position " + screenPosition );
					
					MOTIONTYPE = 0;
					
					for (ti=0; ti < previousTouchCount; ti++) {
					   previousTouchPositions[ti] = new Vector2();
					}
					
					previousTouchCount = 0;
					previousTouch2FingerAngle = 0.0f;
					previousTouch2FingerSqrMag = 0.0f;
				}
			} else if (touchCount == previousTouchCount && (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary)) {	// a still first finger while another moves
				
				if (this.debugDoTouch)
					Debug.Log( "Grid.DoTouch: Processing " + touchCount + " finger touch" );
				
				ti=0;
				// ti indexes touchAngles, touchSqrMags and previousTouchPositions, so each of them
				// needs a slot for every finger touching at once.
				foreach (Touch currentTouch in Input.touches) {
					touchAngles[ti] = Vector2.Angle(previousTouchPositions[ti], currentTouch.position);
					touchSqrMags[ti] = (currentTouch.position-previousTouchPositions[ti]).sqrMagnitude;
				   	ti++;
				}
				
				// Four fingers pan, three turn, two pinch-zoom and one rotates. Any other count is
				// flagged bad and moves nothing.
				if (touchCount == 4) {
					
					if (this.debugDoTouch)
						Debug.Log( "Grid.DoTouch: Continuing TouchPhase.Moved " + touchCount + " finger touch" );
					
					touch2FingerSqrMag = 
						(Input.GetTouch(0).position - Input.GetTouch(1).position).sqrMagnitude;
					MOTIONTYPE = MOTIONPAN;
				} else if (touchCount == 3) {
						
					touch2FingerAngle = 
						Vector2.Angle(Input.GetTouch(0).position, Input.GetTouch(1).position);
					
						MOTIONTYPE = MOTIONTURN;
						
				} else	if (touchCount == 2) {
				
					if (this.debugDoTouch)
						Debug.Log( "Grid.DoTouch: Continuing TouchPhase.Moved " + touchCount + " finger touch" );
					
					touch2FingerSqrMag = 
						(Input.GetTouch(0).position - Input.GetTouch(1).position).sqrMagnitude;
					MOTIONTYPE = MOTIONZOOM;
				} else	if (touchCount == 1) {
					MOTIONTYPE = MOTIONROTATE;
			    } else { 
					if (this.debugDoTouch)
						Debug.Log( "Grid.DoTouch: " + touchCount + " finger touch with MOTIONTYPE = " + MOTIONNAMES[MOTIONTYPE] + " ignored" );
					bad_touch = true;
				}
				
	
				if (MOTIONTYPE > MOTIONTAP && !bad_touch) {
			
					if (this.debugDoTouch)
						Debug.Log( "Grid.DoTouch: " + touchCount + " finger MOTIONTYPE = " + MOTIONNAMES[MOTIONTYPE] );
					
					// Take the first finger's screen delta and scale it. With doMovePositive set
					// and a delta.x of 10 at scale 0.1, motionI is -1. A pan flips that to 1, and
					// a rotate doubles it to -2.
					motionI = -Input.GetTouch(0).deltaPosition.x * touchMotionScale;
					
					if (!doMovePositive || (MOTIONTYPE == MOTIONPAN))
						motionI = -motionI;
						
					motionJ = -Input.GetTouch(0).deltaPosition.y * touchMotionScale;
					if (!doMovePositive || (MOTIONTYPE == MOTIONPAN))
						motionJ = -motionJ;
				
					
					if (MOTIONTYPE == MOTIONROTATE) {
						motionI = motionI * 2;
						motionJ = motionJ * 2;
					}
					
					if (MOTIONTYPE == MOTIONZOOM)
						if (previousTouch2FingerSqrMag != 0) {
					       	motionK = -(Mathf.Sqrt(touch2FingerSqrMag) - Mathf.Sqrt(previousTouch2FingerSqrMag)) * touchMotionScale;
							if (doMovePositive == false)
								motionK  = -motionK;
							motionI = 0;
							motionJ = 0;
						} else {
							// previousTouch2FingerSqrMag is 0 on the first frame after a reset.
							// Moving nothing here avoids a jump as large as the whole finger
							// spread.
							motionI = 0;
							motionJ = 0;
							motionK = 0;
						}
					
				     if (MOTIONTYPE == MOTIONTURN) {
						
						// For a turn, the second finger's side of the projected visible center
						// picks the signs. Above the center, motionK = -motionI; left of it,
						// motionK then gains -motionJ. The sum is scaled by 4, so circling the
						// center rolls in one steady direction.
						visibleCenterScreenPosition = Camera.main.WorldToScreenPoint(GridClass.visibleCenterPosition);
						
						if (Input.GetTouch(1).position.y > visibleCenterScreenPosition.y) {
							if (this.debugDoTouch)
								Debug.Log( "Grid.DoTouch: position.y:" + Input.GetTouch(1).position.y + " < visibleCenterScreenPosition.y:" + visibleCenterScreenPosition.y );
							motionK = -motionI;
						} else {
							if (this.debugDoTouch)
								Debug.Log( "Grid.DoTouch: position.y:" + Input.GetTouch(1).position.y + " > visibleCenterScreenPosition.y:" + visibleCenterScreenPosition.y );
							motionK = motionI;
						}
						if (Input.GetTouch(1).position.x < visibleCenterScreenPosition.x) {
							if (this.debugDoTouch)
								Debug.Log( "Grid.DoTouch: position.x:" + Input.GetTouch(1).position.x + " > visibleCenterScreenPosition.x:" + visibleCenterScreenPosition.x );
							motionK += -motionJ;
						} else {
							if (this.debugDoTouch)
								Debug.Log( "Grid.DoTouch: position.x:" + Input.GetTouch(1).position.x + " < visibleCenterScreenPosition.x:" + visibleCenterScreenPosition.x );
							motionK += motionJ;
						}
						
						motionK = motionK * 4;
						motionI = 0;
						motionJ = 0;
						if (doMovePositive == false)
							motionK = -motionK;
					}
					 
					// Pan and zoom go to DoPan, and rotate and turn go to DoRotate, each with the
					// same minimum-move tolerance.
					if (MOTIONTYPE == MOTIONPAN || MOTIONTYPE == MOTIONZOOM) {
						
							
						if (this.debugDoTouch)
							Debug.Log( "Grid.DoTouch: Call DoPan(" + motionI + ", " + motionJ + ", " + motionK + ", " + touchMinMoveTolerance + ")" );
						
						DoPan( motionI, motionJ, motionK, touchMinMoveTolerance );
						
					} else if (MOTIONTYPE == MOTIONROTATE || MOTIONTYPE == MOTIONTURN) {
						
						if (this.debugDoTouch) 
							Debug.Log( "Grid.DoTouch: Call DoRotate(" + motionI + ", " + motionJ + ", " + motionK + ", " + touchMinMoveTolerance + ")" );
						DoRotate( motionI, motionJ, motionK, touchMinMoveTolerance );
						
					} else
					 		if (this.debugDoTouch)
								Debug.Log( "Grid.DoTouch: " + touchCount + " finger MOTIONTYPE = " + MOTIONNAMES[MOTIONTYPE] );
				}
			}
			
			// When the first touch ends or is cancelled, touchCount is cleared, so
			// previousTouchCount becomes 0 and the next touch starts a new gesture.
			if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
				
				if (this.debugDoTouch)
					Debug.Log( "Grid.DoTouch: Touch " + MOTIONNAMES[MOTIONTYPE] + " event ended" );
					
				MOTIONTYPE = 0;
				touchCount = 0;
			}
		}
		previousTouchCount = touchCount;
		previousTouch2FingerAngle = touch2FingerAngle;
		previousTouch2FingerSqrMag = touch2FingerSqrMag;

		ti=0;
		foreach (Touch currentTouch in Input.touches) {
			// Stores where each finger was one frame earlier, its current position minus its
			// delta. The next call measures its angles and distances against this.
			previousTouchPositions[ti] = currentTouch.position - currentTouch.deltaPosition;
		   	ti++;
		}
	}
		
	/// <summary>
	/// Slot 0 of each flag array is unused, and indices run from 1 to n. Current and previous flags
	/// start equal and true, so the first SetLayersVisibility call changes no cube unless a flag
	/// has moved.
	/// </summary>
	public virtual void InitLayers() {
		int i = 0;
		Face.length = n+1;
		Level.length = n+1; 
		Slice.length = n+1; 
		FacePrevious.length = n+1; 
		LevelPrevious.length = n+1; 
		SlicePrevious.length = n+1; 
		for (i=1; i<= n; i++) {
			GridClass.Face[i] = true;
			GridClass.Level[i] = true;
			GridClass.Slice[i] = true;
			GridClass.FacePrevious[i] = true;
			GridClass.LevelPrevious[i] = true;
			GridClass.SlicePrevious[i] = true;
		}
		return;
	}
	
	/// <summary>
	/// makeCubeName(1,2,3) returns "Cube(1,2,3)".
	/// </summary>
	public virtual string makeCubeName( int face, int level, int slice ) {
		return "Cube(" + face + "," + level + "," + slice + ")";
	}
	
	public virtual void SetVisibleCenterMarker() {
		
		int iFace = 0;
		int iLevel = 0;
		int iSlice = 0;
		
		CubeClass currentCube = null;
		
		// Indices start at 1, so 0 marks a bound not yet set. If no cube is visible, every bound
		// stays 0 and the marker is left where it was.
		minF = 0; minL = 0; minS = 0;
		maxF = 0; maxL = 0; maxS = 0;
		
		for (iFace=1; iFace <= GridClass.n; iFace++) {
			for (iLevel=1; iLevel <= GridClass.n; iLevel++) {
			   for (iSlice=1; iSlice <= GridClass.n; iSlice++) {
			   		currentCube = GridClass.GridArray[iFace,iLevel,iSlice];
					if (currentCube.isVisible) {
						if ((minF == 0) || (iFace < minF))
							minF = iFace;
						if ((minL == 0) || (iLevel < minL))
							minL = iLevel;
						if ((minS == 0) || (iSlice < minS))
							minS = iSlice;
						if (iFace > maxF)
							maxF = iFace;
						if (iLevel > maxL)
							maxL = iLevel;
						if (iSlice > maxS)
							maxS = iSlice;
					}
			   }
			}
		}
		
		if ((minF != 0) && (minL != 0) && (minS != 0) && (maxF != 0) && (maxL != 0) && (maxS != 0)) {
			// Midpoint of the cubes at the low and high index corners of the visible range. With x
			// positions 0 and 4, 0 - (0-4)/2 gives 2. The z line is the same midpoint written the
			// other way round.
			GridClass.visibleCenterPosition.x = 
				GridArray[minF,minL,minS].transform.position.x - ((GridArray[minF,minL,minS].transform.position.x-GridArray[maxF,maxL,maxS].transform.position.x) / 2);
			GridClass.visibleCenterPosition.y = 
				GridArray[minF,minL,minS].transform.position.y - ((GridArray[minF,minL,minS].transform.position.y-GridArray[maxF,maxL,maxS].transform.position.y) / 2);
			GridClass.visibleCenterPosition.z = 
				GridArray[minF,minL,minS].transform.position.z + ((GridArray[maxF,maxL,maxS].transform.position.z-GridArray[minF,minL,minS].transform.position.z) / 2);
			
			GridClass.visibleCenterMarker.transform.position = GridClass.visibleCenterPosition;
		}
	}
	
	public virtual void SetLayersVisibility() {
		int iFace = 0;
		int iLevel = 0;
		int iSlice = 0;
		int na = 0;
		
		GameObject currentCubeGameObject = null;
		CubeClass currentCube = null;
		

		for (iFace=1; iFace <= n; iFace++) {
			for (iLevel=1; iLevel <= n; iLevel++) {
			   for (iSlice=1; iSlice <= n; iSlice++) {
			   		currentCube = GridArray[iFace,iLevel,iSlice];
					currentCubeGameObject = currentCube.gameObject;
				   // Toggle-all swaps cubes between the default and invisible layers. Cubes on any
				   // other layer are left alone.
				   if (doToggleAllLayers) {
						if (currentCubeGameObject.layer == UNITY_LAYER_DEFAULT) {
						   currentCube.SetCubeInvisible();
						} else if (currentCubeGameObject.layer == UNITY_LAYER_INVISIBLE) {
						   currentCube.SetCubeVisible();
						}
					} else {
						// A cube turns visible if its face, level or slice flag was switched on
						// since the last call. The hide check runs second, so if Face[2] turned on
						// and Level[3] turned off, cube (2,3,s) ends up hidden.
						if (((bool)GridClass.Face[iFace] && !((bool)GridClass.FacePrevious[iFace])) ||
						  ((bool)GridClass.Level[iLevel] && !((bool)GridClass.LevelPrevious[iLevel])) ||
						  ((bool)GridClass.Slice[iSlice] && !((bool)GridClass.SlicePrevious[iSlice]))) {
							currentCube.SetCubeVisible();
						}
						if ((!(bool)GridClass.Face[iFace] && ((bool)GridClass.FacePrevious[iFace])) ||
						  (!(bool)GridClass.Level[iLevel] && ((bool)GridClass.LevelPrevious[iLevel])) ||
						  (!(bool)GridClass.Slice[iSlice] && ((bool)GridClass.SlicePrevious[iSlice]))) {
							currentCube.SetCubeInvisible();
						}
					}
			   }
			}
		}
		// Recompute the center after visibility changes, because turns pivot around it.
		SetVisibleCenterMarker();
		// Copying current flags into previous makes each change apply once.
		for (na = 1; na <= n; na++) {
			GridClass.SlicePrevious[na] = GridClass.Slice[na];
			GridClass.LevelPrevious[na] = GridClass.Level[na];
			GridClass.FacePrevious[na] = GridClass.Face[na];
		}
		// Clear the request flags so Update does not run this again until another change is
		// signalled.
		GridClass.doToggleAllLayers = false;
		GridClass.isLayerVisibilityEvent = false;
	}
	
	/// <summary>
	/// Passes the notes flag to every cube in the n×n×n grid.
	/// </summary>
	public virtual void SetNotesVisibility(bool visible ) {
		int iFace = 0;
		int iLevel = 0;
		int iSlice = 0;
		
		CubeClass currentCube = null;

		for (iFace=1; iFace <= n; iFace++) {
			for (iLevel=1; iLevel <= n; iLevel++) {
			   for (iSlice=1; iSlice <= n; iSlice++) {
			   		currentCube = GridArray[iFace,iLevel,iSlice];
					currentCube.SetNotesVisibility(visible);
				}
			}
		}
	}
	
	public static int FreeMemory() {
		int memAllocated = 0;
		// Read the heap estimate without collecting. Only past memCheckLimitBytes does it force a
		// collection and measure again after it finishes.
		memAllocated = (int)System.GC.GetTotalMemory(false); 
		if (memAllocated > GridClass.memCheckLimitBytes) {
			System.GC.Collect(); 
			memAllocated = (int)System.GC.GetTotalMemory(true); 
		}
		// Update stores this result as the next limit, so the threshold follows the last
		// measurement.
		return memAllocated;
	}
	
	public virtual void DebugRayCastHit () {
		if (Input.GetMouseButtonDown(0)) {
			RaycastHit hit = new RaycastHit();
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			if (Physics.Raycast(ray, out hit)) {
				Debug.Log( "Grid.DebugRayCastHit: " + hit.collider.name );
				// For a "noteBook" hit this reads CubeClass from the hit object's parent, so that
				// parent must carry a CubeClass.
				if (hit.collider.name == "noteBook")
					Debug.Log( "Grid.DebugRayCastHit: " + ((CubeClass)(hit.transform.parent.GetComponent(typeof(CubeClass)))).name );
			}
		}
	}
	
	public virtual void Update() {
		// Runs while doGame is set and the game is either unpaused or paused after a win.
		if (GUIClass.doGame && (!GridClass.gamePaused || (GridClass.gamePaused && GridClass.gameWon))) {
			if (this.debugRayCastHit)
				DebugRayCastHit();
			if(this.enableTouch) 
				DoTouch();
			if(this.enableRotate) 
				Rotate();
			if(this.enablePan) 
				Pan();
			if (GridClass.isLayerVisibilityEvent)
				SetLayersVisibility();
		}
		// Real time keeps counting when Time.timeScale is 0, so the memory check also runs while
		// the game is paused.
		if (Time.realtimeSinceStartup - GridClass.memCheckLastTime >= this.memCheckTimeInterval) {
			GridClass.memCheckLastTime = Time.realtimeSinceStartup;
			GridClass.memCheckLimitBytes = GridClass.FreeMemory();
		}
	}
	
}
