using UnityEngine;

public static class GUIUtils
{
	/// <summary>
	/// The GUITexture of the object of that name, its pixelInset rescaled from the 800x480 design
	/// to the screen as the screens' SetUIResolution does; a zero inset part stays 0.
	/// </summary>
	public static GUITexture FindAndFit(string name)
	{
		GUITexture gui = GameObject.Find(name).guiTexture;
		Rect inset = gui.pixelInset;
		gui.pixelInset = new Rect(Screen.width / (800 / inset.x), Screen.height / (480 / inset.y), Screen.width / (800 / inset.width), Screen.height / (480 / inset.height));
		return gui;
	}
}
