/*
 * Wraps one remote, driven through a native plugin and addressed by an integer slot id. The owner
 * calls UpdateStates once per frame: it reads buttons, accelerometer, gyroscope and battery into a
 * shared struct, feeds each successful read to CalibrateGyro, and sends pending write settings
 * while Dirty is set. Every reading property returns a value only while the last read succeeded
 * and that section's own valid flag is nonzero; otherwise it returns false or 0.0. The gyro rate
 * properties subtract a bias learned while the remote is held still.
 */
using System.Threading;
using System.Runtime.InteropServices;
using SelraRex;
using UnityEngine;

public class WiiRemote
{
  [DllImport("WiiRemoteMMapPlugin")]
  private static extern WiiRemoteErrorType readFromRemote(int remote_id, ref WiiRemoteReadInfoType read_info);

  [DllImport("WiiRemoteMMapPlugin")]
  private static extern WiiRemoteErrorType getRemoteAddress(int remote_id, ref BluetoothAddressType address);

  [DllImport("WiiRemoteMMapPlugin")]
  private static extern WiiRemoteErrorType writeToRemote(int remote_id, ref WiiRemoteWriteInfoType write_info);

  private int _id;
  private WiiRemoteReadInfoType _readInfo;
  private WiiRemoteWriteInfoType _writeInfo;
  /// <summary>
  /// Holds the Time.time of the last read attempt, so reads happen at most once per frame time
  /// value.
  /// </summary>
  private float _lastUpdate;
  /// <summary>
  /// _connected goes false only on a read result outside the handled cases or on a write that
  /// reports an invalid id, and stays false until ReassignID; _valid says whether the latest read
  /// succeeded.
  /// </summary>
  private bool _connected;
  private bool _valid;
  
  long _address;
  string _mac;
  
  /// <summary>
  /// The _first fields hold the reading that began the current still period, the _total fields and
  /// _numReadings accumulate readings while it lasts, and the _error fields keep the last computed
  /// bias, which survives when a period ends.
  /// </summary>
  protected double _firstGyroPitch;
  protected double _firstGyroRoll;
  protected double _firstGyroYaw;
  protected int _numReadings;
  protected double _totalGyroPitch;
  protected double _totalGyroRoll;
  protected double _totalGyroYaw;
  protected double _errorGyroPitch;
  protected double _errorGyroRoll;
  protected double _errorGyroYaw;
  /// <summary>
  /// A value of -1 means no still period is running; CalibrateGyro starts one on the next reading.
  /// </summary>
  protected float _timeHeldStill = -1.0f;

  public WiiRemote(int id)
  {
    _id = id;
    _readInfo = new WiiRemoteReadInfoType();
    _writeInfo = new WiiRemoteWriteInfoType();

    // Initialize turns all four LEDs on and sets Dirty, so the first successful UpdateStates sends
    // those settings.
    Initialize();
    
    _address = GetMACAddress(_id);
  }

  /// <summary>
  /// Points this object at another slot. Dirty makes the current write settings go to it, and the
  /// remote counts as connected but invalid until its next successful read; calibration state is
  /// kept.
  /// </summary>
  public void ReassignID(int id)
  {
    _id = id;
    _writeInfo.Dirty = 1;
    _connected = true;
    _valid = false;
  }
  
  /// <summary>
  /// Packs the six address bytes into the low 48 bits, byte0 most significant: bytes 01 02 03 04 05
  /// 06 give 0x010203040506. Every failure returns 0, so 0 also means the address is unknown.
  /// </summary>
  public static long GetMACAddress(int id)
  {
    BluetoothAddressType address = new BluetoothAddressType();
    long result = 0;

    switch (getRemoteAddress(id, ref address))
    {
      case WiiRemoteErrorType.WII_REMOTE_SUCCESS:
        // convert to long
        result = address.byte0;
        result = (result << 8) | address.byte1;
        result = (result << 8) | address.byte2;
        result = (result << 8) | address.byte3;
        result = (result << 8) | address.byte4;
        result = (result << 8) | address.byte5;
        break;
      case WiiRemoteErrorType.WII_REMOTE_ERROR_NO_BLUETOOTH_ADAPTER_AVAILABLE:
        Debug.Log("Error determining wii remote address: No Bluetooth Adapter Available");
        break;
      case WiiRemoteErrorType.WII_REMOTE_ERROR_UNKNOWN:
        Debug.Log("Error determining wii remote address: Unknown Error");
        break;
      case WiiRemoteErrorType.WII_REMOTE_INVLAID_REMOTE_ID:
        Debug.Log("Error determining wii remote address: Invalid Remote ID");
        break;
      case WiiRemoteErrorType.WII_REMOTE_NO_COMMUNICATION:
        Debug.Log("Error determining wii remote address: No Communication");
        break;
      case WiiRemoteErrorType.WII_REMOTE_NO_SLOT_AVAILABLE:
        Debug.Log("Error determining wii remote address: No Slot Available");
        break;
      case WiiRemoteErrorType.WII_REMOTE_LOCK_TIMEOUT:
        Debug.Log("Error determining wii remote address: Lock timed out.");
        break;
      case WiiRemoteErrorType.WII_REMOTE_LOCK_STUCK:
        Debug.Log("Error determining wii remote address: Lock is stuck.");
        break;
    }

    return result;
  }

  private void Initialize()
  {
    Debug.Log("Initializing Wii Remote " + _id);
    // Read Info
    _readInfo.Buttons.AButtonPressed = 0;
    _readInfo.Buttons.BButtonPressed = 0;
    _readInfo.Buttons.OneButtonPressed = 0;
    _readInfo.Buttons.TwoButtonPressed = 0;
    _readInfo.Buttons.MinusButtonPressed = 0;
    _readInfo.Buttons.HomeButtonPressed = 0;
    _readInfo.Buttons.PlusButtonPressed = 0;
    _readInfo.Buttons.UpButtonPressed = 0;
    _readInfo.Buttons.DownButtonPressed = 0;
    _readInfo.Buttons.LeftButtonPressed = 0;
    _readInfo.Buttons.RightButtonPressed = 0;
    _readInfo.Buttons.ButtonUpdateTime = 0.0;
    _readInfo.Buttons.ButtonsValid = 0;

    _readInfo.Accelerometer.AccX = 0.0;
    _readInfo.Accelerometer.AccY = 0.0;
    _readInfo.Accelerometer.AccZ = 0.0;
    _readInfo.Accelerometer.AccUpdateTime = 0.0;
    _readInfo.Accelerometer.AccValid = 0;
    
    _readInfo.Gyroscope.GyroPitch = 0.0;
    _readInfo.Gyroscope.GyroRoll = 0.0;
    _readInfo.Gyroscope.GyroYaw = 0.0;
    _readInfo.Gyroscope.GyroUpdateTime = 0.0;
    _readInfo.Gyroscope.GyroValid = 0;

    _readInfo.Battery.Battery = 0.0;
    _readInfo.Battery.BatteryUpdateTime = 0.0;
    _readInfo.Battery.BatteryValid = 0;

    // Write Info
    _writeInfo.EnableLED1 = 1;
    _writeInfo.EnableLED2 = 1;
    _writeInfo.EnableLED3 = 1;
    _writeInfo.EnableLED4 = 1;
    _writeInfo.EnableVibration = 0;
    _writeInfo.Disconnect = 0;
    _writeInfo.Dirty = 1;

    // Internal state
    _lastUpdate = Time.time;
    _connected = true;
    _valid = false;
  }

  public bool Connected
  {
    get
    {
      return _connected;
    }
  }

  public bool Valid
  {
    get
    {
      return _valid;
    }
  }

  /// <summary>
  /// Returns whether the latest read succeeded. A disconnected remote is not read again; otherwise
  /// a read happens only when Time.time has advanced, so several calls in one frame reuse the same
  /// data.
  /// </summary>
  public bool UpdateStates()
  {
    if (_connected == false)
    {
      _valid = false;
    }
    else if (_lastUpdate < Time.time)
    {
      _lastUpdate = Time.time;
      switch (readFromRemote(_id, ref _readInfo))
      {
        // Any result not listed below, such as an invalid id, no communication or no free slot,
        // counts as a disconnect; the listed errors only invalidate this read.
        default:
          Debug.Log("Wii Remote " + _id + " Disconnected after trying to read data.");
          _valid = false;
          _connected = false;
          break;
        case WiiRemoteErrorType.WII_REMOTE_ERROR_UNKNOWN:
        case WiiRemoteErrorType.WII_REMOTE_ERROR_NO_BLUETOOTH_ADAPTER_AVAILABLE:
        case WiiRemoteErrorType.WII_REMOTE_LOCK_TIMEOUT:
        case WiiRemoteErrorType.WII_REMOTE_LOCK_STUCK:
          Debug.Log("Wii Remote " + _id + " Unsuccessful Read!");
          _valid = false;
          break;
        case WiiRemoteErrorType.WII_REMOTE_SUCCESS:
          _valid = true;
          CalibrateGyro();
		  
          break;
      }
    }

    // Writes wait for a valid read, and Dirty is cleared only on success, so a failed write is
    // retried on the next call.
    if (_writeInfo.Dirty != 0 && _connected == true && _valid == true)
    {
      switch (writeToRemote(_id, ref _writeInfo))
      {
          
        case WiiRemoteErrorType.WII_REMOTE_SUCCESS:
          Debug.Log("Wii Remote " + _id + " Written to.");
          _writeInfo.Dirty = 0;
          break;
          
        // Only _connected changes here, so this call can still return true; the next call then
        // reports invalid.
        case WiiRemoteErrorType.WII_REMOTE_INVLAID_REMOTE_ID:
          Debug.Log("Wii Remote " + _id + " Disconnected after trying to write out data: " + _writeInfo.ToString());
          _connected = false;
          break;
          
        case WiiRemoteErrorType.WII_REMOTE_ERROR_UNKNOWN:
        case WiiRemoteErrorType.WII_REMOTE_ERROR_NO_BLUETOOTH_ADAPTER_AVAILABLE:
        case WiiRemoteErrorType.WII_REMOTE_LOCK_TIMEOUT:
        case WiiRemoteErrorType.WII_REMOTE_LOCK_STUCK:
          Debug.Log("Wii Remote " + _id + " Unsuccessful Write!");
          break;
      }
    }

    return _valid;
  }


  public bool A
  {
    get
    {
      return (_valid && _readInfo.Buttons.ButtonsValid != 0 && _readInfo.Buttons.AButtonPressed != 0);
    }
  }

  public bool B
  {
    get
    {
      return (_valid && _readInfo.Buttons.ButtonsValid != 0 && _readInfo.Buttons.BButtonPressed != 0);
    }
  }

  public bool One
  {
    get
    {
      return (_valid && _readInfo.Buttons.ButtonsValid != 0 && _readInfo.Buttons.OneButtonPressed != 0);
    }
  }

  public bool Two
  {
    get
    {
      return (_valid && _readInfo.Buttons.ButtonsValid != 0 && _readInfo.Buttons.TwoButtonPressed != 0);
    }
  }

  public bool Minus
  {
    get
    {
      return (_valid && _readInfo.Buttons.ButtonsValid != 0 && _readInfo.Buttons.MinusButtonPressed != 0);
    }
  }

  public bool Home
  {
    get
    {
      return (_valid && _readInfo.Buttons.ButtonsValid != 0 && _readInfo.Buttons.HomeButtonPressed != 0);
    }
  }

  public bool Plus
  {
    get
    {
      return (_valid && _readInfo.Buttons.ButtonsValid != 0 && _readInfo.Buttons.PlusButtonPressed != 0);
    }
  }

  public bool Up
  {
    get
    {
      return (_valid && _readInfo.Buttons.ButtonsValid != 0 && _readInfo.Buttons.UpButtonPressed != 0);
    }
  }

  public bool Down
  {
    get
    {
      return (_valid && _readInfo.Buttons.ButtonsValid != 0 && _readInfo.Buttons.DownButtonPressed != 0);
    }
  }

  public bool Left
  {
    get
    {
      return (_valid && _readInfo.Buttons.ButtonsValid != 0 && _readInfo.Buttons.LeftButtonPressed != 0);
    }
  }

  public bool Right
  {
    get
    {
      return (_valid && _readInfo.Buttons.ButtonsValid != 0 && _readInfo.Buttons.RightButtonPressed != 0);
    }
  }

  public double ButtonUpdateTime
  {
    get
    {
      if (_valid && _readInfo.Buttons.ButtonsValid != 0)
      {
        return _readInfo.Buttons.ButtonUpdateTime;
      }

      return 0.0;
    }
  }
  
  
  public double AccX
  {
    get
    {
      if (_valid && _readInfo.Accelerometer.AccValid != 0)
      {
        return _readInfo.Accelerometer.AccX;
      }

      return 0.0;
    }
  }

  public double AccY
  {
    get
    {
      if (_valid && _readInfo.Accelerometer.AccValid != 0)
      {
        return _readInfo.Accelerometer.AccY;
      }

      return 0.0;
    }
  }

  public double AccZ
  {
    get
    {
      if (_valid && _readInfo.Accelerometer.AccValid != 0)
      {
        return _readInfo.Accelerometer.AccZ;
      }

      return 0.0;
    }
  }

  public double AccelerometerUpdateTime
  {
    get
    {
      if (_valid && _readInfo.Accelerometer.AccValid != 0)
      {
        return _readInfo.Accelerometer.AccUpdateTime;
      }

      return 0.0;
    }
  }

  public double PitchAV
  {
    get
    {
      if (_valid && _readInfo.Gyroscope.GyroValid != 0)
      {
        // Subtracts the bias from CalibrateGyro; until one is computed, the bias is 0 and the raw
        // rate comes back.
        return _readInfo.Gyroscope.GyroPitch - _errorGyroPitch;
      }

      return 0.0;
    }
  }

  public double RollAV
  {
    get
    {
      if (_valid && _readInfo.Gyroscope.GyroValid != 0)
      {
        return _readInfo.Gyroscope.GyroRoll - _errorGyroRoll;
      }

      return 0.0;
    }
  }

  public double YawAV
  {
    get
    {
      if (_valid && _readInfo.Gyroscope.GyroValid != 0)
      {
        return _readInfo.Gyroscope.GyroYaw - _errorGyroYaw;
      }

      return 0.0;
    }
  }

  public double GyroscopeUpdateTime
  {
    get
    {
      if (_valid && _readInfo.Gyroscope.GyroValid != 0)
      {
        return _readInfo.Gyroscope.GyroUpdateTime;
      }

      return 0.0;
    }
  }

  public double Battery
  {
    get
    {
      if (_valid && _readInfo.Battery.BatteryValid != 0)
      {
        // The raw value is scaled and offset: a raw 0.5 returns 0.5 * 2 - 0.03 = 0.97.
        return _readInfo.Battery.Battery*2.0f - 0.03f;
      }

      return 0.0;
    }
  }

  public double BatteryUpdateTime
  {
    get
    {
      if (_valid && _readInfo.Battery.BatteryValid != 0)
      {
        return _readInfo.Battery.BatteryUpdateTime;
      }

      return 0.0;
    }
  }



  public bool Vibrate
  {
    get
    {
      return false;
    }
    set
    {

    }
  }

  public bool LED1
  {
    get
    {
      return false;
    }
    set
    {

    }
  }

  public bool LED2
  {
    get
    {
      return false;
    }
    set
    {

    }
  }

  public bool LED3
  {
    get
    {
      return false;
    }
    set
    {

    }
  }

  public bool LED4
  {
    get
    {
      return false;
    }
    set
    {

    }
  }
  
  public long MAC {
    get {
      return _address;
    }
  }
  
  /// <summary>
  /// Learns a resting gyro bias. A reading counts only while a still period runs, every axis stays
  /// within 0.004 of the reading that began it, and every axis is below 0.1 in magnitude; any other
  /// reading restarts the period from itself. For example, with one axis holding near 0.01, once
  /// more than 5 seconds and more than 100 readings pass, that axis's bias becomes their mean,
  /// about 0.01, and it is refreshed on each further still reading.
  /// </summary>
  protected void CalibrateGyro () {
    if (_valid && _readInfo.Gyroscope.GyroValid != 0 && _timeHeldStill != -1.0f && Mathf.Abs((float)(_readInfo.Gyroscope.GyroPitch - _firstGyroPitch)) < 0.004f && Mathf.Abs((float)(_readInfo.Gyroscope.GyroRoll - _firstGyroRoll)) < 0.004f && Mathf.Abs((float)(_readInfo.Gyroscope.GyroYaw - _firstGyroYaw)) < 0.004f && Mathf.Abs((float)_readInfo.Gyroscope.GyroPitch) < 0.1f && Mathf.Abs((float)_readInfo.Gyroscope.GyroRoll) < 0.1f && Mathf.Abs((float)_readInfo.Gyroscope.GyroYaw) < 0.1f) {
      _totalGyroPitch += _readInfo.Gyroscope.GyroPitch;
      _totalGyroRoll += _readInfo.Gyroscope.GyroRoll;
      _totalGyroYaw += _readInfo.Gyroscope.GyroYaw;
      _numReadings++;

      if (Time.time - _timeHeldStill > 5.0f && _numReadings > 100) {
        _errorGyroPitch = _totalGyroPitch / _numReadings;
        _errorGyroRoll = _totalGyroRoll / _numReadings;
        _errorGyroYaw = _totalGyroYaw / _numReadings;
      }

      // Reaching this count ends the period, so the next reading takes the reset branch and the
      // totals start over.
      if (_numReadings == 0x0CCCCCCC) {
        _timeHeldStill = -1.0f;
      }
    }
    else {
      // The first reading after construction always lands here, since _timeHeldStill starts at -1.
      _numReadings = 0;
      _totalGyroPitch = 0.0f;
      _totalGyroRoll = 0.0f;
      _totalGyroYaw = 0.0f;
      _timeHeldStill = Time.time;
      _firstGyroPitch = _readInfo.Gyroscope.GyroPitch;
      _firstGyroRoll = _readInfo.Gyroscope.GyroRoll;
      _firstGyroYaw = _readInfo.Gyroscope.GyroYaw;
    }
  }
}
