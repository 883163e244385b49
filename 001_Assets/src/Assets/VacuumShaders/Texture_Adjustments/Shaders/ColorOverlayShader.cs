using UnityEngine;

namespace VacuumShaders.TextureAdjustments
{
	// "Color Overaly": blends a colour (times a texture) over the picture by the COLOROVERLAY_ keyword's mode.
	public class ColorOverlayShader : Shader
	{
		public ColorOverlayShader()
		{
			name = "Hidden/VacuumShaders/Texture Adjustments/Color Overaly";
		}

		public override Color Fragment(Material material, int pass, Vector2 uv)
		{
			Color c = tex2D(material, "_MainTex", uv);
			Vector4 st = material.GetVector("_V_TA_ColorOvarLay_ColorTexureTilingOffset");
			Color layer = material.GetColor("_V_TA_ColorOvarLay_Color") * tex2D(material, "_V_TA_ColorOvarLay_ColorTexure", ShaderTools.TilingOffset(uv, st));
			float intensity = material.GetFloat("_V_TA_ColorOvarLay_Intensity");
			string mode = (material.shaderKeywords?.Length > 0 ? material.shaderKeywords[0] ?? "" : "").Replace("COLOROVERLAY_", "");

			Color blended = layer;
			Vector3 a = ColorShaderTools.RGBToHSL(c), b = ColorShaderTools.RGBToHSL(layer);
			switch (mode)
			{
				case "HUE": blended = ColorShaderTools.HSLToRGB(new Vector3(b.x, a.y, a.z), 1); break;
				case "SATURATION": blended = ColorShaderTools.HSLToRGB(new Vector3(a.x, b.y, a.z), 1); break;
				case "COLOR": blended = ColorShaderTools.HSLToRGB(new Vector3(b.x, b.y, a.z), 1); break;
				case "LUMINOSITY": blended = ColorShaderTools.HSLToRGB(new Vector3(a.x, a.y, b.z), 1); break;
				default:
					for (int i = 0; i < 3; i++)
						blended[i] = Mathf.Clamp01(Blend(mode, c[i], layer[i]));
					break;
			}

			Color result = Color.Lerp(c, blended, intensity * layer.a);
			result.a = mode == "WATERMARK" ? Mathf.Max(c.a, layer.a * intensity) : c.a;
			return result;
		}

		static float Blend(string mode, float a, float b)
		{
			switch (mode)
			{
				case "DARKEN": return Mathf.Min(a, b);
				case "MULTIPLY": return a * b;
				case "COLORBURN": return Burn(a, b);
				case "LINEARBURN": return a + b - 1;
				case "LIGHTEN": return Mathf.Max(a, b);
				case "SCREEN": return 1 - (1 - a) * (1 - b);
				case "COLORDODGE": return Dodge(a, b);
				case "LINEARDODGE": return a + b;
				case "OVERLAY": return a < 0.5f ? 2 * a * b : 1 - 2 * (1 - a) * (1 - b);
				case "HARDLIGHT": return b < 0.5f ? 2 * a * b : 1 - 2 * (1 - a) * (1 - b);
				case "VIVIDLIGHT": return b < 0.5f ? Burn(a, 2 * b) : Dodge(a, 2 * b - 1);
				case "LINEARLIGHT": return a + 2 * b - 1;
				case "PINLIGHT": return b < 0.5f ? Mathf.Min(a, 2 * b) : Mathf.Max(a, 2 * b - 1);
				case "HARDMIX": return a + b >= 1 ? 1 : 0;
				case "DIFFERENCE": return Mathf.Abs(a - b);
				case "EXCLUSION": return a + b - 2 * a * b;
				case "SUBTRACT": return a - b;
				case "DIVIDE": return b > 0 ? a / b : 1;
				default: return b;
			}
		}

		static float Burn(float a, float b)
		{
			return a >= 1 ? 1 : b <= 0 ? 0 : 1 - Mathf.Min(1, (1 - a) / b);
		}

		static float Dodge(float a, float b)
		{
			return a <= 0 ? 0 : b >= 1 ? 1 : Mathf.Min(1, a / (1 - b));
		}
	}
}
