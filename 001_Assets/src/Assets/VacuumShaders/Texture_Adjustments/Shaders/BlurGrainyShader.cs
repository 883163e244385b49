using UnityEngine;

namespace VacuumShaders.TextureAdjustments
{
	// "Hidden/VacuumShaders/Texture Adjustments/Blur Grainy": the mean of samples at pseudo-random offsets within the radius.
	public class BlurGrainyShader : Shader
	{
		public BlurGrainyShader()
		{
			name = "Hidden/VacuumShaders/Texture Adjustments/Blur Grainy";
		}

		public override Color Fragment(Material material, int pass, Vector2 uv)
		{
			int samples = material.GetInt("_V_TA_BlurGrainy_Samples");
			float radius = material.GetFloat("_V_TA_BlurGrainy_Radius"), aspect = (float)material.mainTexture.height / material.mainTexture.width;
			Color sum = Color.clear;
			for (int i = 0; i < samples; i++)
			{
				float angle = ShaderTools.Random(uv, i * 2) * 2 * Mathf.PI, r = radius * Mathf.Sqrt(ShaderTools.Random(uv, i * 2 + 1));
				sum += tex2D(material, "_MainTex", uv + new Vector2(Mathf.Cos(angle) * r * aspect, Mathf.Sin(angle) * r));
			}
			return sum / samples;
		}
	}
}
