/*
 * Drives an on-screen button drawn by the attached GUITexture. Callers set its two textures and a
 * reference rectangle, then ShowImg and HideImg start a timed grow or fall animation that Update
 * plays through UpdateImgView. Sizes are given for a 1080×1920 layout and scaled to the screen,
 * keeping their aspect ratio. Each frame Update also reads the first touch, or the left mouse
 * button when there is no touch. A press inside the drawn inset while the button is shown swaps in
 * the pressed texture, and any release swaps it back.
 */
using UnityEngine;

[System.Serializable]
public class ButtonGUI : MonoBehaviour
{
	private	Texture	buttonUnpressedImg;
	private	Texture	buttonPressedImg;
	private	bool	centerX;

	/// <summary>
	/// isShowingImg is set when an animation finishes. needToShowImg is the requested state, which
	/// ShowImg and HideImg set at once while the animation catches up.
	/// </summary>
	private	bool	isShowingImg;
	private	bool	needToShowImg;
	private	float	showHideInterval;
	/// <summary>
	/// Time.time when the current animation began; zero means idle, and Update only redraws while
	/// it is above zero.
	/// </summary>
	private	float	showHideTriggerTime;

	private	float	nativeHorizontalResolution;
	private	float	nativeVerticalResolution;
	private	float	width;
	private	float	height;
	private	float	xOffset;
	private	float	yOffset;

	private	GUITexture	myGuiTexture;
	private	float	buttonPressedTime;
	private	float	unpressedTime;
	private	bool	modifyOffset;
	private	string	imgShowingType;
	private	bool	doBumpingImg;

	public ButtonGUI() {
		centerX = true;
		showHideInterval = 0.1f;
		nativeHorizontalResolution = 1080;
		nativeVerticalResolution = 1920;
		buttonPressedTime = 0.1f;
		modifyOffset = true;
		imgShowingType = "growing";
		doBumpingImg = true;
	}

	public virtual void SetImgShowingType(string tmpShowingType) {
		imgShowingType = tmpShowingType;
	}

	public virtual void SetShowHideInterval(float tmpShowHideInterval) {
		showHideInterval = tmpShowHideInterval;
	}

	public virtual void Awake() {
		myGuiTexture = guiTexture;
	}

	public virtual void SetUnpressedImg(Texture tmpImg) {
		buttonUnpressedImg = tmpImg;
		myGuiTexture.texture = buttonUnpressedImg;
	}

	public virtual void SetPressedImg(Texture tmpImg) {
		buttonPressedImg = tmpImg;
	}

	public virtual void ActiveButtonPressed() {
		myGuiTexture.texture = buttonPressedImg;
	}

	public virtual void ActiveButtonUnpressed() {
		myGuiTexture.texture = buttonUnpressedImg;
	}

	/// <summary>
	/// Reports the requested state, so it turns true as soon as ShowImg is called, before the
	/// animation ends.
	/// </summary>
	public virtual bool IsShowing() {
		bool	result;
		result = false;
		if (needToShowImg) result = true;
		return result;
	}

	/// <summary>
	/// Stores the reference-layout rectangle that every size and offset calculation reads; all four
	/// values stay zero until this is called.
	/// </summary>
	public virtual void SetPixelInset(Rect pixelInset) {
		width = pixelInset.width;
		height = pixelInset.height;
		xOffset = pixelInset.x;
		yOffset = pixelInset.y;
	}

	/// <summary>
	/// Hit test against the inset as drawn right now, including any mid-animation size. The lower x
	/// and y edges count as inside; the upper edges do not.
	/// </summary>
	public virtual bool isClickInImage(float clickX, float clickY) {
		bool	result;
		result = false;
		if (clickX >= myGuiTexture.pixelInset.x && clickX < myGuiTexture.pixelInset.x + myGuiTexture.pixelInset.width && clickY >= myGuiTexture.pixelInset.y && clickY < myGuiTexture.pixelInset.y + myGuiTexture.pixelInset.height) result = true;
		return result;
	}

	public virtual void Update() {
		Touch	myTouch = default(Touch);
		if (showHideTriggerTime > 0) UpdateImgView();
		if (unpressedTime > 0 && Time.time >= unpressedTime) myGuiTexture.texture = buttonUnpressedImg;
		// Only the first touch is read. A release ends the press wherever it happens, even outside
		// the button.
		if (Input.touchCount > 0) {
			myTouch = Input.touches[0];
			if (myTouch.phase == TouchPhase.Began && IsShowing()) if (isClickInImage(myTouch.position.x, myTouch.position.y)) ActiveButtonPressed();
			if (myTouch.phase == TouchPhase.Ended) ActiveButtonUnpressed();
		}
		// Mouse input counts only when no touch is present, so a touch that Unity also reports as
		// a mouse click is not handled twice.
		if (Input.GetMouseButtonDown(0) && Input.touchCount == 0 && IsShowing()) if (isClickInImage(Input.mousePosition.x, Input.mousePosition.y)) ActiveButtonPressed();
		if (Input.GetMouseButtonUp(0) && Input.touchCount == 0) ActiveButtonUnpressed();
	}

	public virtual void DoNotCenterX() {
		centerX = false;
	}

	/// <summary>
	/// Returns the fully shown rectangle for the current screen whatever the animation state,
	/// computed as UpdateImgView does; all four fields of the live inset are overwritten.
	/// </summary>
	public virtual Rect GetOriginalPixelInset() {
		Rect	result;
		result = myGuiTexture.pixelInset;
		float	horiRatioValue;
		horiRatioValue = 0;
		float	vertRatioValue;
		vertRatioValue = 0;
		// Portrait screens scale by width against 1080 and landscape by height against 1920, and
		// the other side follows the stored aspect ratio. For example, on 540×960 a 300×150 button
		// becomes 150×75. The side used as divisor must be nonzero.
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
		xOffsetValue = 0;
		float	yOffsetValue;
		yOffsetValue = 0;
		if (modifyOffset) {
			xOffsetValue = xOffset * (Screen.width / nativeHorizontalResolution);
			yOffsetValue = yOffset * (Screen.height / nativeVerticalResolution);
		} else {
			xOffsetValue = xOffset;
			yOffsetValue = yOffset;
		}
		if (centerX) xOffsetValue = Screen.width / 2 - horiRatioValue / 2;
		result.x = xOffsetValue;
		result.y = yOffsetValue;
		return result;
	}

	public virtual float GetWidthInScreen() {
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
		return horiRatioValue;
	}

	public virtual float GetHeightInScreen() {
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
		return vertRatioValue;
	}

	public virtual void DoNotChangeOffset() {
		modifyOffset = false;
	}

	/// <summary>
	/// Builds this frame's rectangle in three steps: the full scaled rectangle, then a change
	/// driven by t = elapsed / showHideInterval while an animation runs, then a collapse to zero
	/// size once hidden.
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
		xOffsetValue = 0;
		float	yOffsetValue;
		yOffsetValue = 0;
		if (modifyOffset) {
			xOffsetValue = xOffset * (Screen.width / nativeHorizontalResolution);
			yOffsetValue = yOffset * (Screen.height / nativeVerticalResolution);
		} else {
			xOffsetValue = xOffset;
			yOffsetValue = yOffset;
		}
		// A max of 1.2 makes the growing show overshoot to 120% before it snaps to full size on
		// the finishing frame; doBumpingImg false caps it at 100%.
		if (showHideTriggerTime > 0) {
			float	elapsedTime;
			elapsedTime = Time.time - showHideTriggerTime;
			float	maxShowingPercentage;
			maxShowingPercentage = 1.2f;
			if (!doBumpingImg) maxShowingPercentage = 1;
			if (imgShowingType == "growing") {
				if (needToShowImg) {
					if (elapsedTime < showHideInterval) {
						// Grows around the rectangle's centre. With a 300-wide button, t = 0.5 and
						// the 1.2 overshoot, the width is 180 and x moves right by 150 − 90 = 60,
						// so the centre stays at x + 150.
						xOffsetValue = xOffsetValue + horiRatioValue / 2 - horiRatioValue * maxShowingPercentage / 2 * (elapsedTime / showHideInterval);
						yOffsetValue = yOffsetValue + vertRatioValue / 2 - vertRatioValue * maxShowingPercentage / 2 * (elapsedTime / showHideInterval);
						horiRatioValue = (horiRatioValue * (elapsedTime / showHideInterval)) * maxShowingPercentage;
						vertRatioValue = (vertRatioValue * (elapsedTime / showHideInterval)) * maxShowingPercentage;
					} else {
						// The finishing frame draws the full rectangle unchanged, and with the
						// trigger cleared Update stops calling this method.
						showHideTriggerTime = 0;
						isShowingImg = true;
					}
				}
				else {
					if (elapsedTime < showHideInterval) {
						// Shrinks toward the centre: at t = 0.5 a 300-wide button is 150 wide,
						// with x moved right by 75.
						xOffsetValue += horiRatioValue / 2 * (elapsedTime / showHideInterval);
						yOffsetValue += vertRatioValue / 2 * (elapsedTime / showHideInterval);
						horiRatioValue -= horiRatioValue * (elapsedTime / showHideInterval);
						vertRatioValue -= vertRatioValue * (elapsedTime / showHideInterval);
					} else {
						showHideTriggerTime = 0;
						isShowingImg = false;
					}
				}
			}
			else if (imgShowingType == "falling") {
				maxShowingPercentage = 1;
				if (needToShowImg) {
					if (elapsedTime < showHideInterval) {
						int	screenHeightValue;
						// The falling show starts 10 pixels above the top of the screen and moves
						// linearly down to the target y. For a 960-high screen and y = 200, t =
						// 0.5 gives y = 970 − 385 = 585.
						screenHeightValue = Screen.height + 10;
						float	distanceToFall;
						distanceToFall = screenHeightValue - yOffsetValue;
						yOffsetValue = screenHeightValue - distanceToFall * (elapsedTime / showHideInterval) * maxShowingPercentage;
					} else {
						showHideTriggerTime = 0;
						isShowingImg = true;
					}
				}
				else {
					if (elapsedTime < showHideInterval) {
						int	fallingTargetEndPositionY;
						// The falling hide moves y linearly toward -300, below the bottom edge;
						// from y = 200 at t = 0.5 it reaches -50.
						fallingTargetEndPositionY = -300;
						float	distanceToFall;
						distanceToFall = yOffsetValue - fallingTargetEndPositionY;
						yOffsetValue = (yOffsetValue - distanceToFall * (elapsedTime / showHideInterval)) * maxShowingPercentage;
					} else {
						showHideTriggerTime = 0;
						isShowingImg = false;
					}
				}
			}
		}
		// A finished hide collapses the rectangle to zero size, which also makes isClickInImage
		// return false.
		if (!isShowingImg && showHideTriggerTime == 0) {
			horiRatioValue = 0;
			vertRatioValue = 0;
		}
		// Centering runs after the animation, so it overrides any x movement. Screen.width / 2 is
		// integer division.
		if (centerX) xOffsetValue = Screen.width / 2 - horiRatioValue / 2;
		myGuiTexture.pixelInset = new Rect(xOffsetValue, yOffsetValue, horiRatioValue, vertRatioValue);
	}

	public virtual void ShowImg() {
		// Starts a show unless the button is already fully shown and wanted shown; a repeat call
		// during a running show starts it again from t = 0.
		if (!isShowingImg || !needToShowImg) {
			needToShowImg = true;
			showHideTriggerTime = Time.time;
		}
	}

	public virtual void HideImg() {
		// Starts a hide unless the button is already hidden and not wanted shown. During a running
		// hide the timer restarts from full size.
		if (isShowingImg || needToShowImg) {
			needToShowImg = false;
			showHideTriggerTime = Time.time;
		}
	}

	public virtual void SetPositionZ(float tmpZ) {
		Vector3	tmpPosition;
		tmpPosition = transform.position;
		tmpPosition.z = tmpZ;
		transform.position = tmpPosition;
	}

	public virtual void Main() {
	}
}
