using UnityEngine;

namespace VacuumShaders.TextureAdjustments
{
	// "Hue, Sauration and Lightness": turns hue, scales saturation, moves lightness, within the selection.
	public class HueSaturateLightnessShader : Shader
	{
		public HueSaturateLightnessShader()
		{
			name = "Hidden/VacuumShaders/Texture Adjustments/Hue, Sauration and Lightness";
		}

		public override Color Fragment(Material material, int pass, Vector2 uv)
		{
			const string p = "_V_TA_HueSaturationLightness_";
			Color c = tex2D(material, "_MainTex", uv);
			Vector3 hsl = ColorShaderTools.RGBToHSL(c);
			float l = material.GetFloat(p + "Lightness") / 100;
			hsl.x = Mathf.Repeat(hsl.x + material.GetFloat(p + "Hue") / 360, 1);
			hsl.y = Mathf.Clamp01(hsl.y * (1 + material.GetFloat(p + "Saturation") / 100));
			hsl.z = Mathf.Lerp(hsl.z, l > 0 ? 1 : 0, Mathf.Abs(l));
			float w = ColorShaderTools.SelectionWeight(material, p, c, material.GetInt("_SelectionTypeIndex"));
			return Color.Lerp(c, ColorShaderTools.HSLToRGB(hsl, c.a), w);
		}
	}
}
