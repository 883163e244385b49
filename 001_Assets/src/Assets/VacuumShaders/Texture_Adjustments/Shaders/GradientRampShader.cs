using UnityEngine;

namespace VacuumShaders.TextureAdjustments
{
	// "Gradient Ramp": recolours by the ramp texture at the luminance.
	public class GradientRampShader : Shader
	{
		public GradientRampShader()
		{
			name = "Hidden/VacuumShaders/Texture Adjustments/Gradient Ramp";
		}

		public override Color Fragment(Material material, int pass, Vector2 uv)
		{
			Color c = tex2D(material, "_MainTex", uv);
			Color ramp = tex2D(material, "_V_TA_GradientRamp_Tex", new Vector2(ShaderTools.Luminance(c) + material.GetFloat("_V_TA_GradientRamp_Offset"), 0.5f));
			ramp.a = c.a;
			return Color.Lerp(c, ramp, material.GetFloat("_V_TA_GradientRamp_Intensity"));
		}
	}
}
