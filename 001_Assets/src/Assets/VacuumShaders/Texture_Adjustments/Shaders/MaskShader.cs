using UnityEngine;

namespace VacuumShaders.TextureAdjustments
{
	// "Mask": shows the adjusted texture where the mask texture's channel allows, the source elsewhere.
	public class MaskShader : Shader
	{
		public MaskShader()
		{
			name = "Hidden/VacuumShaders/Texture Adjustments/Mask";
		}

		public override Color Fragment(Material material, int pass, Vector2 uv)
		{
			Vector4 st = material.GetVector("_V_TA_MaskTexureTilingOffset");
			Color mask = tex2D(material, "_V_TA_MaskTexure", ShaderTools.TilingOffset(uv, st));
			int channel = material.GetInt("_Channels");
			float m = channel == 4 ? ShaderTools.Luminance(mask) : mask[channel];
			if (material.GetInt("_V_TA_MaskInvert") == 1) m = 1 - m;
			return Color.Lerp(tex2D(material, "_MainTex", uv), tex2D(material, "_AdjustedTexture", uv), m + material.GetFloat("_V_TA_MaskStrength"));
		}
	}
}
