/*
 * Draws the saturation-brightness plane for a hue by passing that hue to the material's _Hue
 * shader property. It places a cursor sprite at the chosen saturation and brightness.
 */
using UnityEngine;

public class ColorPickerQuad : MonoBehaviour {
	
	protected float _hue;
	public PackedSprite cursor;
	
	public float hue
	{
		get { return _hue; }
		set { GetComponent<MeshRenderer>().material.SetFloat("_Hue", value); }
	}
	
	public float saturation
	{
		// Local position is the value times 10, so saturation 0.5 puts the cursor at x 5.
		set { cursor.transform.localPosition = new Vector3(value*10, cursor.transform.localPosition.y, cursor.transform.localPosition.z); }
	}
	
	public float brightness
	{
		set { cursor.transform.localPosition = new Vector3(cursor.transform.localPosition.x, value*10, cursor.transform.localPosition.z); }
	}
}
