/*
 * A slider that shows a popup with its current value while it is touched or hovered, and hides it
 * when the pointer moves or is released off the slider. The text is formatted as a percentage, a 0
 * to 255 color component or the raw value. The label background is moved to follow the knob.
 */
using UnityEngine;

public class SliderWithPopupLabel : UISlider {
	
	public HideablePackedSprite _labelBG;
	public HideableSpriteText _label;
	
	public bool isColor;
	public bool isPercentage = true;
	
	// Use this for initialization
	public override void Start () {
		base.Start();
		// The label is hidden at start and appears only after input arrives through this delegate.
		AddInputDelegate(InputEvent);
		hideLabel();
	}
	
	public void InputEvent(ref POINTER_INFO ptr)
	{
		switch (ptr.evt)
		{
		case POINTER_INFO.INPUT_EVENT.NO_CHANGE:
			break;
		case POINTER_INFO.INPUT_EVENT.MOVE_OFF:
		case POINTER_INFO.INPUT_EVENT.RELEASE_OFF:
			hideLabel();
			break;
		case POINTER_INFO.INPUT_EVENT.PRESS:
		case POINTER_INFO.INPUT_EVENT.RELEASE:
		case POINTER_INFO.INPUT_EVENT.TAP:
		case POINTER_INFO.INPUT_EVENT.MOVE:
		case POINTER_INFO.INPUT_EVENT.DRAG:
			showLabel();
			break;
		}
	}
	
	public string label
	{
		set{_label.Text = value;}
	}
	
	public virtual void setLabel(float _value)
	{
		// isPercentage takes precedence over isColor. A value of 0.2 shows as 20% as a percentage,
		// or as 51 as a color component.
		if (isPercentage)
		{
			_value = Mathf.Round(_value*100);
			label = _value.ToString()+"%";
		}
		else if (isColor)
		{
			_value = Mathf.Round(_value*255);
			label = _value.ToString();
		}
		else
		{
			label = _value.ToString();
		}
	}
		
	public void showLabel()
	{
		_labelBG.Hide2(false);
		_label.Hide2(false);
		setLabel(Value);
		
		// Maps the value onto the track width minus the knob, centred on zero. Example: width 10,
		// knob 2 and value 0.75 give 0.25 * 8 = 2.
		double _pos = (Value-.5)*(width-knobSize.x);
		_labelBG.transform.localPosition = new Vector3((float)_pos, _labelBG.transform.localPosition.y, _labelBG.transform.localPosition.z);
	}
	
	public void hideLabel()
	{
		_labelBG.Hide2(true);
		_label.Hide2(true);
	}
}
