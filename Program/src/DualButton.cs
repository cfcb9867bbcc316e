/*
 * A button with two independent hide flags that stays hidden while either Hide or Hide2 has hidden
 * it.
 */
using UnityEngine;

public class DualButton : UIButton
{
	protected bool _hide = false;
	protected bool _hide2 = false;
	
	public override void Hide(bool tf)
	{
		_hide = tf;
		base.Hide(_hide || _hide2);
	}
	
	public void Hide2(bool tf)
	{
		_hide2 = tf;
		base.Hide(_hide || _hide2);
	}
}
