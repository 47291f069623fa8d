/*
 * Sizes and places the attached GUITexture once at Awake from inspector values given in a
 * 1080×1920 reference layout. GetPixelInset hands the resulting rectangle to other code.
 */
using UnityEngine;

[System.Serializable]
public class AdjustImageGUI : MonoBehaviour
{
	public	 float	width;
	public	 float	height;
	public	 float	xOffset;
	public	 float	yOffset;
	public	 bool	centerX;
	public	 bool	centerY;

	private	float	nativeHorizontalResolution;
	private	float	nativeVerticalResolution;

	public AdjustImageGUI() {
		nativeHorizontalResolution = 1080;
		nativeVerticalResolution = 1920;
	}

	public virtual void Awake() {
		AdjustImg();
	}

	/// <summary>
	/// Width and x scale by Screen.width/1080, and height and y by Screen.height/1920, each on its
	/// own, so the aspect ratio can change. On a 540×960 screen a width of 200 becomes 100.
	/// Centering replaces the scaled offset on that axis.
	/// </summary>
	public virtual void AdjustImg() {
		float	horiRatioValue;
		horiRatioValue = width * (Screen.width / nativeHorizontalResolution);
		float	vertRatioValue;
		vertRatioValue = height * (Screen.height / nativeVerticalResolution);
		float	xOffsetValue;
		xOffsetValue = xOffset * (Screen.width / nativeHorizontalResolution);
		float	yOffsetValue;
		yOffsetValue = yOffset * (Screen.height / nativeVerticalResolution);
		if (centerX) xOffsetValue = Screen.width / 2 - horiRatioValue / 2;
		if (centerY) yOffsetValue = Screen.height / 2 - vertRatioValue / 2;
		guiTexture.pixelInset = new Rect(xOffsetValue, yOffsetValue, horiRatioValue, vertRatioValue);
	}

	public virtual Rect GetPixelInset() {
		return guiTexture.pixelInset;
	}

	public virtual void Main() {
	}
}
