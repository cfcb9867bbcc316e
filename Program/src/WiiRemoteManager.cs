using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

using System.Xml.Serialization;
using System.Xml.Schema;


using UnityEngine;

#region Structs

/// <summary>
/// Sequential layout keeps field order and padding matching the native structures; reordering or
/// retyping fields would misread shared data. Flags are stored as bytes, not bool.
/// </summary>
[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
public struct WiiRemoteReadInfoType
{
    public WiiRemoteButtonInfoType Buttons;
    public WiiRemoteAccelerometerInfoType Accelerometer;
    public WiiRemoteGyroscopeInfoType Gyroscope;
    public WiiRemoteBatteryInfoType Battery;
};

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
public struct WiiRemoteAccelerometerInfoType
{
    public double AccX;
    public double AccY;
    public double AccZ;

    public byte AccValid;
    public double AccUpdateTime;
};

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
public struct WiiRemoteBatteryInfoType
{
    public double Battery;
    public byte BatteryValid;
    public double BatteryUpdateTime;
};

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
public struct WiiRemoteButtonInfoType
{
    public byte AButtonPressed;
    public byte BButtonPressed;
    public byte OneButtonPressed;
    public byte TwoButtonPressed;
    public byte MinusButtonPressed;
    public byte HomeButtonPressed;
    public byte PlusButtonPressed;
    public byte UpButtonPressed;
    public byte DownButtonPressed;
    public byte LeftButtonPressed;
    public byte RightButtonPressed;
    public byte ButtonsValid;
    public double ButtonUpdateTime;
};

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
public struct WiiRemoteGyroscopeInfoType
{
    public double GyroPitch;
    public double GyroRoll;
    public double GyroYaw;

    public byte GyroValid;
    public double GyroUpdateTime;
};

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
public struct WiiRemoteWriteInfoType
{
    public byte EnableLED1;
    public byte EnableLED2;
    public byte EnableLED3;
    public byte EnableLED4;
    public byte EnableVibration;
    /* Anytime a value APPEARS Readonly, set to true.  If nothing is updated, then
     * this will not be triggered and no info transfer will take place.  If it's enabled
     * then it'll be presumed that the issue is here.
     */
    public byte Disconnect;
    /// <summary>
    /// Set to mark the struct as changed so a transfer takes place.
    /// </summary>
    public byte Dirty;
};

[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
public struct BluetoothAddressType
{
    public byte byte0;
    public byte byte1;
    public byte byte2;
    public byte byte3;
    public byte byte4;
    public byte byte5;
};
/*
 * Return a trinary value.  WII_REMOTE_SUCCESS means that all went well.  
 * WII_REMOTE_ERROR_UNKNOWN and WII_REMOTE_ERROR_NO_BLUETOOTH_ADAPTER_AVAILABLE mean that things are broken
 * and not getting anything done
 */
enum WiiRemoteErrorType
{
    WII_REMOTE_SUCCESS,
    WII_REMOTE_ERROR_UNKNOWN,
    WII_REMOTE_ERROR_NO_BLUETOOTH_ADAPTER_AVAILABLE,
    WII_REMOTE_INVLAID_REMOTE_ID,
    WII_REMOTE_NO_SLOT_AVAILABLE,
    WII_REMOTE_NO_COMMUNICATION,
    WII_REMOTE_WATCHDOG_NO_CHANGE,
    WII_REMOTE_WATCHDOG_TIMEOUT,
    WII_REMOTE_LOCK_TIMEOUT,
    WII_REMOTE_LOCK_STUCK
};
#endregion
/// <summary>
/// Polls the native helper for remote IDs, maps them to WiiRemote objects by ID and MAC, and
/// mirrors pooled remotes onto the on-screen GUIs.
/// </summary>
public class WiiRemoteManager : MonoBehaviour
{
    /// <summary>
    /// Filled in the Inspector; the number of slots caps how many remotes are shown.
    /// </summary>
    public WiiRemoteGUI[] _remoteGUIs;
    /// <summary>
    /// May be left unset; new remotes are then only logged as unassigned.
    /// </summary>
    public RoleManager _roleManager;

    #region DLL Functions
    [DllImport("WiiRemoteMMapPlugin")]
    private static extern WiiRemoteErrorType controlDiscovery(bool enabled);

    [DllImport("WiiRemoteMMapPlugin")]
    private static extern Boolean isDiscovering();

    [DllImport("WiiRemoteMMapPlugin")]
    private static extern void watchdogCheck();

    [DllImport("WiiRemoteMMapPlugin")]
    private static extern WiiRemoteErrorType releaseAllWiiRemotes();

    [DllImport("WiiRemoteMMapPlugin")]
    private static extern WiiRemoteErrorType releaseWiiRemote(Int32 remote_id);

    [DllImport("WiiRemoteMMapPlugin")]
    private static extern WiiRemoteErrorType initialize();

    [DllImport("WiiRemoteMMapPlugin")]
    private static extern WiiRemoteErrorType cleanup();


    [DllImport("WiiRemoteMMapPlugin")]
    private static extern Boolean disableCrashReporter();


    /*
     * This function queries WiiRemoteManager app to see if it has any controllers set.  It
     * allocates the memory required and then returns the length.
     * 
     * NOTE: if serverPID returned is different than last checked, means that server dropped and restarted.
     * Everything from the previous context is invalid.
     */
    [DllImport("WiiRemoteMMapPlugin")]
    private static extern WiiRemoteErrorType getRemoteList(ref IntPtr remote_ids, ref int length, ref int serverPID);


    #endregion

    /**
     * Keep track of what the last known server proccess ID was.  If it changes, then the server
     * dropped and we need to reinitialize, treating those Wii Remotes as unknown to us.
     */
    int previousServerProcessID = -1;

    /**
     * This is efficient, quick access to the list of Wii Remotes.
     */
    public static Dictionary<int, WiiRemote> _WiiRemoteLookup = new Dictionary<int, WiiRemote>();

    /**
     * This is a generation-tagged data structure of Wii Remotes.  Since we don't explicitely release
     * Wii Remotes, but they are passed around between the various servers, we leave all the data
     * intact so that we don't have to recreate the world.
     * 
     * To be more clear - once a... you know what, it's better to show.
     START: 
     * ServerA: touch wiimote, ID = 1: _WiiRemoteLookup = {(1, WiiRemoteData.MAC = 001)} _WiiRemotePool = {(1, WiiRemoteData.MAC = 001)}
     *      seen by server: [ID1]
     * ServerB: touch wiimote, ID = 1: _WiiRemoteLookup = {(1, WiiRemoteData.MAC = 001)} _WiiRemotePool = {(1, WiiRemoteData.MAC = 001)}
     *      seen by server: [ID1]
     * ServerA: new wiimote, ID = 2: _WiiRemoteLookup = {(1, WiiRemoteData.MAC = 001),(2, WiiRemoteData.MAC = 002)} _WiiRemotePool = {(1, WiiRemoteData.MAC = 001),(2, WiiRemoteData.MAC = 002)}
     *      seen by server: [ID1, ID2]
     * ServerC: touch wiimote, ID = 2: _WiiRemoteLookup = {(1, WiiRemoteData.MAC = 001)} _WiiRemotePool = {(1, WiiRemoteData.MAC = 001)}
     *      seen by server: [ID2]
     * ServerA: touch wiimote, ID = 1: _WiiRemoteLookup = {(1, WiiRemoteData.MAC = 001),(2, WiiRemoteData.MAC = 002)} _WiiRemotePool = {(1, WiiRemoteData.MAC = 001),(2, WiiRemoteData.MAC = 002)}
     *      seen by server: [ID1, ID2]
     INSERT: new wiimote, ID = 3:
     * ServerA: gains control of new Wii Remote with ID 1.  Asks for IDs: (1, WiiRemoteData.MAC = 001) (2, WiiRemoteData.MAC = 002), (3, WiiRemoteData.MAC = XXX)
     *          ID 3 is put in the POOL so that it doesn't cause delay.
     */
    public static List<WiiRemote> _WiiRemotePool = new List<WiiRemote>();

	// Use this for initialization
	void Start () {

        // The native plugin is only called on macOS; on other platforms no search ever starts and
        // the GUIs keep their scene state.
        if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer) {
            /* Initialize the memory mapped file used to communicate.  If there is
			 * any error we bail, on the grands that it's more useful than trying
			 * to set up multiple instances of this, etc.
			 */
            switch (initialize()) {
                case WiiRemoteErrorType.WII_REMOTE_ERROR_NO_BLUETOOTH_ADAPTER_AVAILABLE:
                    Debug.Log("Could not initialize WiiRemoteManager - No Bluetooth Adapter Availalbe");
                    break;
                case WiiRemoteErrorType.WII_REMOTE_ERROR_UNKNOWN:
                case WiiRemoteErrorType.WII_REMOTE_INVLAID_REMOTE_ID:
                case WiiRemoteErrorType.WII_REMOTE_NO_SLOT_AVAILABLE:
                    Debug.Log("Could not initialize WiiRemoteManager - Unknown Error");
                    break;
                case WiiRemoteErrorType.WII_REMOTE_NO_COMMUNICATION:
                    Debug.Log("Could not initialize WiiRemoteManager - Could not create link to application.");
                    break;
                // Any result, success or not, falls through to starting discovery; the switch only
                // logs.
                case WiiRemoteErrorType.WII_REMOTE_SUCCESS:
                    Debug.Log("WiiRemoteManager initialized just fine.");
                    break;
                case WiiRemoteErrorType.WII_REMOTE_LOCK_TIMEOUT:
                    Debug.Log("Could not initialize WiiRemoteManager - shared lock timed out.");
                    break;
                case WiiRemoteErrorType.WII_REMOTE_LOCK_STUCK:
                    Debug.Log("Could not initialize WiiRemoteManager - shared lock is stuck.");
                    break;
            }

            /* Start the Discovery now that we've initialized.
			 */
            switch (controlDiscovery(true)) {
                case WiiRemoteErrorType.WII_REMOTE_ERROR_UNKNOWN:
                case WiiRemoteErrorType.WII_REMOTE_INVLAID_REMOTE_ID:
                    Debug.Log("Unknown Error in Discovery");
                    break;
                case WiiRemoteErrorType.WII_REMOTE_ERROR_NO_BLUETOOTH_ADAPTER_AVAILABLE:
                    Debug.Log("Bluetooth Adapter not available!");
                    break;
                case WiiRemoteErrorType.WII_REMOTE_SUCCESS:
                    Debug.Log("Bluetooth Adapter looking for Wiimotes.");
                    break;
                case WiiRemoteErrorType.WII_REMOTE_NO_COMMUNICATION:
                    Debug.Log("Could not start discovery - no communication to application available.");
                    break;
                case WiiRemoteErrorType.WII_REMOTE_LOCK_TIMEOUT:
                    Debug.Log("Could not start discovery - shared lock timed out.");
                    break;
                case WiiRemoteErrorType.WII_REMOTE_LOCK_STUCK:
                    Debug.Log("Could not start discovery - shared lock is stuck.");
                    break;
            }

            if (disableCrashReporter()) {
                Debug.Log("Crash Reporter has been disabled.");
            }
            else {
                Debug.Log("Crash Reporter has not been disabled.");
            }

            SearchForNewControllers();
        }
	}

    /**
     * Will go through the list of IDs of remotes and see if there are any new ones.
     */
    void SearchForNewControllers()
    {
        // Let the remote manager know that we are still running.
        watchdogCheck();

        IntPtr remote_ids = IntPtr.Zero;
        // length and serverPID are in/out values filled in by the native call; the starting values
        // only matter if it fails, and then they are not read.
        int length = 1;
        int serverPID = -1;
        if (getRemoteList(ref remote_ids, ref length, ref serverPID) == WiiRemoteErrorType.WII_REMOTE_SUCCESS)
        {
            // A changed server PID means every ID handed out earlier may now name a different
            // remote, so the lookup is cleared while the pool keeps its WiiRemote objects. With
            // previousServerProcessID starting at -1, the first successful call always takes this
            // branch.
            if (serverPID != previousServerProcessID)
            {
                Debug.Log(
                    "Dallelia detected a new Wii Remote Manager server.  Any previous IDs will be unassigned so that repeat IDs can be used."
                    );
                /* Drop the server PID in case it's different. */
                previousServerProcessID = serverPID;
                _WiiRemoteLookup.Clear();
            }
            Debug.Log("WiiRemoteManager returned " + length + " connected remotes");

            /* Read in the array of remote IDs and if there's not a corresponding
             * Wii Remote, then create one and add it to the system.
             */
            int[] WiiRemoteArray = new int[length];
            // The native side allocates the buffer behind remote_ids and sets length; reading more
            // ints than length would run past that buffer. A length of zero yields an empty array
            // and the loop below does nothing.
            Marshal.Copy(remote_ids, WiiRemoteArray, 0, length);

            for (int i = 0; i < length; i++)
            {
                int remote_id = WiiRemoteArray[i];

                /* If we already have a remote with that ID, we don't need to look
                 * at it again.
                 */
                if (!_WiiRemoteLookup.ContainsKey(remote_id))
                {
                    /* Ok, we don't recognize this remote by ID, so lets see if we have
                     * it in our MAC list.  If we don't, then we need to initialize.
                     */
                    long mac = WiiRemote.GetMACAddress(remote_id);

                    // A zero MAC is skipped and not recorded, so the same ID is tried again on the
                    // next pass.
                    if (mac != 0)
                    {
                        Debug.Log("Address of new Wii Remote is " + mac);

                        WiiRemote wiiRemote = null;
                        // An entry whose MAC matches under a different ID is the same physical
                        // remote seen under a new ID. The loop breaks right after Remove and Add,
                        // because changing the dictionary while enumerating it would throw on the
                        // next step.
                        foreach (KeyValuePair<int, WiiRemote> pair in _WiiRemoteLookup)
                        {
                            if (pair.Value.MAC == mac)
                            {
                                wiiRemote = pair.Value;
                                /* Update the ID for this remote. */
                                _WiiRemoteLookup.Remove(pair.Key);
                                Debug.Log("Remote Re-assigned: " + wiiRemote.MAC);
                                wiiRemote.ReassignID(remote_id);
                                _WiiRemoteLookup.Add(remote_id, wiiRemote);
                                break;
                            }
                        }

                        /* If we didn't find that remote, then we need to look in the pool.  The purpose of the pool
                         * is to avoid a repeated .FindAndWait for a Wii Remote beyond the first one.
                         */
                        if (wiiRemote == null)
                        {
                            // The pool is never cleared, so a remote lost when the lookup was
                            // reset is found here by MAC and reused rather than rebuilt.
                            foreach (WiiRemote wr in _WiiRemotePool)
                            {
                                if (wr.MAC == mac)
                                {
                                    wiiRemote = wr;
                                    break;
                                }
                            }
                            if (wiiRemote != null)
                            {
                                /* Just get back the remote from the remote pool, no delay needed. */
                                Debug.Log("Remote assigned from remote pool: " + wiiRemote.MAC);
                                wiiRemote.ReassignID(remote_id);
                                _WiiRemoteLookup.Add(remote_id, wiiRemote);
                            }
                        }

                        /* There really isn't a current Wii Remote to be associated to this ID and MAC Address */
                        if (wiiRemote == null)
                        {
                            // Only a remote whose MAC is in neither the lookup nor the pool
                            // reaches here, so it is the only case handed to the role manager;
                            // re-assigned and pooled remotes keep the role they already had.
                            wiiRemote = new WiiRemote(remote_id);
                            _WiiRemoteLookup.Add(remote_id, wiiRemote);
                            _WiiRemotePool.Add(wiiRemote);
                            if (_roleManager != null)
                            {
                                _roleManager.AddWiiRemote(wiiRemote);
                            }
                            else
                            {
                                Debug.LogWarning("Wii Remote could not be assigned because the role manager is not set!");
                            }
                        }
                    }
                }
            }
        }

        // Pool entry k (counting from 1) drives _remoteGUIs[k-1]; with 3 pooled remotes and 5
        // GUIs, GUIs 0 to 2 show state and the loop after this hides 3 and 4. Remotes beyond the
        // GUI count are still counted but not shown.
        int i2 = 1;
        foreach (WiiRemote rmt in _WiiRemotePool)
        {
            if (_remoteGUIs.Length >= i2)
            {
                WiiRemoteGUI currGUI = _remoteGUIs [i2 - 1];
                currGUI.Hidden = false;
                if (rmt.Connected)
                {
                    currGUI.Connected = true;
                    // Active is only ever set to true here, never cleared when a remote
                    // disconnects.
                    currGUI.Active = true;
                    currGUI.Battery = (float)rmt.Battery;
                }
                else
                {
                    currGUI.Connected = false;
                }
            }
            i2++;
        }
        for(; i2 <= _remoteGUIs.Length; i2++) {
            _remoteGUIs [i2 - 1].Hidden = true;
        }

	    // Re-schedules itself every second, which also keeps the watchdog fed; it runs even when
	    // getRemoteList failed, so the GUI refresh still happens.
	    Invoke("SearchForNewControllers", 1.0f);
    }

    /// <summary>
    /// Order matters: discovery stops before remotes are released, and cleanup comes last because
    /// it closes the link the earlier calls use.
    /// </summary>
    void OnApplicationQuit()
    {
        if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer)
        {
            /*
             * Turn off discovery.  WiiRemoteManager will handle this well, but it's best to clean up your mess.
             */
            controlDiscovery(false);
            Debug.Log("Bluetooth Adapter looking stopped.");

            /* Clean up drops */
            releaseAllWiiRemotes();

            /*
             * Close up the memory mapped file and release all structures.  This will unwind the house of cards.
             */
            cleanup();
        }
    }

    #region Getters and Setters

    /// <summary>
    /// Both get and set call straight into the native plugin with no platform check.
    /// </summary>
    public bool Discovery
    {
        get {
            return isDiscovering ();
        }
        set {
            switch (controlDiscovery(value))
            {
                case WiiRemoteErrorType.WII_REMOTE_ERROR_UNKNOWN:
                case WiiRemoteErrorType.WII_REMOTE_INVLAID_REMOTE_ID:
                    Debug.Log("Could not control discovery - unknown error.");
                    break;
                case WiiRemoteErrorType.WII_REMOTE_ERROR_NO_BLUETOOTH_ADAPTER_AVAILABLE:
                    Debug.Log("Could not control discovery - Bluetooth Adapter not available!");
                    break;
                case WiiRemoteErrorType.WII_REMOTE_SUCCESS:
                    Debug.Log("Control Discovery returned success!");
                    break;
                case WiiRemoteErrorType.WII_REMOTE_NO_COMMUNICATION:
                    Debug.Log("Could not control discovery - no communication to application available.");
                    break;
                case WiiRemoteErrorType.WII_REMOTE_LOCK_TIMEOUT:
                    Debug.Log("Could not control discovery - shared lock timed out.");
                    break;
                case WiiRemoteErrorType.WII_REMOTE_LOCK_STUCK:
                    Debug.Log("Could not control discovery - shared lock is stuck.");
                    break;
            }
        }
    }
    #endregion

}
