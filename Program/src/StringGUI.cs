/*
 * Edits a string parameter through a text field and notifies the scene manager when the field's
 * text differs from the last value seen. ResetToDefault and SetValue write the field and _value
 * directly instead of re-running the parameter setter.
 */
using UnityEngine;

public class StringGUI : ConfigurationParameterGUI
{
	protected SelraRex.StringConfigurationParameter _parameter;
	public UITextField _field;
	protected string _value;
	public UIScrollList scroller;
	
	public SelraRex.StringConfigurationParameter parameter
	{
		set
		{
			if (_parameter == null)
			{
				// The delegate is attached only on the first assignment, so later reassignments do
				// not register it again.
				_field.AddValueChangedDelegate(FieldEvent);
			}
			_parameter = value;
			// The parameter value must be a string, or this cast throws.
			_value = (string)_parameter.value;
			_field.Text = _value;
			
			SetLabel(_parameter.name);
		}
	}
	
	public void FieldEvent(IUIObject obj)
	{
		// Every place that sets the field text in code also sets _value to the same text, so only
		// text that differs from it is pushed.
		if (_field.Text != _value)
		{
			_value = _field.Text;
			_parameter.value = _value;
			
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
			_value = (string)_parameter.defaultValue;
			_parameter.value = _value;
			_field.Text = _value;
			
			PushChangedParameter();
		}
	}
	
	public override void SetValue(object value)
	{
		if (_parameter != null)
		{
			_value = (string)value;
			_parameter.value = _value;
			_field.Text = _value;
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
