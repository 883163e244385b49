using UnityEngine;

namespace VacuumShaders.TextureAdjustments
{
	// What the Generate shaders share: colouring a noise value by _ColorMode.
	public abstract class GenerateShader : Shader
	{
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
