/*
 * Shows a boolean configuration parameter as two stacked buttons, only one of which is visible at
 * a time. Assigning the parameter makes the visible button match its value. SetToTrue and
 * SetToFalse swap the buttons, write the value and then notify the scene manager.
 */
using UnityEngine;

public class BoolGUIComponent : ConfigurationParameterGUI
{
	protected SelraRex.BoolConfigurationParameter _parameter;
	protected bool _value;
    public DualButton onButton;
    public DualButton offButton;

	
	/// <summary>
	/// This setter hides the base parameter property. ResetToDefault and SetValue reassign
	/// _parameter through it so that the buttons refresh.
	/// </summary>
	public SelraRex.BoolConfigurationParameter parameter
	{
		set
		{
			_parameter = value;
			if (_parameter.isTrue())
			{
				// The button being shown first takes the hidden button's control state, so the
				// visual state carries across the swap.
				onButton.SetControlState( offButton.controlState);
				onButton.Hide2( false);
				offButton.Hide2(true);
			}
			else
			{
				offButton.SetControlState(onButton.controlState);
				offButton.Hide2(false);
				onButton.Hide2(true);
            }

            SetLabel(_parameter.name);
		}
	}
	
	private void SetToTrue()
	{
		onButton.SetControlState(offButton.controlState);
		onButton.Hide2(false);
		offButton.Hide2(true);
		// The value is stored before PushChangedParameter, so the notification carries the new
		// value.
		_parameter.value = true;
		
		PushChangedParameter();
	}
	
	private void SetToFalse()
	{
		offButton.SetControlState(onButton.controlState);
		offButton.Hide2(false);
		onButton.Hide2(true);
		_parameter.value = false;
		
		PushChangedParameter();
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
