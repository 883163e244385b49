using UnityEngine;

namespace VacuumShaders.TextureAdjustments
{
	// "Hidden/VacuumShaders/Texture Adjustments/Blur Directional": the mean of samples along a direction, centred on uv.
	public class BlurDirectionalShader : Shader
	{
		public BlurDirectionalShader()
		{
			name = "Hidden/VacuumShaders/Texture Adjustments/Blur Directional";
		}

		public override Color Fragment(Material material, int pass, Vector2 uv)
		{
			int samples = (int)material.GetFloat("_V_TA_BlurDirectional_Samples");
			Vector2 step = material.GetVector("_V_TA_BlurDirectional_Direction");
			Color sum = Color.clear;
			for (int i = 0; i < samples; i++)
				sum += tex2D(material, "_MainTex", uv + step * (i - (samples - 1) * 0.5f));
			return sum / samples;
		}
	}
}
