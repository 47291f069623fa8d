/*
 * Shows one of five grid textures, chosen by index, in the attached GUITexture, and animates it
 * growing in or shrinking out. Awake fills gridArray and draws once. Because no show has finished
 * by then, the grid starts at zero size. ShowGrid and HideGrid then start a timed animation that
 * Update plays through UpdateImgView. Sizes keep their aspect ratio, while offsets scale per axis
 * from a 1080×1920 reference layout.
 */
using UnityEngine;

[System.Serializable]
public class GridGUI : MonoBehaviour
{
	public	Texture	grid3x3;
	public	Texture	grid3x4;
	public	Texture	grid4x4;
	public	Texture	grid4x5;
	public	Texture	grid5x5;

	public	float	width;
	public	float	height;
	public	float	xOffset;
	public	float	yOffset;
	public	bool	centerX;
	public	bool	centerY;

	private	float	nativeHorizontalResolution;
	private	float	nativeVerticalResolution;
	private	GUITexture	myGuiTexture;
	private	bool	isShowingGrid;
	private	bool	needToShowGrid;
	private	float	showHideInterval;
	private	float	showHideTriggerTime;
	private	int	gridSelected;
	/// <summary>
	/// Holds the five textures at indexes 0 to 4, filled in Awake.
	/// </summary>
	private	UnityScript.Lang.Array	gridArray;

	public GridGUI() {
		nativeHorizontalResolution = 1080;
		nativeVerticalResolution = 1920;
		showHideInterval = 0.2f;
	}

	public virtual void Awake() {
		myGuiTexture = guiTexture;
		gridArray = new UnityScript.Lang.Array();
		gridArray[0] = grid3x3;
		gridArray[1] = grid3x4;
		gridArray[2] = grid4x4;
		gridArray[3] = grid4x5;
		gridArray[4] = grid5x5;
		UpdateImgView();
	}

	public virtual void SetGridNumber(int tmpGrid) {
		// An index at or beyond the array length is ignored, and the current grid stays.
		if (tmpGrid < gridArray.length) {
			gridSelected = tmpGrid;
			myGuiTexture.texture = (Texture)gridArray[gridSelected];
		}
	}

	/// <summary>
	/// Advances one grid at a time and stays on the last one once it is reached.
	/// </summary>
	public virtual void SelectNextGrid() {
		if (gridSelected + 1 < gridArray.length) {
			gridSelected = gridSelected + 1;
			myGuiTexture.texture = (Texture)gridArray[gridSelected];
		}
	}

	public virtual int GetGridSelected() {
		return gridSelected;
	}

	public virtual Rect GetPixelInset() {
		return myGuiTexture.pixelInset;
	}

	/// <summary>
	/// Fully shown rectangle for the current screen, whatever the animation state. Offsets scale
	/// per axis; for example, an xOffset of 100 becomes 50 on a 540-wide screen.
	/// </summary>
	public virtual Rect GetOriginalPixelInset() {
		Rect	result;
		result = myGuiTexture.pixelInset;
		float	horiRatioValue;
		horiRatioValue = 0;
		float	vertRatioValue;
		vertRatioValue = 0;
		if (Screen.width < Screen.height) {
			horiRatioValue = width * (Screen.width / nativeHorizontalResolution);
			vertRatioValue = height / width * horiRatioValue;
		} else {
			vertRatioValue = height * (Screen.height / nativeVerticalResolution);
			horiRatioValue = width / height * vertRatioValue;
		}
		result.width = horiRatioValue;
		result.height = vertRatioValue;
		float	xOffsetValue;
		xOffsetValue = xOffset * (Screen.width / nativeHorizontalResolution);
		float	yOffsetValue;
		yOffsetValue = yOffset * (Screen.height / nativeVerticalResolution);
		if (centerX) xOffsetValue = Screen.width / 2 - horiRatioValue / 2;
		if (centerY) yOffsetValue = Screen.height / 2 - vertRatioValue / 2;
		result.x = xOffsetValue;
		result.y = yOffsetValue;
		return result;
	}

	/// <summary>
	/// Maps the grid index to a cell count: 0→9, 1→12, 2→16, 3→20, 4→25; any other index gives 9.
	/// </summary>
	public virtual int GetNumberPosition() {
		int	result;
		result = 9;
		int	selectedGrid;
		selectedGrid = gridSelected;
		if (selectedGrid == 0) result = 9; else if (selectedGrid == 1) result = 12; else if (selectedGrid == 2) result = 16; else if (selectedGrid == 3) result = 20; else if (selectedGrid == 4) result = 25;
		return result;
	}

	public virtual void Update() {
		if (showHideTriggerTime > 0) UpdateImgView();
	}

	/// <summary>
	/// Growing here has no overshoot: at t = 0.5 a 400-wide grid is 200 wide, with x moved right by
	/// 200 − 100 = 100, so it stays centred. Hiding shrinks toward the centre, and a finished hide
	/// collapses the rectangle to zero.
	/// </summary>
	public virtual void UpdateImgView() {
		float	horiRatioValue;
		horiRatioValue = 0;
		float	vertRatioValue;
		vertRatioValue = 0;
		if (Screen.width < Screen.height) {
			horiRatioValue = width * (Screen.width / nativeHorizontalResolution);
			vertRatioValue = height / width * horiRatioValue;
		} else {
			vertRatioValue = height * (Screen.height / nativeVerticalResolution);
			horiRatioValue = width / height * vertRatioValue;
		}
		float	xOffsetValue;
		xOffsetValue = xOffset * (Screen.width / nativeHorizontalResolution);
		float	yOffsetValue;
		yOffsetValue = yOffset * (Screen.height / nativeVerticalResolution);
		if (showHideTriggerTime > 0) {
			float	elapsedTime;
			elapsedTime = Time.time - showHideTriggerTime;
			if (needToShowGrid) {
				if (elapsedTime < showHideInterval) {
					xOffsetValue = xOffsetValue + horiRatioValue / 2 - horiRatioValue / 2 * (elapsedTime / showHideInterval);
					yOffsetValue = yOffsetValue + vertRatioValue / 2 - vertRatioValue / 2 * (elapsedTime / showHideInterval);
					horiRatioValue *= elapsedTime / showHideInterval;
					vertRatioValue *= elapsedTime / showHideInterval;
				} else {
					// On the finishing frame the full rectangle is drawn, and clearing the trigger
					// stops further Update calls.
					showHideTriggerTime = 0;
					isShowingGrid = true;
				}
			}
			else {
				if (elapsedTime < showHideInterval) {
					xOffsetValue += horiRatioValue / 2 * (elapsedTime / showHideInterval);
					yOffsetValue += vertRatioValue / 2 * (elapsedTime / showHideInterval);
					horiRatioValue -= horiRatioValue * (elapsedTime / showHideInterval);
					vertRatioValue -= vertRatioValue * (elapsedTime / showHideInterval);
				} else {
					showHideTriggerTime = 0;
					isShowingGrid = false;
				}
			}
		}
		if (!isShowingGrid && showHideTriggerTime == 0) {
			horiRatioValue = 0;
			vertRatioValue = 0;
		}
		// Centering runs after the animation and overrides the scaled offsets.
		if (centerX) xOffsetValue = Screen.width / 2 - horiRatioValue / 2;
		if (centerY) yOffsetValue = Screen.height / 2 - vertRatioValue / 2;
		myGuiTexture.pixelInset = new Rect(xOffsetValue, yOffsetValue, horiRatioValue, vertRatioValue);
	}

	public virtual void ShowGrid() {
		// A call during a running show or hide restarts the timer; this does nothing only when the
		// grid is fully shown and wanted shown.
		if (!isShowingGrid || !needToShowGrid) {
			needToShowGrid = true;
			showHideTriggerTime = Time.time;
		}
	}

	public virtual void HideGrid() {
		// Does nothing only when the grid is already hidden and not wanted shown.
		if (isShowingGrid || needToShowGrid) {
			needToShowGrid = false;
			showHideTriggerTime = Time.time;
		}
	}

	public virtual void Main() {
	}
}
