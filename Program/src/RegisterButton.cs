/*
 * A registration button that hides once the license manager reports registration, checked at start
 * and on every frame. Pressing it starts the registration process.
 */
using UnityEngine;

public class RegisterButton : DualButton
{
	public bool registered = false;
	public LicenseManager licenseManager;
	
	public override void Start()
	{
		base.Start();
		
		registered = licenseManager.isRegistered;
		Hide2(registered);
	}
	
	// Update is called once per frame
	protected void Update () {
		// This only ever hides the button, so a later loss of registration does not show it again.
		if (registered != true && licenseManager.isRegistered == true)
		{
			registered = true;
			Hide2(true);
		}
	}
	
	public void Register()
	{
		licenseManager.BeginRegistrationProcess();
	}
}
