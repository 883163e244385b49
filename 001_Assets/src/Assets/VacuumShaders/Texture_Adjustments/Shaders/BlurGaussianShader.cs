using UnityEngine;

namespace VacuumShaders.TextureAdjustments
{
	// "Hidden/VacuumShaders/Texture Adjustments/Blur Gaussian": a 5-texel Gaussian blur, pass 0 horizontal, pass 1 vertical.
	public class BlurGaussianShader : Shader
	{
		static readonly float[] weights = { 0.375f, 0.25f, 0.0625f };

		public BlurGaussianShader()
		{
			name = "Hidden/VacuumShaders/Texture Adjustments/Blur Gaussian";
		}

		public override Color Fragment(Material material, int pass, Vector2 uv)
		{
			Vector2 texel = ShaderTools.Texel(material), step = pass == 0 ? new Vector2(texel.x, 0) : new Vector2(0, texel.y);
			Color sum = tex2D(material, "_MainTex", uv) * weights[0];
			for (int i = 1; i < weights.Length; i++)
				sum += (tex2D(material, "_MainTex", uv + step * i) + tex2D(material, "_MainTex", uv - step * i)) * weights[i];
			return sum;
		}
	}
}
