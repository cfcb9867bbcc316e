/*
 * Edits a color parameter in HSB form. The quad picks saturation horizontally and brightness
 * vertically, the slider picks hue, and the swatch shows the result. Both input handlers update
 * the shared _hsb value, mirror it on the quad and route the color through ChangeColor, which
 * stores it in the parameter and notifies the scene manager. While the quad or slider is pressed,
 * touch scrolling of the enclosing list is switched off, so a drag edits the color instead of
 * scrolling.
 */
using UnityEngine;

public class ColorPickerGUI : ConfigurationParameterGUI
{
	
	protected SelraRex.ColorConfigurationParameter _parameter;
	public UISlider _slider;
	public ColorPickerQuad _quad;
	public ColorPickerSwatch _swatch;
	protected HSBColor _hsb;
	
	public UIButton _listener;
	
	public SelraRex.ColorConfigurationParameter parameter
	{
		set
		{
			// Delegates are attached only on the first assignment, so reassignment by
			// ResetToDefault or SetValue does not register the handlers twice.
			if (_parameter == null)
			{
				_listener.AddInputDelegate(ColorQuadEvent);
				_slider.AddInputDelegate(ChangeHUE);
			}
			_parameter = value;
			SetLabel(_parameter.name);
			// The parameter value must be a boxed Color, or this unboxing cast throws.
			_hsb = HSBColor.FromColor((Color)_parameter.value);
			
			_quad.hue = _hsb.h;
			_quad.saturation = _hsb.s;
			_quad.brightness = _hsb.b;
			
			_swatch.color = _hsb.ToColor();
			
			_slider.Value = _hsb.h;
		}
	}
	
	public UIScrollList scroller;
	public int counter;
	
	public void ColorQuadEvent(ref POINTER_INFO ptr)
	{
		switch (ptr.evt)
		{
		case POINTER_INFO.INPUT_EVENT.NO_CHANGE:
		case POINTER_INFO.INPUT_EVENT.MOVE:
		case POINTER_INFO.INPUT_EVENT.MOVE_OFF:
			break;
		case POINTER_INFO.INPUT_EVENT.PRESS:
			// PRESS and TAP both jump to the DRAG handling, so the first touch already sets the
			// color. TAP restores scrolling because no drag follows it.
			scroller.touchScroll = false;
			goto case POINTER_INFO.INPUT_EVENT.DRAG;
		case POINTER_INFO.INPUT_EVENT.TAP:
			scroller.touchScroll = true;
			goto case POINTER_INFO.INPUT_EVENT.DRAG;
		case POINTER_INFO.INPUT_EVENT.DRAG:
			Vector3 TopL = _listener.transform.TransformPoint(_listener.TopLeft);
			Vector3 BottomR = _listener.transform.TransformPoint(_listener.BottomRight);
			Vector3 hitpoint = ptr.hitInfo.point;
			
			// -1 marks a hit outside the quad, and the color changes only when both coordinates
			// lie inside. Example: with TopL.x 0 and BottomR.x 4, a hit at x 1 gives saturation
			// 0.25.
			float x = -1;
			if (TopL.x <= hitpoint.x && hitpoint.x <= BottomR.x)
			{
				x = (hitpoint.x - TopL.x)/(BottomR.x - TopL.x);
			}
			
			float y = -1;
			// y is measured from the bottom edge, so brightness rises toward the top. Example:
			// BottomR.y 0, TopL.y 2 and a hit at 1.5 give 0.75.
			if (BottomR.y <= hitpoint.y && hitpoint.y <= TopL.y)
			{
				y = (hitpoint.y - BottomR.y)/(TopL.y - BottomR.y);
			}
			
			if (x != -1 && y != -1)
			{
				_hsb.s = x;
				_hsb.b = y;
				
				_quad.saturation = x;
				_quad.brightness = y;
				
				ChangeColor(_hsb.ToColor());
			}
			
			break;
			
		case POINTER_INFO.INPUT_EVENT.RELEASE:
		case POINTER_INFO.INPUT_EVENT.RELEASE_OFF:
			scroller.touchScroll = true;
			break;
		}
	}
	
	public void ChangeHUE(ref POINTER_INFO ptr)
	{
		switch (ptr.evt)
		{
			case POINTER_INFO.INPUT_EVENT.DRAG:
				break;
			
			case POINTER_INFO.INPUT_EVENT.PRESS:
				scroller.touchScroll = false;
				break;
				
			case POINTER_INFO.INPUT_EVENT.RELEASE:
			case POINTER_INFO.INPUT_EVENT.TAP:
			case POINTER_INFO.INPUT_EVENT.RELEASE_OFF:
				scroller.touchScroll = true;
				break;
			
			// Other events leave the hue untouched.
			default:
				return;
		}
		
		// The slider value is used directly as the hue, so both share the same range.
		_hsb.h = _slider.Value;
		
		_quad.hue = _hsb.h;
		
		ChangeColor(_hsb.ToColor());
	}
	
	public void ChangeColor(Color color)
	{
		_swatch.color = color;
		
		_parameter.value = color;
		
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
