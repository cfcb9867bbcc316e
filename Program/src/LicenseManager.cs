/*
 * Decides whether the application runs in demo or activated mode by keeping a license file that is
 * signed by an activation server and tied to this machine's hardware. Start builds the file path,
 * then either verifies an existing license silently or shows a one-time welcome dialog. Every
 * dialog goes through the single popupMessage slot, so only one can be open at a time, and its
 * buttons route back into close or activate handlers. Activation runs as follows: the consent
 * dialog starts the BeginRegisteringDallelia coroutine, which posts a hardware fingerprint, polls
 * the server and writes the signed license. VerifyRegistration then checks the signature and the
 * hardware and sets the flags that isRegistered and canLoadBetaScenes expose.
 */
using UnityEngine;
using System.Collections;
using System.IO;
using System.Xml;
using System.Security.Cryptography;
using System.Text;
using System.Runtime.InteropServices;


public class LicenseManager : MonoBehaviour {
  /// <summary>
  /// Set by Start to the full path of license.dat, or left null if the License folder could not be
  /// created; VerifyRegistration and the registration coroutine both read and write this path, so
  /// Start must have run first.
  /// </summary>
  protected string licenseFilePath;
  /// <summary>
  /// The dialog currently on screen; every Display method does nothing while this is non-null, so a
  /// second message is dropped rather than stacked until CloseMessageBox clears the slot.
  /// </summary>
  private PopupDialogBox popupMessage;
  /// <summary>
  /// Guards BeginRegisteringDallelia so a second start while polling only reopens the browser
  /// instead of sending a parallel request.
  /// </summary>
  private bool currentlyRegistering;
  /// <summary>
  /// Holds the browser sign-in link once the server has issued a token, and is cleared when the
  /// polling loop ends.
  /// </summary>
  private string currentBrowserActivationURL;
  /// <summary>
  /// Set to true only by a successful VerifyRegistration, and cleared again by a Revoke response.
  /// </summary>
  private bool _isRegistered;
  private bool _betaCapable;


  /// <summary>
  /// Instantiated once per dialog, so it must carry a PopupDialogBox component.
  /// </summary>
  public GameObject popDialogPrefab;




  /// <summary>
  /// Native plugin entry points that each fill a buffer supplied by the caller.
  /// </summary>
  [DllImport ("DalleliaLicenseManager")]
  private static extern void readSMARTSerialNumber (System.Text.StringBuilder serial_number, int buffer_length);

  [DllImport ("DalleliaLicenseManager")]
  private static extern void readPrimaryMACAddress (byte[] mac_address, int buffer_length);

  [DllImport ("DalleliaLicenseManager")]
  private static extern void readPhysicalMemory (ref ulong physical_memory);


  private static string getSMARTID ()
  {
    // Capacity and passed length are both 255 characters; the result is whatever the plugin wrote,
    // and is empty if it wrote nothing.
    System.Text.StringBuilder serial = new System.Text.StringBuilder (255);
    readSMARTSerialNumber (serial, 255);
    return serial.ToString ();
  }

  private static string getPrimaryMACAddress ()
  {
    byte[] mac = new byte[6];
    readPrimaryMACAddress (mac, 6);
    // Six bytes become hyphen-separated hex pairs, for example 00-1A-2B-3C-4D-5E, and this text is
    // stored in and compared against the license.
    return System.BitConverter.ToString (mac);
  }

  private static ulong getPhysicalMemorySize ()
  {
    // Starts at zero, so the result is 0 if the plugin leaves it untouched.
    ulong memorysize = 0;
    readPhysicalMemory (ref memorysize);
    return memorysize;
  }

  public void Start ()
  {
    licenseFilePath = Application.dataPath + "/License/";

    if (!Directory.Exists(licenseFilePath)) {
      Directory.CreateDirectory (licenseFilePath);
    }

    // Checked again after the create call; on failure the path is nulled and no verification or
    // welcome takes place.
    if (!Directory.Exists(licenseFilePath)) {
      Debug.LogError ("Could not create path for License File storage.");
      licenseFilePath = null;
      return;
    }

    licenseFilePath = licenseFilePath + "license.dat";


    // The welcome dialog appears only when there is no license and the preference is not already
    // Disabled; the preference is saved before the dialog is shown, so it appears once per set of
    // player preferences.
    if (File.Exists (licenseFilePath)) {
      // Passing false keeps a valid license or a bad signature silent at startup, while parse
      // errors and hardware changes still show their dialogs.
      VerifyRegistration (false);
    } else if (!PlayerPrefs.HasKey ("Welcome Message") || PlayerPrefs.GetString ("Welcome Message") != "Disabled") {
      PlayerPrefs.SetString ("Welcome Message", "Disabled");
      PlayerPrefs.Save ();
      DisplayWelcomeMessage ();
    }
  }


  private void DisplayWelcomeMessage ()
  {

    if (popupMessage == null) {
      GameObject popupMessageObject = (GameObject) Instantiate (popDialogPrefab);
      popupMessage = popupMessageObject.GetComponent<PopupDialogBox> ();
      // Keeps the dialog alive across level loads, such as the switch to the empty level during
      // scene loading.
      DontDestroyOnLoad (popupMessage);
      popupMessage.message = "Welcome to Dallelia\n\nYou are currently running in Demo mode.  While in this mode you may only load Demo scenes.\nIf you have purchased Dallelia and would like to activate it, please click on the activate button below.  You may also activate it at any time by clicking on the activate button to the right.";
      popupMessage.setLeftButton ("Close", CloseMessageBox);
      popupMessage.setRightButton ("Activate", CloseMessageBoxAndActivate);
    }
  }

  /// <summary>
  /// Clears the slot only when the closed box is the tracked one, but always destroys the box's
  /// GameObject.
  /// </summary>
  protected void CloseMessageBox (PopupDialogBox box)
  {
    if (popupMessage == box) {
      popupMessage = null;
    }
    Destroy (box.gameObject);
  }

  protected void CloseMessageBoxAndActivate (PopupDialogBox box)
  {
    // Closing first frees the slot; if BeginRegistrationProcess ran first, the consent dialog
    // would be skipped because popupMessage would still be set.
    CloseMessageBox (box);
    BeginRegistrationProcess ();
  }

  public void DisplayDemoOnlyScenesMessage ()
  {
    
    if (popupMessage == null) {
      GameObject popupMessageObject = (GameObject) Instantiate (popDialogPrefab);
      popupMessage = popupMessageObject.GetComponent<PopupDialogBox> ();
      DontDestroyOnLoad (popupMessage);
      popupMessage.message = "You can not load this scene while running in Demo mode.  If you have would like to activate Dallelia to unlock all scenes, please click on the activate button below.  You may also activate it at any time by clicking on the activate button to the right.";
      popupMessage.setLeftButton ("Close", CloseMessageBox);
      popupMessage.setRightButton ("Activate", CloseMessageBoxAndActivate);
    }
  }

  public void DisplayNoBetaScenesMessage ()
  {
    
    if (popupMessage == null) {
      GameObject popupMessageObject = (GameObject) Instantiate (popDialogPrefab);
      popupMessage = popupMessageObject.GetComponent<PopupDialogBox> ();
      DontDestroyOnLoad (popupMessage);
      popupMessage.message = "This scene is a \'beta\' scene and can not be loaded in a normal version of Dallelia.  If you have would like to activate Dallelia for beta scenes, please click on the activate button below.";
      popupMessage.setLeftButton ("Close", CloseMessageBox);
      popupMessage.setRightButton ("Activate", CloseMessageBoxAndActivate);
    }
  }

  public void DisplaySceneTooNewMessage ()
  {
    
    if (popupMessage == null) {
      GameObject popupMessageObject = (GameObject) Instantiate (popDialogPrefab);
      popupMessage = popupMessageObject.GetComponent<PopupDialogBox> ();
      DontDestroyOnLoad (popupMessage);
      popupMessage.message = "This scene is newer than this version of Dallelia can load or play.  Please check the website for updates to your engine.";
      popupMessage.setLeftButton ("Close", CloseMessageBox);
      popupMessage.setRightButton ("Website", NavigateToSceneTooNewWWW);
    }
  }

  public void DisplaySceneLoadErrorMessage (string message)
  {
    
    if (popupMessage == null) {
      GameObject popupMessageObject = (GameObject) Instantiate (popDialogPrefab);
      popupMessage = popupMessageObject.GetComponent<PopupDialogBox> ();
      DontDestroyOnLoad (popupMessage);
      popupMessage.message = message;
      popupMessage.setLeftButton (null, null);
      popupMessage.setRightButton ("Close", CloseMessageBox);
    }
  }

  /// <summary>
  /// Frees the dialog slot and then opens the fixed update page in the browser.
  /// </summary>
  protected void NavigateToSceneTooNewWWW (PopupDialogBox box)
  {
    CloseMessageBox (box);
    Application.OpenURL ("https://activation.example/e/0");
  }





  protected void DisplayRegisterDalleliaMessage ()
  {
    
    if (popupMessage == null) {
      GameObject popupMessageObject = (GameObject) Instantiate (popDialogPrefab);
      popupMessage = popupMessageObject.GetComponent<PopupDialogBox> ();
      DontDestroyOnLoad (popupMessage);
      popupMessage.message = "In order to activate Dallelia, information about your computer (your hard drive, physical memory and network configuration) are used to make a fingerprint for your registration.  This infomration is transmitted securely and only used for identification purposes.\n\nBy clicking continue below a web browser will be opened with a link you can use to sign-in to Dallelia.";
      popupMessage.setLeftButton ("Cancel", CloseMessageBox);
      popupMessage.setRightButton ("Continue", BeginRegisterDalleliaContinue);
    }
  }

  protected void BeginRegisterDalleliaContinue (PopupDialogBox box)
  {
    // The dialog is closed before the coroutine starts, so that messages raised during activation
    // can claim the slot.
    CloseMessageBox (box);
    StartCoroutine (BeginRegisteringDallelia ());
  }

  protected void DisplayCouldNotConnectToDallelia (string error=null)
  {
    if (popupMessage == null) {
      GameObject popupMessageObject = (GameObject) Instantiate (popDialogPrefab);
      popupMessage = popupMessageObject.GetComponent<PopupDialogBox> ();
      DontDestroyOnLoad (popupMessage);
      // With the default null error the concatenation adds nothing, leaving only the generic
      // sentence.
      popupMessage.message = "Dallelia could not connect to the Dallelia activation server.  " + error;
      popupMessage.setLeftButton (null, null);
      popupMessage.setRightButton ("Close", CloseMessageBox);
    }
  }

  protected void DisplayActivationConfirmation ()
  {
    if (popupMessage == null) {
      GameObject popupMessageObject = (GameObject) Instantiate (popDialogPrefab);
      popupMessage = popupMessageObject.GetComponent<PopupDialogBox> ();
      DontDestroyOnLoad (popupMessage);
      // Reads the beta flag, so this must run after VerifyRegistration has set _betaCapable, as it
      // does in the success path.
      if (! canLoadBetaScenes) {
        popupMessage.message = "This installation of Dallelia has successfully been activated.";      
      } else {
        popupMessage.message = "This installation of Dallelia has successfully been activated.  You may also load and run beta scenes.";      
      }
      popupMessage.setLeftButton (null, null);
      popupMessage.setRightButton ("Close", CloseMessageBox);
    }
  }

  protected void DisplayActivationFailure ()
  {
    if (popupMessage == null) {
      GameObject popupMessageObject = (GameObject) Instantiate (popDialogPrefab);
      popupMessage = popupMessageObject.GetComponent<PopupDialogBox> ();
      DontDestroyOnLoad (popupMessage);
      popupMessage.message = "The license certificate used by your installation is invalid or does not match your system hardware.";      
      popupMessage.setLeftButton (null, null);
      popupMessage.setRightButton ("Close", CloseMessageBox);
    }
  }


  protected void DisplayFingerprintChanged ()
  {
    if (popupMessage == null) {
      GameObject popupMessageObject = (GameObject) Instantiate (popDialogPrefab);
      popupMessage = popupMessageObject.GetComponent<PopupDialogBox> ();
      DontDestroyOnLoad (popupMessage);
      popupMessage.message = "Your hardware fingerprint has changed singificantly and you must re-activate your version of dallelia.";      
      popupMessage.setLeftButton ("Close", CloseMessageBox);
      popupMessage.setRightButton ("Activate", CloseMessageBoxAndActivate);    
    }
  }



  /// <summary>
  /// Posts the fingerprint and loops: a Continue reply opens the browser once, then reposts every
  /// five seconds; Confirmation writes the license and verifies it; Revoke deletes the license;
  /// Error or anything else shows a dialog and stops polling.
  /// </summary>
  protected IEnumerator BeginRegisteringDallelia ()
  {
    if (!currentlyRegistering) {
      currentlyRegistering = true;
      bool browserLaunched = false;

      // The hardware values are read once and reused for both the request and the license file, so
      // the stored fingerprint matches what the server saw.
      string SmartID = getSMARTID ();
      string MacAddress = getPrimaryMACAddress ();
      string PhysicalMemorySize = getPhysicalMemorySize ().ToString ();
      // The same settings are reused later when writing the license, so neither output carries an
      // XML declaration.
      XmlWriterSettings settings = new XmlWriterSettings ();
      settings.Encoding = Encoding.UTF8;
      settings.OmitXmlDeclaration = true;
      StringWriter requestString = new StringWriter ();
      XmlWriter xmlRequest = XmlWriter.Create (requestString, settings);
      xmlRequest.WriteStartDocument ();
      xmlRequest.WriteStartElement ("Request");
      xmlRequest.WriteElementString ("command", "Activate");
      xmlRequest.WriteStartElement ("Fingerprint");
      xmlRequest.WriteElementString ("SmartID", SmartID);
      xmlRequest.WriteElementString ("MAC", MacAddress);
      xmlRequest.WriteElementString ("Memory", PhysicalMemorySize);
      xmlRequest.WriteEndElement ();
      xmlRequest.WriteEndElement ();
      xmlRequest.WriteEndDocument ();
      
      WWWForm form = new WWWForm ();
      form.AddField ("request", requestString.ToString ());
      bool tryAgain = true;
      // Only a Continue reply sets tryAgain, so any network error, parse failure or other reply
      // ends polling after one pass.
      while (tryAgain == true) {
        tryAgain = false;
        WWW www = new WWW (@"https://activation.example/api/request_engine_activation.php", form);
        yield return www;
        if (www.error != null) {
          Debug.LogError ("WWW Error during Activation: " + www.error);
          DisplayCouldNotConnectToDallelia ();
        } else {
          XmlDocument responseDocument = null;
          try {
            responseDocument = new XmlDocument ();
            // With no resolver, parsing does not fetch any external DTDs or entities referenced by
            // the reply.
            responseDocument.XmlResolver = null;
            responseDocument.LoadXml (www.text);
          } catch (System.Exception error) {
            Debug.LogError ("Exception while processing result text from Activation: " + error.Message);
            Debug.LogError ("Result text is " + www.text);
            DisplayCouldNotConnectToDallelia ("Could not interpret response from Activation Server.");
            responseDocument = null;
          }
          if (responseDocument != null) {
            // The reply's first node must be the root element itself; a leading declaration or
            // comment would fall through to the invalid-response branch.
            XmlNode response = responseDocument.FirstChild;
            if (response.Name == "Continue") {
              tryAgain = true;
              if (!browserLaunched) {
                string token = response.InnerText;



                // Set Browser URL
                currentBrowserActivationURL = "https://activation.example/e/1?token=" + token;

                // The token is added to the form only on the first Continue, so every later poll
                // carries it exactly once.
                form.AddField ("token", token);
                browserLaunched = true;
                Application.OpenURL (currentBrowserActivationURL);
              }
              // Five seconds between polls while the user signs in through the browser.
              yield return new WaitForSeconds (5.0f);
            } else if (response.Name == "Confirmation") {
              if (response.HasChildNodes) {
                int beta_capable = 0;
                string signature = null;
                string serial = null;
                foreach (XmlNode node in response.ChildNodes) {
                  // Beta counts only when its text is exactly Enabled; if it is absent, the
                  // license is written as Disabled.
                  if (node.Name == "Beta" && node.InnerText == "Enabled") {
                    beta_capable = 1;
                  }
                  if (node.Name == "Signature") {
                    signature = node.InnerText;
                  }
                  if (node.Name == "Serial") {
                    serial = node.InnerText;
                  }
                }
                // Signature and Serial are required and Beta is optional; a reply missing either
                // required field ends polling with an error dialog.
                if (signature == null || serial == null) {
                  DisplayCouldNotConnectToDallelia ("Invalid Response from Activation Server.");
                } else {
                  // Lays out the License root with a Fingerprint child and a Signature sibling,
                  // the structure VerifyRegistration walks.
                  StringWriter fingerprintString = new StringWriter ();
                  XmlWriter fingerprintWriter = XmlWriter.Create (fingerprintString, settings);
                  fingerprintWriter.WriteStartDocument ();
                  fingerprintWriter.WriteStartElement ("License");
                  fingerprintWriter.WriteStartElement ("Fingerprint");
                  fingerprintWriter.WriteElementString ("SmartID", SmartID);
                  fingerprintWriter.WriteElementString ("MAC", MacAddress);
                  fingerprintWriter.WriteElementString ("MEM", PhysicalMemorySize);
                  fingerprintWriter.WriteElementString ("Activated", "Enabled");
                  if (beta_capable > 0) {
                    fingerprintWriter.WriteElementString ("Beta", "Enabled");
                  } else {
                    fingerprintWriter.WriteElementString ("Beta", "Disabled");
                  }
                  fingerprintWriter.WriteElementString ("Serial", serial);
                  fingerprintWriter.WriteEndElement ();
                  fingerprintWriter.WriteElementString ("Signature", signature);
                  fingerprintWriter.WriteEndElement ();
                  fingerprintWriter.WriteEndDocument ();
                  // File.Create overwrites any previous license at this path.
                  FileStream fileStream = File.Create (licenseFilePath);

                  StreamWriter writer = new StreamWriter (fileStream);
                  writer.Write (fingerprintString.ToString ());
                  writer.Flush ();
                  writer.Close ();
                  // Passing true makes verification report success or failure to the user right
                  // after activation.
                  VerifyRegistration (true);
                }
              } else {
                DisplayCouldNotConnectToDallelia ("Invalid Response from Activation Server.");
              }
            } else if (response.Name == "Revoke") {
              // A revoked installation loses its license file and both flags at once, and polling
              // stops with no dialog.
              File.Delete (licenseFilePath);
              _isRegistered = false;
              _betaCapable = false;
            } else if (response.Name == "Error") {
              DisplayCouldNotConnectToDallelia (response.InnerText);
            } else {
              Debug.Log (response);
              DisplayCouldNotConnectToDallelia ("Invalid Response from Activation Server.");
            }
          }
        }
      }
      // Reset after the loop ends for any reason, so a later call can start a fresh activation.
      currentlyRegistering = false;
      currentBrowserActivationURL = null;

    } else {
      // If we are 'after the fact' then allow us to keep browser open
      if (currentBrowserActivationURL != null) {
        Application.OpenURL (currentBrowserActivationURL);
      }
    }
  }



  /// <summary>
  /// Reads and parses the license, collects the fingerprint fields and signature, and rebuilds the
  /// signed text. It hashes that text with SHA-1 and verifies the hash against the embedded RSA
  /// public key. It then accepts the license only if at most one hardware component has changed.
  /// </summary>
  protected void VerifyRegistration (bool displayMessage=false)
  {
    string registered_smart_id = null;
    string registered_mac_address = null;
    string registered_memory_size = null;
    string registered_serial = null;
    string beta_status = "Disabled";
    string signature = null;
    // Callers invoke this only when the file exists: Start checks first, and the coroutine has
    // just written it.
    FileStream file = File.OpenRead (licenseFilePath);  
    StreamReader reader = new StreamReader (file);
    string licenseFileContents = reader.ReadToEnd ();
    reader.Close ();
    XmlDocument doc = null;
    try {
      doc = new XmlDocument ();
      doc.XmlResolver = null;
      doc.LoadXml (licenseFileContents);
    } catch (System.Exception) {
      Debug.LogError ("Could not parse license file");
      Debug.Log (licenseFileContents);
      DisplayActivationFailure ();
      return;
    }
    // The root must be the first node and named License, which matches what the coroutine writes
    // because the declaration is omitted.
    XmlNode license = doc.FirstChild;
    if (license.Name != "License") {    
      DisplayActivationFailure ();
      return;
    }
    foreach (XmlNode mainNode in license.ChildNodes) {
      if (mainNode.Name == "Fingerprint") {   
        foreach (XmlNode node in mainNode.ChildNodes) {
          if (node.Name == "SmartID") {
            registered_smart_id = node.InnerText;
          } else if (node.Name == "MAC") {
            registered_mac_address = node.InnerText;
          } else if (node.Name == "MEM") {
            registered_memory_size = node.InnerText;
          } else if (node.Name == "Activated") {
            // An Activated entry with any text other than Enabled rejects the license immediately.
            if (node.InnerText != "Enabled") {
              DisplayActivationFailure ();
              return;
            }
          } else if (node.Name == "Beta") {
            // Stays Disabled if there is no Beta entry; any other text is passed into the signed
            // string unchanged.
            beta_status = node.InnerText;
          } else if (node.Name == "Serial") {
            registered_serial = node.InnerText;
          } else {
            // Unknown entries are logged but do not reject the license.
            Debug.LogError ("Unhangled fingerprint finger " + node.Name);
          }
        }
      } else if (mainNode.Name == "Signature") {
        signature = mainNode.InnerText;
      }
    }
    // Every field except Beta must be present, and the serial must be exactly eight characters
    // long.
    if (registered_smart_id == null || registered_mac_address == null || registered_memory_size == null || signature == null || registered_serial == null || registered_serial.Length != 8) {
      Debug.LogError ("Missing Component in Fingerprint");
      DisplayActivationFailure ();
      return;
    }

    // The signed message is rebuilt by concatenation in a fixed order and uses the tag Memory
    // where the file uses MEM; Activated is not included. Any change to tags, order or spacing
    // here stops existing licenses from verifying.
    string fingerprint_xml = "<Fingerprint><SmartID>" + registered_smart_id + "</SmartID><MAC>" + registered_mac_address + "</MAC><Memory>" + registered_memory_size + "</Memory><Beta>" + beta_status + "</Beta><Serial>" + registered_serial + "</Serial></Fingerprint>";


    byte[] fingerprint = System.Text.Encoding.UTF8.GetBytes (fingerprint_xml);

    SHA1Managed sha1 = new SHA1Managed ();
    byte[] fingerprintHash = sha1.ComputeHash (fingerprint);

    // Contains only modulus and exponent, so it can verify signatures but cannot create them.
    string key = "<RSAKeyValue><Modulus>gaxjKKj4VD9GoJ/xjDLR0GiHAof9mVm5WwqdUd1ojUKcuNDD7EsDcXtGzdFe3CLfI9pUxFCJmjeWg/LKcL0aP5EyEnjTpvVgtoRU7C7qxrIkTfLyuGgDDnGij5m3cp8hCOgSRI4kZc4nFOpZ79FFpLURvd1KnEdG56gvpqK5IgYeGKJKM+19q4/Q11n90Kk37PuLVU/Vuzck5o7HYAvDga4LGAE8fSFnL0tIYGiRo3fn5jEOjuuj9n6h0WhEm+5F6K0XRsrRJL8JNWQqwgpme5Ev3pxMXsFvJsdxId8gtvEvk6L5+oZXCG2qxY4e0mD1Gdwdmu2a3AZoH3a7ZGJDEw==</Modulus><Exponent>EQ==</Exponent></RSAKeyValue>";

    CspParameters csp = new CspParameters { ProviderType = 1, Flags = CspProviderFlags.UseArchivableKey, KeyNumber = (int)KeyNumber.Exchange };

    // Create a new instance of RSACryptoServiceProvider using the 
    // CspParameters object.
    RSACryptoServiceProvider rsa = new RSACryptoServiceProvider (csp);


    // Import the public key
    rsa.FromXmlString (key);

    // The signature is stored as base64 text in the license file.
    byte[] decodedSignature = System.Convert.FromBase64String (signature);
    if (rsa.VerifyHash (fingerprintHash, CryptoConfig.MapNameToOID ("SHA1"), decodedSignature)) {
      // One changed component is tolerated: a new network adapter alone gives a count of 1 and
      // stays registered, while a new drive plus different memory gives 2 and requires
      // re-activation.
      int numberOfChangedComponents = 0;
      if (registered_smart_id != getSMARTID ()) {
        numberOfChangedComponents++;
      }
      if (registered_mac_address != getPrimaryMACAddress ()) {
        numberOfChangedComponents++;
      }
      if (registered_memory_size != getPhysicalMemorySize ().ToString ()) {
        numberOfChangedComponents++;
      }
      if (numberOfChangedComponents > 1) {
        Debug.Log ("Fingerprint Changed");
        DisplayFingerprintChanged ();
      } else {
        // Both flags are set only here, after the signature and hardware checks pass.
        _isRegistered = true;
        if (beta_status == "Enabled") {
          _betaCapable = true;
        } else {
          _betaCapable = false;
        }
        if (displayMessage) {
          DisplayActivationConfirmation ();
        }
        Debug.Log ("Activation Verified");
      }
    } else {
      // An invalid signature leaves both flags unchanged and is reported only when displayMessage
      // is true.
      if (displayMessage) {
        DisplayActivationFailure ();
      }
      Debug.Log ("Signature Not Valid");
    }
  }

  public bool isRegistered {
    get {
      return _isRegistered;
    }
  }

  public bool canLoadBetaScenes {
    get {
      return _betaCapable;
    }
  }


  /// <summary>
  /// Public entry point for activation; it only shows the consent dialog, and the network work
  /// starts from that dialog's Continue button.
  /// </summary>
  public void BeginRegistrationProcess ()
  {
    DisplayRegisterDalleliaMessage ();
  }


}
