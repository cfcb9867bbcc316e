/*
 * Base list item for editing one configuration parameter. It holds the scene manager, the
 * parameter and a library, and sets the label. It supplies default reset, value-setting and
 * identity checks that subclasses replace with versions using their own typed parameter fields.
 * Serialized reads or writes the parameter's serialized form, and a write re-runs the parameter
 * setter.
 */
using UnityEngine;

public class ConfigurationParameterGUI : UIListItemContainer
{
	protected SceneManager _manager;
	virtual public SceneManager manager
	{
		set {_manager = value;}
	}
	
	protected SelraRex.ConfigurationParameter _parameter;
    virtual public SelraRex.ConfigurationParameter parameter
	{
		set
		{
			_parameter = value;
		}
	}
	
	public SpriteText label;
	
	protected Library _library;
	virtual public Library library
	{
		set{_library = value;}
	}
	
	public void SetLabel(string text)
	{
		label.Text = text;
	}
	
	
	virtual public void ResetToDefault()
	{
		if (_parameter != null)
		{
			_parameter.value = _parameter.defaultValue;
			parameter = _parameter;
		}
	}
	
	virtual public void SetValue(object value)
	{
		if (_parameter != null)
		{
			_parameter.value = value;
			parameter = _parameter;
		}
	}
	
	/// <summary>
	/// The comparison is by reference, so only the same parameter object matches.
	/// </summary>
	virtual public bool isParameter(SelraRex.ConfigurationParameter parameter)
	{
		if (_parameter == parameter)
		{
			return true;
		}
		return false;
	}
	
	virtual public void PushChangedParameter(){}
	
	public string Serialized
	{
		get{return _parameter.serialized;}
		set{ _parameter.serialized = value; parameter = _parameter;}
	}
}
