/*
 * Shows one color by setting the material's _Color property.
 */
using UnityEngine;

public class ColorPickerSwatch : MonoBehaviour {
	
	public Color color
	{
		set { GetComponent<MeshRenderer>().material.SetColor("_Color", value); }
	}
}
