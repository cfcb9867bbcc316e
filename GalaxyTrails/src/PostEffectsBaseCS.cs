/*
 * Base for camera image effects. It has support checks that build a material from a shader and
 * turn the component off when a shader or a platform feature is missing. It also has GL helpers
 * that draw textured quads into a render texture. Subclasses call CheckSupport and
 * CheckShaderAndCreateMaterial during setup and the draw helpers while rendering. Each draw helper
 * sets RenderTexture.active and wraps its drawing in a push and pop of the GL matrix, drawing once
 * per material pass.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
public class PostEffectsBaseCS : MonoBehaviour {
	protected Material CheckShaderAndCreateMaterial (Shader s, Material m2Create) {
		// Reuses the passed material when it already uses this shader, so repeated calls do not
		// allocate new materials.
		if (m2Create && m2Create.shader == s)
			return m2Create;
		
		// A null shader turns the effect off instead of throwing later.
		if (!s) { 
			Debug.Log("Missing shader in " + this.ToString ());
			enabled = false;
			return null;
		}
		
		if (!s.isSupported) {
			ReportNotSupported ();
			Debug.LogError("The shader " + s.ToString() + " on effect "+this.ToString()+" is not supported on this platform!");
			return null;
		}
		else {
			m2Create = new Material (s);	
			// HideAndDontSave keeps the material out of the hierarchy and the saved scene, and
			// Resources.UnloadUnusedAssets does not unload it.
			m2Create.hideFlags = HideFlags.HideAndDontSave;		
			if (m2Create) 
				return m2Create;
			else 
				return null;
		}
	}
	
	protected bool CheckSupport (bool needDepth)  {
		// Both image effects and render textures are required; lacking either turns the component
		// off.
		if (!SystemInfo.supportsImageEffects || !SystemInfo.supportsRenderTextures) {
			ReportNotSupported ();
			enabled = false;
			return false;
		}

		// The depth format is checked only when the caller asks for depth.
		if (needDepth && !SystemInfo.SupportsRenderTextureFormat (RenderTextureFormat.Depth)) {
			ReportNotSupported ();
			enabled = false;
			return false;
		}		
		
		return true;		
	}
	
	protected bool CheckShader (Shader s) {
		Debug.Log("The shader " + s.ToString() + " on effect "+this.ToString()+" is not part of the Unity 3.2 effects suite anymore. For best performance and quality, please ensure you are using the latest Standard Assets Image Effects (Pro only) package.");
		
		if (!s.isSupported) {
			ReportNotSupported ();
			return false;
		} 
		else {
			return false;
		}
	}
	
	protected void ReportNotSupported () {
		Debug.LogError("The image effect "+this.ToString()+" on "+ name+" is not supported on this platform!");
		// Turning the component off stops Unity from calling its rendering callbacks.
		enabled = false;
	}
	
	protected void OnRenderImage (RenderTexture source, RenderTexture destination) {
		Debug.Log ("OnRenderImage in Base called ...");
	}
		
	protected void DrawLowLevelPlaneAlignedWithCamera  (
		float dist, 
		RenderTexture source, 
		RenderTexture dest, 
		Material material,
		Camera cameraForProjectionMatrix)
	{
		// gives a gl ready for rendering (for a low level plane we don't want it to be unit correct!)
		RenderTexture.active = dest;
		material.SetTexture ("_MainTex", source);
		
		// With invertY true, o is 1 and i_o is 0, so the bottom vertices sample v = 1 and the top
		// sample v = 0, which flips the source vertically.
		bool invertY = true;
		
		GL.PushMatrix ();
		GL.LoadIdentity ();
		GL.LoadProjectionMatrix(cameraForProjectionMatrix.projectionMatrix);
				
		// draw a quad ...
		
		float camFov = cameraForProjectionMatrix.fieldOfView * 0.5f * Mathf.Deg2Rad;
		// Cotangent of half the vertical field of view; for a 60° fov, half is 30° and the
		// cotangent is about 1.732.
		float cotangent = Mathf.Cos (camFov) / Mathf.Sin (camFov);
		float camAspect = cameraForProjectionMatrix.aspect;
		
		// These scale the frustum extents at unit depth; for aspect 1.5 and fov 60, left is about
		// -0.866 and top about 0.577, then all are multiplied by dist.
		float left = camAspect / -cotangent;
		float right = camAspect / cotangent;
		float bottom = 1.0f / -cotangent;
		float top = 1.0f / cotangent;
		float factor = 1.0f;
		
		left *= dist * factor;
		right *= dist * factor;
		bottom *= dist * factor;
		top *= dist * factor;
		// The modelview is identity and the camera looks down negative z, so the quad lies dist
		// units in front and fills the view.
		float z = -dist;
		 
				
		// One quad is drawn per material pass, so multi-pass shaders apply every pass to the
		// target.
		for (int i = 0; i < material.passCount; ++i) {
			material.SetPass (i);
						
			GL.Begin (GL.QUADS);
			float o = invertY ? 1.0f : 0.0f;
			float i_o = invertY ? 0.0f : 1.0f;
			GL.TexCoord2 (0.0f, o); GL.Vertex3 (left, bottom, z);
		  GL.TexCoord2 (1.0f, o); GL.Vertex3 (right, bottom, z);
		  GL.TexCoord2 (1.0f, i_o); GL.Vertex3 (right, top, z);
		  GL.TexCoord2 (0.0f, i_o); GL.Vertex3 (left, top, z);
			GL.End ();			
		}		
		
		GL.PopMatrix ();
	}
	
	protected void DrawBorder (RenderTexture dest, Material material)
	{
		RenderTexture.active = dest;
		float x1, x2, y, height;
		bool invertY = true;				
		GL.PushMatrix ();
		// In ortho mode both axes run from 0 to 1 across the target.
		GL.LoadOrtho (); // this replaces GL.LoadIdentity so we can draw in screen space		
	
		for (int i = 0; i < material.passCount; ++i) {
			material.SetPass (i);
									
			float y1, y2;
			if (invertY) {
				y1 = 1.0f; y2 = 0.0f;
			}
			else {
				y1 = 0.0f; y2 = 1.0f;
			}
			
			// left	
			x1 = 0.0f; 
			// The strip is one texel wide; for a 1024-wide target that is 1/1024, about 0.00098.
			x2 = 0.0f + 1.0f/(dest.width*1.0f);
			y = 0.0f; 
			height = 1.0f;
			// All four one-texel strips are emitted inside a single Begin/End pair per pass.
			GL.Begin (GL.QUADS);
			GL.TexCoord2 (0.0f, y1); GL.Vertex3 (x1, y, 0.1f);
			GL.TexCoord2 (1.0f, y1); GL.Vertex3 (x2, y, 0.1f);
			GL.TexCoord2 (1.0f, y2); GL.Vertex3 (x2, height, 0.1f);
			GL.TexCoord2 (0.0f, y2); GL.Vertex3 (x1, height, 0.1f);

			// right
			x1 = 1.0f - 1.0f/(dest.width*1.0f);
			x2 = 1.0f;
			y = 0.0f; 
			height = 1.0f;
			GL.TexCoord2 (0.0f, y1); GL.Vertex3 (x1, y, 0.1f);
			GL.TexCoord2 (1.0f, y1); GL.Vertex3 (x2, y, 0.1f);
			GL.TexCoord2 (1.0f, y2); GL.Vertex3 (x2, height, 0.1f);
			GL.TexCoord2 (0.0f, y2); GL.Vertex3 (x1, height, 0.1f);

			// top
			x1 = 0.0f;
			x2 = 1.0f;
			y = 0.0f; 
			height = 0.0f + 1.0f/(dest.height*1.0f);
			GL.TexCoord2 (0.0f, y1); GL.Vertex3 (x1, y, 0.1f);
			GL.TexCoord2 (1.0f, y1); GL.Vertex3 (x2, y, 0.1f);
			GL.TexCoord2 (1.0f, y2); GL.Vertex3 (x2, height, 0.1f);
			GL.TexCoord2 (0.0f, y2); GL.Vertex3 (x1, height, 0.1f);

			// bottom
			x1 = 0.0f;
			x2 = 1.0f;
			y = 1.0f - 1.0f/(dest.height*1.0f);
			height = 1.0f;
			GL.TexCoord2 (0.0f, y1); GL.Vertex3 (x1, y, 0.1f);
			GL.TexCoord2 (1.0f, y1); GL.Vertex3 (x2, y, 0.1f);
			GL.TexCoord2 (1.0f, y2); GL.Vertex3 (x2, height, 0.1f);
			GL.TexCoord2 (0.0f, y2); GL.Vertex3 (x1, height, 0.1f);
			GL.End ();
		}
		
		GL.PopMatrix ();
	}
	
	/// <summary>
	/// Corners are in 0..1 ortho coordinates; for example, 0, 1, 0, 1 covers the whole destination.
	/// </summary>
	protected void DrawLowLevelQuad  (float x1, float x2, float y1, float y2, 
		RenderTexture source, RenderTexture dest, Material material)
	{
		// gives a gl ready for rendering (note: quads are assumed to be aligned with screen plane)		
		RenderTexture.active = dest;
		material.SetTexture ("_MainTex", source);
	
		bool invertY = true;
		
		GL.PushMatrix ();
		GL.LoadOrtho(); // this replaces GL.LoadIdentity so we can draw in screen space
				
		// draw a quad ...
		for (int i = 0; i < material.passCount; ++i) {
			material.SetPass (i);
						
			GL.Begin (GL.QUADS);
			float o = invertY ? 1.0f : 0.0f;
			float i_o = invertY ? 0.0f : 1.0f;
			// Because invertY is true, the vertex at y1 gets v = 1 and the vertex at y2 gets v =
			// 0.
			GL.TexCoord2 (0.0f, o); GL.Vertex3 (x1, y1, 0.1f);
		  GL.TexCoord2 (1.0f, o); GL.Vertex3 (x2, y1, 0.1f);
		  GL.TexCoord2 (1.0f, i_o); GL.Vertex3 (x2, y2, 0.1f);
		  GL.TexCoord2 (0.0f, i_o); GL.Vertex3 (x1, y2, 0.1f);
			GL.End ();			
		}
			
		GL.PopMatrix ();
	}
}
