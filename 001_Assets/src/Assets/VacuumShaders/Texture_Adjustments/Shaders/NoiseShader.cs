using UnityEngine;

namespace VacuumShaders.TextureAdjustments
{
	// "Hidden/VacuumShaders/Texture Adjustments/Noise": adds pseudo-random noise to rgb, alpha kept.
	public class NoiseShader : Shader
	{
		public NoiseShader()
		{
			name = "Hidden/VacuumShaders/Texture Adjustments/Noise";
		}

		public override Color Fragment(Material material, int pass, Vector2 uv)
		{
			Color c = tex2D(material, "_MainTex", uv);
			float amount = material.GetFloat("_V_TA_Noise_Strength");
			if (material.GetFloat("_Luminance") == 1)
				amount *= Mathf.Lerp(1, 1 - ShaderTools.Luminance(c), material.GetFloat("_V_TA_Noise_LumContribution"));

			bool mono = material.GetFloat("_Monochromatic") == 1;
			for (int i = 0; i < 3; i++)
				c[i] = Mathf.Clamp01(c[i] + (ShaderTools.Random(uv, mono ? 0 : i) - 0.5f) * 2 * amount);
			return c;
		}
	}
}
