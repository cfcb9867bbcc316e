/*
 * Finds scene files in a "Scene Library/" folder under the working directory and loads a checked
 * asset bundle from one of them. The constructor lists the names of files that carry the scene
 * extension. GetAssetBundle opens the chosen file, checks its format version, reads the bundle and
 * checks an RSA signature over its SHA-1 hash. It then applies the license manager's demo and beta
 * rules and returns the bundle without its two marker bytes, or null on any failure. Per-scene
 * configuration values live in Unity PlayerPrefs; setting one marks the library dirty, and Save
 * flushes PlayerPrefs only then.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;

public class Library
{
	public const string SCENE_EXTENSION = ".dallelia";
    
    /// <summary>
    /// Scene names with the extension removed; these are the names GetAssetBundle expects.
    /// </summary>
    public List<string> scenes;
    
    public Hashtable _sceneConfigurations = new Hashtable();

    /// <summary>
    /// Must be assigned through licenseManager before GetAssetBundle, which calls it on every
    /// failure path and for the demo and beta checks.
    /// </summary>
    private LicenseManager _licenseManager;
    
    /// <summary>
    /// Set by SetConfigurationParameter and cleared by Save.
    /// </summary>
    protected bool _dirty = false;
    
    // path that point to the scene library, including the trailing slash.
    private string libraryPath = "";
	
    public Library ()
    {
         scenes = new List<string>();
        
        // The path is relative, so it resolves against the process working directory; if the
        // folder is absent the scene list stays empty.
        if( Directory.Exists( "Scene Library/" ) )
        {
            libraryPath = "Scene Library/";
        }
        else
        {
            UnityEngine.Debug.LogWarning( "Scene Library Not Found!  Loading no scenes." );
        }        
        // Populate list of scene files in the library.
        if( libraryPath != "" )
        {
            DirectoryInfo dirInfo = new DirectoryInfo( libraryPath );
            FileInfo[]    fileInfo = dirInfo.GetFiles();
            // Replace strips every occurrence of the extension, not only the suffix;
            // "Intro.dallelia" becomes "Intro".
            foreach( FileInfo file in fileInfo )
            {
                // only add the dallelia files.
                if( file.Name.EndsWith( SCENE_EXTENSION ) )
                    // add the file without the extension name.
                    scenes.Add(file.Name.Replace( SCENE_EXTENSION, "" ) );
            }
        }
    }
    
    public LicenseManager licenseManager
    {
        set {
            _licenseManager = value;
        } 
    }    
    
    /// <summary>
    /// Reads a scene file laid out as a uint32 version, then, for version 3, 60 characters of name,
    /// a float runtime version, an int32 bundle length, the bundle bytes and a 128-byte signature.
    /// It returns the bundle minus its first two bytes, or null after reporting any failure.
    /// </summary>
    public byte[] GetAssetBundle( string scene )
    {
        FileStream fs = null;
        byte[] sceneBytes = null;
        
        try {
            fs = new FileStream( libraryPath + scene + SCENE_EXTENSION, FileMode.Open, FileAccess.Read);
            BinaryReader reader = new BinaryReader( fs );
            uint sceneVersion = reader.ReadUInt32();
            // Versions 0 to 2 are only logged, and the method returns null; every version above 3
            // also shows the too-new message.
            if( sceneVersion <= 2 ) // from version 3 on, we test sceneVersion != 3 below
            { // Never released version - before basic security
                UnityEngine.Debug.LogError( "Scene is old version which was never released!" );
            }
            else if( sceneVersion != 3 ) 
            {
                UnityEngine.Debug.LogError( "Scene is newer than engine, can not load the scene." );
                _licenseManager.DisplaySceneTooNewMessage();
            }
            else
            {
                // ReadChars counts characters in the reader's default UTF-8 decoding, not bytes,
                // and the trimmed name is used only for logging.
                char[] name = reader.ReadChars( 60 );
                string nameString = new string( name );
                nameString = nameString.Trim();
                UnityEngine.Debug.Log( "Loading scene " + nameString );
                // Read only to move the stream past this field to the length field.
                float runtimeVersion = reader.ReadSingle();
                int bundlelength = reader.ReadInt32();
                UnityEngine.Debug.Log( "Reported length of asset bundle " + bundlelength );
                // ReadBytes returns fewer bytes when the file ends early, which the length
                // comparison below catches. A negative length throws and lands in the general
                // catch.
                sceneBytes = reader.ReadBytes( bundlelength );
                if( sceneBytes.Length != bundlelength )
                {
                    UnityEngine.Debug.LogError( "Buffer did not read reported length (Buffer actual length is " + sceneBytes.Length + " although it was supposed to be " + bundlelength +")" );
                    _licenseManager.DisplaySceneLoadErrorMessage( "The scene you are trying to open has been truncated (it is too short), try downloading the file again." ); 
                    sceneBytes = null;
                    
                }
                else {                
                    //  check the scene file for authenticity - a hash of the asset bundle is taken
                    //  and checked against the stored signature below.
                    SHA1 sha = new SHA1Managed();
                    // The hash covers the whole bundle, including the two marker bytes stripped
                    // later, so the markers are covered by the signature too.
                    byte[] hash = sha.ComputeHash( sceneBytes );
                    
                    string dalleliaKeys
                        = "<RSAKeyValue>" +
                      "<Modulus>qumeTwfnK8WSzh7TSgxJELuGzN2YKl5aYgBA6vPgkDv+dd/yN1exIfzXHQ/beSlKSLiAWLBjRJAWi20kvQF0yqwDwhcRzmLZXEB2etUFkerp8eekuFDFuRhv4lznEjjLMxGcIgycL20d6YyW0wfjtAqjAh/A0SqhQ4Hq0i8LghM=</Modulus>" +
                      "<Exponent>EQ==</Exponent></RSAKeyValue>";                    

                   RSACryptoServiceProvider RSAalg = 
                   new RSACryptoServiceProvider( new CspParameters ( ) {ProviderType = 1, Flags=System.Security.Cryptography.CspProviderFlags.UseArchivableKey, KeyNumber=(int)System.Security.Cryptography.KeyNumber.Exchange} );
                
                    // The XML holds only a modulus and exponent, so this object can verify
                    // signatures but not create them.
                    RSAalg.FromXmlString( dalleliaKeys );   
               
                    // The signature sits right after the bundle bytes in the file.
                    byte[] signature = reader.ReadBytes( 128 );
                    
                    if( signature.Length != 128 )
                    {
                        UnityEngine.Debug.LogError( "Signature is mismatched length!  Signature is actually " + signature.Length + " bytes long" );
                        _licenseManager.DisplaySceneLoadErrorMessage( "The scene you are trying to open has been truncated (it is too short), try downloading the file again." ); 
                        sceneBytes = null;
                    }
                    else
                    {
                        // Verify the hash and signature.
                        if( !RSAalg.VerifyHash( hash, CryptoConfig.MapNameToOID( "SHA1" ), signature ) )
                        {
                            UnityEngine.Debug.LogError( "Signature is not verified!  Is someone trying to hack a scene?" );
                            _licenseManager.DisplaySceneLoadErrorMessage( "The scene you are trying to open is corrupt, please try downloading the file again." ); 
                            sceneBytes = null;
                        }
                        else
                        {
                            // The first two bytes of the checked bundle are flags. A demo marker
                            // of 0 is refused when the license is unregistered, and a nonzero beta
                            // marker is refused when beta scenes are not allowed. The demo check
                            // runs first, so only one message is shown.
                            byte[]  markers = new byte[ 2 ];
                            Buffer.BlockCopy( sceneBytes, 0, markers, 0, 2 );
                            byte    demoMarker = (byte)markers[ 0 ];
                            byte    betaMarker = (byte)markers[ 1 ];
                            if( ( !_licenseManager.isRegistered && demoMarker == 0 ) ) 
                            {
                                UnityEngine.Debug.LogWarning( "Trying to load a non-demo scene in a demo version of Dallelia." );
                                _licenseManager.DisplayDemoOnlyScenesMessage();
                                sceneBytes = null;
                            }
                            else if( ( !_licenseManager.canLoadBetaScenes && betaMarker != 0 ) )
                            {
                                UnityEngine.Debug.LogWarning( "Trying to load a beta-level scene in a non-beta version of Dallelia." );
                                _licenseManager.DisplayNoBetaScenesMessage();
                                sceneBytes = null;
                            }
                            
                            // Only a bundle that passed every check is trimmed; a 1000-byte bundle
                            // returns 998 bytes. A bundle shorter than two bytes makes the block
                            // copy throw, which the general catch turns into null.
                            if(sceneBytes != null)
                            {                                
                                //  get rid of the demo and beta markers
                                byte[] sceneData = new byte[ sceneBytes.Length - 2 ];
                                Buffer.BlockCopy( sceneBytes, 2, sceneData, 0, sceneData.Length );
                                sceneBytes = sceneData;   
                            }
                            
                        }          
                    }
                    
                }
            }
        }
        catch (FileNotFoundException ) {
            // Only the FileStream constructor can throw this, before sceneBytes is set, so the
            // method still returns null.
            UnityEngine.Debug.LogError( "File was deleted!" );   
            _licenseManager.DisplaySceneLoadErrorMessage( "Dallelia can not open the file corresponding to this scene, does it still exist and does Dallelia have permissions for it?" ); 
        }
        catch
        {
            UnityEngine.Debug.LogError( "Unknown Exception" );     
            _licenseManager.DisplaySceneLoadErrorMessage( "The scene file could not be opened." );  
            sceneBytes = null;
        }
        finally {
            // Closing the stream also releases the file for the BinaryReader built on it, whatever
            // path the method took.
            if( fs != null )
                fs.Close();
        }
        return sceneBytes;
        
    }   
    
    
    //  Sets a Scene's configuration parameter - this definitively sets the parameter and marks the library
    //  dirty so that Save() writes the changes.
    public void SetConfigurationParameter( string scene, string parameter, string value )
    {
        // Keys have the form ConfigurationParameter\scene\parameter; scene "Intro" with parameter
        // "tempo" is stored under ConfigurationParameter\Intro\tempo.
        UnityEngine.PlayerPrefs.SetString( "ConfigurationParameter\\" + scene + "\\" + parameter, value );
        _dirty = true;
    } 
    public string GetConfigurationParameter( string scene, string parameter )
    {
        // Returns null for a pair that was never set, so callers can tell an unset value from an
        // empty string.
        if( UnityEngine.PlayerPrefs.HasKey( "ConfigurationParameter\\" + scene + "\\" + parameter ) )
            return UnityEngine.PlayerPrefs.GetString( "ConfigurationParameter\\" + scene + "\\" + parameter );
        else
            return null;
    }
                                 
    //  Saves stuff to OS and ensures Library's stuff is correctly updated in OS
    public void Save()
    {
        // PlayerPrefs is written to disk only if a parameter was set since the last Save.
        if( _dirty )
        {
            UnityEngine.PlayerPrefs.Save();  
            _dirty = false;
        }
    }
    public void Load()
    {
    }
}
