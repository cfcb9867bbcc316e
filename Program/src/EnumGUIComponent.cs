/*
 * Shows an enumeration parameter as a set of radio buttons, one per choice. Assigning the
 * parameter labels the buttons in choice order and selects the one matching the current choice. A
 * pressed EnumRadioButton calls SelectEnum, which stores that choice, updates the selection of
 * every button and notifies the scene manager.
 */
using UnityEngine;

public class EnumGUIComponent : ConfigurationParameterGUI
{
    protected SelraRex.EnumConfigurationParameter _parameter;
    public EnumRadioButton[] enumRadioButtons;
    public SpriteText Label;

    public SelraRex.EnumConfigurationParameter parameter
    {
        set
        {
            _parameter = value;
            int i = 0;
            // Choices with no button, because they fall beyond the array or land on a null slot,
            // are skipped. i still advances, so each choice keeps its position. Example: with four
            // choices and three buttons, the fourth choice is not shown.
            foreach (string choice in _parameter.choices)
            {
                if (i < enumRadioButtons.Length && enumRadioButtons[ i] != null)
                {
                    enumRadioButtons[ i].Choice = choice;
                    if (choice == _parameter.choice)
                    {
                        enumRadioButtons[ i].Selected = true;
                    }
                    else
                    {
                        enumRadioButtons[ i].Selected = false;
                    }
                }
                i++;
            }

            SetLabel(_parameter.name);
        }
    }

    public void SelectEnum(EnumRadioButton selected)
    {
        // The choice is stored before the buttons change, so the notification sent afterward
        // carries it.
        _parameter.choice = selected.Choice;
        foreach (EnumRadioButton child in enumRadioButtons)
        {
            // The pressed button is turned on, and every other non-null entry is turned off.
            if (child == selected)
            {
                child.Selected = true;
            }
            else if (child != null)
            {
                child.Selected = false;
            }
        }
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
