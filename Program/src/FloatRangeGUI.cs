/*
 * Edits a float parameter bounded by a minimum and a maximum through a slider whose position is
 * treated as a fraction from 0 to 1. Assigning the parameter maps its value to that fraction and
 * clamps it. SliderEvent maps the fraction back, writes the parameter and notifies the scene
 * manager. _value holds the last fraction seen, so events at an unchanged position send nothing.
 */
using UnityEngine;

public class FloatRangeGUI : ConfigurationParameterGUI {
	
	protected SelraRex.FloatRangeConfigurationParameter _parameter;
	public UISlider _slider;
	protected float _value;
	
	public UIScrollList scroller;
	
	public SelraRex.FloatRangeConfigurationParameter parameter
	{
		set
		{
			// The input delegate is attached only on the first assignment, because ResetToDefault
			// and SetValue reassign through this setter.
			if (_parameter == null)
			{
				_slider.AddInputDelegate(SliderEvent);
			}
			_parameter = value;
			if (_parameter.maximum > _parameter.minimum)
			{
				// Example: minimum 10, maximum 20 and value 15 give (15 - 10) / 10 = 0.5.
				_value = ((float)_parameter.value-_parameter.minimum)/(Mathf.Abs(_parameter.maximum-_parameter.minimum));
			}
			else
			{
				// When maximum is not above minimum, the fraction is measured from the maximum.
				// Example: maximum 0, minimum 10 and value 5 give 0.5.
				_value = ((float)_parameter.value-_parameter.maximum) /(Mathf.Abs(_parameter.maximum-_parameter.minimum));
                Debug.Log("Max: " + _parameter.maximum + ", Min: " + _parameter.minimum);
			}
			
			// Values outside the bounds settle at the slider ends. For example, 25 with bounds 10
			// to 20 becomes 1.
			if (_value < 0) _value = 0;
			if (_value > 1) _value = 1;
				
			_slider.Value = _value;
			
			SetLabel(_parameter.name);
		}
	}
	
	public void SliderEvent(ref POINTER_INFO ptr)
	{
		switch (ptr.evt)
		{
			case POINTER_INFO.INPUT_EVENT.PRESS:
				scroller.touchScroll = false;
				break;
				
			case POINTER_INFO.INPUT_EVENT.RELEASE:
			case POINTER_INFO.INPUT_EVENT.TAP:
			case POINTER_INFO.INPUT_EVENT.RELEASE_OFF:
				scroller.touchScroll = true;
				break;
		}
		
		// This runs after every input event, including ones the switch ignores, but only a changed
		// position writes and notifies.
		if (_slider.Value != _value)
		{
			_value = _slider.Value;
			if (_parameter.maximum > _parameter.minimum)
			{
				// This reverses the setter's mapping. Example: slider 0.25 with bounds 10 to 20
				// gives 12.5.
				_parameter.value = _parameter.minimum + (_parameter.maximum - _parameter.minimum) * _slider.Value;
			}
			else
			{
				_parameter.value = _parameter.maximum + (_parameter.minimum - _parameter.maximum) * _slider.Value;
                Debug.Log("New Value of " + _parameter.value);
			}
			
			PushChangedParameter();
		}
	}
	
	public override void PushChangedParameter()
	{
		_manager.fireNotification("ConfigurationParameterChangedEvent", new SelraRex.ConfigurationParameterChangeEvent(_parameter));
	}
	
	public override void ResetToDefault()
	{
		if (_parameter != null)
		{
			_parameter.value = _parameter.defaultValue;
			parameter = _parameter;
			
			PushChangedParameter();
		}
	}
	
	public override void SetValue(object value)
	{
		if (_parameter != null)
		{
			_parameter.value = value;
			parameter = _parameter;
		}
	}
	
	public override bool isParameter(SelraRex.ConfigurationParameter parameter)
	{
		if (_parameter == parameter)
		{
			return true;
		}
		return false;
	}
}
