using UnityEngine;

namespace VacuumShaders.TextureAdjustments
{
	// "Brightness and Contrast": shifts rgba, then scales it about each channel's pivot.
	public class BrightnessContrastShader : Shader
	{
		public BrightnessContrastShader()
		{
			name = "Hidden/VacuumShaders/Texture Adjustments/Brightness and Contrast";
		}

		public override Color Fragment(Material material, int pass, Vector2 uv)
		{
			Color c = tex2D(material, "_MainTex", uv);
			Vector4 coeff = material.GetVector("_V_TA_BrightnessContrast_Coeff");
			float b = material.GetFloat("_V_TA_BrightnessContrast_Brightness") / 100, k = 1 + material.GetFloat("_V_TA_BrightnessContrast_Contrast") / 100;
			for (int i = 0; i < 4; i++)
				c[i] = (c[i] + b - coeff[i]) * k + coeff[i];
			return c;
		}
	}
}
