/*
 * A sprite with two independent hide flags that stays hidden while either is set. Hidden sets only
 * the second flag.
 */
using UnityEngine;

public class HideablePackedSprite : PackedSprite
{
	protected bool _hide = false;
	protected bool _hide2 = false;
	
	public bool Hidden
	{
		set{ Hide2(value);}
	}
	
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
