/*
 * Animates one grid cell image drawn by the attached GUITexture. Awake picks one of five textures
 * at random and computes a centred play area in 9:16 proportion. Callers then set the reference
 * rectangle, grid index and animation style, and ShowImg, HideImg or moveToPixelInset start a
 * timed animation that Update plays through UpdateImgView. Sizes scale to the screen keeping their
 * aspect ratio, while offsets are used as raw screen pixels. SetErrorImg and SetCheckImg swap
 * textures without touching the animation state.
 */
using UnityEngine;

[System.Serializable]
public class GridCaseImgGUI : MonoBehaviour
{
	public	Texture	img1;
	public	Texture	img2;
	public	Texture	img3;
	public	Texture	img4;
	public	Texture	img5;
	public	Texture	imgX;
	public	Texture	imgCheck;

	private	float	width;
	private	float	height;
	private	float	xOffset;
	private	float	yOffset;

	private	float	nativeHorizontalResolution;
	private	float	nativeVerticalResolution;

	private	GUITexture	myGuiTexture;
	private	Texture	imgToUse;
	/// <summary>
	/// gridPosition is -1 until SetGridPosition assigns a cell; this class only stores it.
	/// </summary>
	private	int	gridPosition;

	private	float	screenStartingX;
	private	float	screenWidth;
	private	float	screenHeight;

	/// <summary>
	/// Where falling and movingright shows begin; by default 10 pixels above the top of the screen.
	/// </summary>
	private	float	fallingStartingY;

	/// <summary>
	/// isShowingImg is set when an animation finishes. needToShowImg is the requested state, which
	/// ShowImg, HideImg and moveToPixelInset set at once.
	/// </summary>
	private	bool	isShowingImg;
	private	bool	needToShowImg;
	private	float	showHideInterval;
	private	float	showHideTriggerTime;
	private	bool	doBumpingImg;
	private	bool	centerX;
	private	bool	centerY;
	private	string	imgShowingType;									

	/// <summary>
	/// These defaults give a 300×300 cell at offset 1000,1000 until SetPixelInset replaces them.
	/// </summary>
	public GridCaseImgGUI() {
		width = 300;
		height = 300;
		xOffset = 1000;
		yOffset = 1000;
		nativeHorizontalResolution = 1080;
		nativeVerticalResolution = 1920;
		showHideInterval = 0.2f;
		gridPosition = -1;
		doBumpingImg = true;
		imgShowingType = "growing";
	}

	public virtual void Awake() {
		fallingStartingY = Screen.height + 10;
		myGuiTexture = guiTexture;
		imgToUse = img1;
		int	rndImage;
		// Range with int arguments excludes the maximum, so rndImage is 1 to 5 and every branch
		// below can be reached.
		rndImage = UnityEngine.Random.Range(1, 6);
		if (rndImage == 1) imgToUse = img1; else if (rndImage == 2) imgToUse = img2; else if (rndImage == 3) imgToUse = img3; else if (rndImage == 4) imgToUse = img4; else if (rndImage == 5) imgToUse = img5;
		myGuiTexture.texture = imgToUse;
		// Fits a 1080×1920-proportioned area to the screen: full width in portrait, full height in
		// landscape. On 1920×1080 this gives screenHeight 1080, screenWidth 607.5 and
		// screenStartingX 960 − 303.75 = 656.25.
		if (Screen.width < Screen.height) {
			screenWidth = nativeHorizontalResolution * (Screen.width / nativeHorizontalResolution);
			screenHeight = nativeVerticalResolution / nativeHorizontalResolution * screenWidth;
		} else {
			screenHeight = nativeVerticalResolution * (Screen.height / nativeVerticalResolution);
			screenWidth = nativeHorizontalResolution / nativeVerticalResolution * screenHeight;
		}
		screenStartingX = Screen.width / 2 - screenWidth / 2;
	}

	public virtual void SetImgShowingType(string tmpShowingType) {
		imgShowingType = tmpShowingType;
	}

	public virtual void SetShowHideInterval(float tmpInterval) {
		showHideInterval = tmpInterval;
	}

	/// <summary>
	/// The parameter shadows the imgToUse field, so the field keeps the texture Awake picked.
	/// </summary>
	public virtual void SetImg(Texture imgToUse) {
		myGuiTexture.texture = imgToUse;
	}

	public virtual bool isClickInImage(float clickX, float clickY) {
		bool	result;
		result = false;
		if (clickX >= myGuiTexture.pixelInset.x && clickX < myGuiTexture.pixelInset.x + myGuiTexture.pixelInset.width && clickY >= myGuiTexture.pixelInset.y && clickY < myGuiTexture.pixelInset.y + myGuiTexture.pixelInset.height) result = true;
		return result;
	}

	public virtual bool IsShowing() {
		bool	result;
		result = false;
		if (needToShowImg) result = true;
		return result;
	}

	/// <summary>
	/// Unlike IsShowing, this turns true only once a show animation has finished, and false once a
	/// hide has.
	/// </summary>
	public virtual bool IsReallyShowing() {
		bool	result;
		result = false;
		if (isShowingImg) result = true;
		return result;
	}

	public virtual void SetErrorImg() {
		myGuiTexture.texture = imgX;
	}

	public virtual void SetCheckImg() {
		myGuiTexture.texture = imgCheck;
	}

	public virtual void SetPixelInset(Rect pixelInset) {
		width = pixelInset.width;
		height = pixelInset.height;
		xOffset = pixelInset.x;
		yOffset = pixelInset.y;
	}

	public virtual Rect GetPixelInset() {
		return myGuiTexture.pixelInset;
	}

	public virtual void Update() {
		if (showHideTriggerTime > 0) UpdateImgView();
	}

	public virtual void SetNoBumping() {
		doBumpingImg = false;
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

	public virtual void SetCenterX() {
		centerX = true;
	}

	public virtual void SetCenterY() {
		centerY = true;
	}

	/// <summary>
	/// Fully shown rectangle for the current screen. Offsets are returned unscaled, then replaced
	/// by centred values when centerX or centerY is set.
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
		xOffsetValue = xOffset;
		float	yOffsetValue;
		yOffsetValue = yOffset;
		if (centerX) xOffsetValue = Screen.width / 2 - horiRatioValue / 2;
		if (centerY) yOffsetValue = Screen.height / 2 - vertRatioValue / 2;
		result.x = xOffsetValue;
		result.y = yOffsetValue;
		return result;
	}

	/// <summary>
	/// Builds the frame in stages: the base scaled rectangle, then a change for the chosen style
	/// driven by t = elapsed / showHideInterval, then a collapse to zero when hidden, and centring
	/// last.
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
		xOffsetValue = xOffset;
		float	yOffsetValue;
		yOffsetValue = yOffset;
		if (showHideTriggerTime > 0) {
			float	elapsedTime;
			elapsedTime = Time.time - showHideTriggerTime;
			// Growing overshoots to 120% (100% after SetNoBumping) around the centre. For example,
			// a 300-wide cell at t = 0.5 is 180 wide with x moved right by 60. Hiding shrinks
			// toward the centre.
			if (imgShowingType == "growing") {
				float	maxShowingPercentage;
				maxShowingPercentage = 1.2f;
				if (!doBumpingImg) maxShowingPercentage = 1;
				if (needToShowImg) {
					if (elapsedTime < showHideInterval) {
						xOffsetValue = xOffsetValue + horiRatioValue / 2 - horiRatioValue * maxShowingPercentage / 2 * (elapsedTime / showHideInterval);
						yOffsetValue = yOffsetValue + vertRatioValue / 2 - vertRatioValue * maxShowingPercentage / 2 * (elapsedTime / showHideInterval);
						horiRatioValue = (horiRatioValue * (elapsedTime / showHideInterval)) * maxShowingPercentage;
						vertRatioValue = (vertRatioValue * (elapsedTime / showHideInterval)) * maxShowingPercentage;
					} else {
						// On the finishing frame the full rectangle is drawn, and the cleared
						// trigger stops further Update calls.
						showHideTriggerTime = 0;
						isShowingImg = true;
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
						isShowingImg = false;
					}
				}
			}
			else if (imgShowingType == "falling") {
				// The falling show moves y linearly from fallingStartingY to the target; if the
				// two are equal the distance is zero and the cell appears without moving. The
				// falling hide shrinks in the same way as the growing hide.
				if (needToShowImg) {
					if (elapsedTime < showHideInterval) {
						float	distanceToFall;
						distanceToFall = fallingStartingY - yOffsetValue;
						yOffsetValue = fallingStartingY - distanceToFall * (elapsedTime / showHideInterval);
					} else {
						showHideTriggerTime = 0;
						isShowingImg = true;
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
						isShowingImg = false;
					}
				}
			}
			else if (imgShowingType == "movingright") {
				// movingright shows in the same way as falling. On hide it slides x toward
				// Screen.width + 50: from x = 200 on a 540-wide screen, t = 0.5 gives 200 + 195 =
				// 395.
				if (needToShowImg) {
					if (elapsedTime < showHideInterval) {
						float	distanceToFall;
						distanceToFall = fallingStartingY - yOffsetValue;
						yOffsetValue = fallingStartingY - distanceToFall * (elapsedTime / showHideInterval);
					} else {
						showHideTriggerTime = 0;
						isShowingImg = true;
					}
				}
				else if (elapsedTime < showHideInterval) {
					int	translationValue;
					translationValue = Screen.width + 50;
					float	distanceToTranslate;
					distanceToTranslate = xOffsetValue - translationValue;
					xOffsetValue -= distanceToTranslate * (elapsedTime / showHideInterval);
				} else {
					showHideTriggerTime = 0;
					isShowingImg = false;
				}
			}
			else if (imgShowingType == "movingleft") {
				// movingleft slides in from 10 pixels right of the play area and slides out toward
				// 100 pixels left of it, moving in x only.
				if (needToShowImg) {
					if (elapsedTime < showHideInterval) {
						float	tmpStartingPosition;
						tmpStartingPosition = screenStartingX + screenWidth + 10;
						float	distanceToFall;
						distanceToFall = tmpStartingPosition - xOffsetValue;
						xOffsetValue = tmpStartingPosition - distanceToFall * (elapsedTime / showHideInterval);
					} else {
						showHideTriggerTime = 0;
						isShowingImg = true;
					}
				}
				else if (elapsedTime < showHideInterval) {
					float	tmpEndPosition;
					tmpEndPosition = screenStartingX - 100;
					float	distanceToTranslate;
					distanceToTranslate = xOffsetValue - tmpEndPosition;
					xOffsetValue -= distanceToTranslate * (elapsedTime / showHideInterval);
				} else {
					showHideTriggerTime = 0;
					isShowingImg = false;
				}
			}
		}
		// If imgShowingType matches none of the four styles, the trigger is never cleared, so
		// Update redraws the full rectangle every frame and isShowingImg never changes.
		if (!isShowingImg && showHideTriggerTime == 0) {
			horiRatioValue = 0;
			vertRatioValue = 0;
		}
		if (centerX) xOffsetValue = Screen.width / 2 - horiRatioValue / 2;
		// centerY is applied after the animation, so it cancels the vertical motion of falling and
		// movingright shows.
		if (centerY) yOffsetValue = Screen.height / 2 - vertRatioValue / 2;
		myGuiTexture.pixelInset = new Rect(xOffsetValue, yOffsetValue, horiRatioValue, vertRatioValue);
	}

	/// <summary>
	/// If this is called before SetPixelInset changes yOffset, a following moveToPixelInset under
	/// falling or movingright animates from the old y to the new one.
	/// </summary>
	public virtual void SetFallingStartingYToY() {
		fallingStartingY = yOffset;
	}

	public virtual void ResetFallingStartingY() {
		fallingStartingY = Screen.height + 10;
	}

	/// <summary>
	/// Unlike ShowImg, this replays the show animation even when the cell is already fully shown.
	/// </summary>
	public virtual void moveToPixelInset() {
		needToShowImg = true;
		showHideTriggerTime = Time.time;
	}

	public virtual int GetGridPosition() {
		return gridPosition;
	}

	public virtual void SetGridPosition(int tmpPos) {
		gridPosition = tmpPos;
	}

	/// <summary>
	/// Starts a show unless the cell is already fully shown and wanted shown; a repeat call during
	/// a running show starts it over.
	/// </summary>
	public virtual void ShowImg() {
		if (!isShowingImg || !needToShowImg) {
			needToShowImg = true;
			showHideTriggerTime = Time.time;
		}
	}

	/// <summary>
	/// Does nothing only when the cell is already hidden and not wanted shown.
	/// </summary>
	public virtual void HideImg() {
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
