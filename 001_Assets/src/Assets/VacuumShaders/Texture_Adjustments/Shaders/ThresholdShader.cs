using UnityEngine;

namespace VacuumShaders.TextureAdjustments
{
	// "Threshold": white where the (noisy) luminance reaches the level, else black.
	public class ThresholdShader : Shader
	{
		public ThresholdShader()
		{
			name = "Hidden/VacuumShaders/Texture Adjustments/Threshold";
		}

		public override Color Fragment(Material material, int pass, Vector2 uv)
		{
			Color c = tex2D(material, "_MainTex", uv);
			float l = ShaderTools.Luminance(c);
			if (material.GetFloat("_Noise") == 1) l += (ShaderTools.Random(uv) - 0.5f) * material.GetFloat("_V_TA_Threshold_Noise");
			float v = l >= material.GetFloat("_V_TA_Threshold_Level") ? 1 : 0;
			return new Color(v, v, v, c.a);
		}
	}
}
