using UnityEngine;

namespace VacuumShaders.TextureAdjustments
{
	// What the Generate shaders share: turning a point and colouring a noise value by _ColorMode.
	public abstract class GenerateShader : Shader
	{
		protected static Vector2 Rotate(Vector2 _p, float _degrees)
		{
			float s = Mathf.Sin(_degrees * Mathf.Deg2Rad), c = Mathf.Cos(_degrees * Mathf.Deg2Rad);
			return new Vector2(_p.x * c - _p.y * s, _p.x * s + _p.y * c);
		}

		protected static Color NoiseColor(Material _material, float _v, string _color1, string _color2, string _gradientTexture)
		{
			switch (_material.GetInt("_ColorMode"))
			{
				case 1: return Color.Lerp(_material.GetColor(_color1), _material.GetColor(_color2), _v);
				case 2: return tex2D(_material, _gradientTexture, new Vector2(_v, 0.5f));
				default: return new Color(_v, _v, _v, 1);
			}
		}
	}
}
