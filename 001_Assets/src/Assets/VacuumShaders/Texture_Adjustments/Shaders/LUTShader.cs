using UnityEngine;

namespace VacuumShaders.TextureAdjustments
{
	// "LUT": looks the colour up in the 3D table (at texel centres) and blends it in.
	public class LUTShader : Shader
	{
		public LUTShader()
		{
			name = "Hidden/VacuumShaders/Texture Adjustments/LUT";
		}

		public override Color Fragment(Material material, int pass, Vector2 uv)
		{
			Color c = tex2D(material, "_MainTex", uv);
			Texture3D lut = (Texture3D)material.GetTexture("_V_TA_LUT_Tex");
			float s = (lut.width - 1f) / lut.width, o = 0.5f / lut.width;
			Color l = lut.GetPixelBilinear(c.r * s + o, c.g * s + o, c.b * s + o);
			l.a = c.a;
			return Color.Lerp(c, l, material.GetFloat("_V_TA_LU_Contribution"));
		}
	}
}
