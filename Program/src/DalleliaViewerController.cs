/*
 * Binds native functions from the DalleliaViewerController library as static calls on a Unity
 * component: counting displays, reading a display's identifier, position and size by index, and
 * opening, removing and querying a window.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class DalleliaViewerController : MonoBehaviour {
	[DllImport("DalleliaViewerController")]
	public static extern int getNumberOfDisplays();

	[DllImport("DalleliaViewerController")]
	public static extern bool getDisplayInfo(int number, out uint identifier, out int x, out int y, out int width, out int height);

	[DllImport("DalleliaViewerController")]
	public static extern int initializeWindow(uint onMonitor);

	[DllImport("DalleliaViewerController")]
	public static extern int cleanupWindow();

	[DllImport("DalleliaViewerController")]
	public static extern bool isShowing();
}
