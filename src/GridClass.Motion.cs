using UnityEngine;

/// <summary>
/// Grid motion: the mouse turns (left drag), moves (right drag) and zooms (wheel) the grid, DoTouch
/// does the same from touches, and the leveller (Lock Tilt) keeps the grid standing level.
/// </summary>
public partial class GridClass : MonoBehaviour {

	public	float				mouseRotateScale = 5f;		// degrees per unit of "Mouse X" / "Mouse Y"
	public	float				mousePanScale = 0.5f;		// world units per unit of "Mouse X" / "Mouse Y"
	public	float				mouseZoomScale = 20f;		// world units per unit of "Mouse ScrollWheel"

	static	public	bool				isMouseRotating = false;
	static	public	bool				isMousePanning = false;

	/// <summary>
	/// Called from Awake: the touch arrays, one entry for each of the 10 fingers Input reports, and
	/// the motion ids, counted up from 1 as InitFeatures counts its ids (0 is no motion).
	/// </summary>
	public virtual void InitMotion() {
		previousTouchPositions = new Vector2[10];
		touchAngles = new float[10];
		touchSqrMags = new float[10];

		motionTypeCount = 1;
		MOTIONTAP = motionTypeCount++;
		MOTIONPAN = motionTypeCount++;
		MOTIONZOOM = motionTypeCount++;
		MOTIONROTATE = motionTypeCount++;
		MOTIONTURN = motionTypeCount++;
		MOTIONNAMES = new string[] {"None", "Tap", "Pan", "Zoom", "Rotate", "Turn"};
	}

	/// <summary>
	/// A left drag that did not start over the GUI turns the grid with the mouse. mouseDragged
	/// tells the cube clicks that the grid moved since the button went down.
	/// </summary>
	public virtual void Rotate() {
		float i = -Input.GetAxis("Mouse X") * mouseRotateScale;
		float j = -Input.GetAxis("Mouse Y") * mouseRotateScale;

		if (Input.GetMouseButtonDown(0)) {
			mouseDragged = false;
			isMouseRotating = !GUIClass.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}
		if (isMouseRotating && Input.GetMouseButton(0) && (i != 0 || j != 0)) {
			if (!doMovePositive) {
				i = -i;
				j = -j;
			}
			DoRotate(i, j, 0, 0);
			mouseDragged = true;
		}
	}

	/// <summary>
	/// A right drag that did not start over the GUI moves the grid with the mouse; the wheel zooms.
	/// </summary>
	public virtual void Pan() {
		if (Input.GetMouseButtonDown(1))
			isMousePanning = !GUIClass.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		if (isMousePanning && Input.GetMouseButton(1))
			DoPan(Input.GetAxis("Mouse X") * mousePanScale, Input.GetAxis("Mouse Y") * mousePanScale, 0, 0);
		// Wheel forward brings the grid nearer, as a two-finger spread does in DoTouch.
		if (doMovePositive)
			DoPan(0, 0, -Input.GetAxis("Mouse ScrollWheel") * mouseZoomScale, 0);
		else
			DoPan(0, 0, Input.GetAxis("Mouse ScrollWheel") * mouseZoomScale, 0);
	}

	/// <summary>
	/// Turns the grid about the visible centre: i degrees about the vertical axis, j about the
	/// horizontal axis and k about the view axis. A motion no larger than tolerance is ignored;
	/// with the leveller only the turn about the vertical axis applies.
	/// </summary>
	public virtual void DoRotate(float i, float j, float k, float tolerance) {
		if (Mathf.Abs(i) > tolerance)
			grid.transform.RotateAround(visibleCenterPosition, Vector3.up, i);
		if (doLeveller)
			return;
		if (Mathf.Abs(j) > tolerance)
			grid.transform.RotateAround(visibleCenterPosition, Vector3.right, -j);
		if (Mathf.Abs(k) > tolerance)
			grid.transform.RotateAround(visibleCenterPosition, Vector3.forward, k);
		isLevelled = false;
	}

	/// <summary>
	/// Moves the grid by i and j across the view and k along it; the visible centre (its marker
	/// is a child of the grid) moves with it. A motion no larger than tolerance is ignored.
	/// </summary>
	public virtual void DoPan(float i, float j, float k, float tolerance) {
		if (Mathf.Abs(i) <= tolerance) i = 0;
		if (Mathf.Abs(j) <= tolerance) j = 0;
		if (Mathf.Abs(k) <= tolerance) k = 0;
		grid.transform.Translate(new Vector3(i, j, k), Space.World);
		visibleCenterPosition = visibleCenterMarker.transform.position;
	}

	/// <summary>
	/// Lock Tilt: with on, the grid stands level again, keeping only its turn about the vertical
	/// axis and its visible centre, and later drags only turn it about that axis.
	/// </summary>
	public virtual void SetLeveller(bool on) {
		doLeveller = on;
		if (on && visibleCenterMarker) {
			grid.transform.rotation = Quaternion.Euler(0, grid.transform.eulerAngles.y, 0);
			grid.transform.position += visibleCenterPosition - visibleCenterMarker.transform.position;
			isLevelled = true;
		}
	}
}
