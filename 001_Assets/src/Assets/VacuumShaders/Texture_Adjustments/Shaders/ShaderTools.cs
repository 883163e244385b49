using UnityEngine;

namespace VacuumShaders.TextureAdjustments
{
	// What the shaders share, as a .cginc would.
	public static class ShaderTools
	{
		// Adjust_Grayscale's default weights.
		public static readonly Vector3 luminanceWeights = new Vector3(0.222f, 0.707f, 0.071f);

		public static float Luminance(Color _color)
		{
			return Vector3.Dot(new Vector3(_color.r, _color.g, _color.b), luminanceWeights);
		}

		// A pseudo-random value in 0..1, a hash of uv and seed: the same input gives the same output.
		public static float Random(Vector2 _uv, float _seed = 0)
		{
			uint h = Mix(Mix(Mix(0x9e3779b9u, _uv.x), _uv.y), _seed);
			return (h & 0xFFFFFF) / 16777216f;
		}

		static uint Mix(uint _h, float _v)
		{
			_h ^= (uint)System.BitConverter.SingleToInt32Bits(_v);
			_h ^= _h >> 16; _h *= 0x85ebca6bu; _h ^= _h >> 13; _h *= 0xc2b2ae35u; _h ^= _h >> 16;
			return _h;
		}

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
