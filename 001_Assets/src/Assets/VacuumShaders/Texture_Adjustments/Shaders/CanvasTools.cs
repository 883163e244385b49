using UnityEngine;

namespace VacuumShaders.TextureAdjustments
{
	// What the canvas, blur and bombing shaders share.
	public static class CanvasTools
	{
		public static Vector2 Rotate(Vector2 _v, float _degrees)
		{
			float s = Mathf.Sin(_degrees * Mathf.Deg2Rad), c = Mathf.Cos(_degrees * Mathf.Deg2Rad);
			return new Vector2(_v.x * c - _v.y * s, _v.x * s + _v.y * c);
		}

		// uv * st.xy + st.zw
		public static Vector2 TilingOffset(Vector2 _uv, Vector4 _st)
		{
			return new Vector2(_uv.x * _st.x + _st.z, _uv.y * _st.y + _st.w);
		}

		// Texel size of _MainTex.
		public static Vector2 Texel(Material _material)
		{
			return new Vector2(1f / _material.mainTexture.width, 1f / _material.mainTexture.height);
		}
	}
}
