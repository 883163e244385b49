using UnityEngine;

namespace VacuumShaders.TextureAdjustments
{
	// "Hidden/VacuumShaders/Texture Adjustments/GenerateGradient": a linear, radial, diamond or angle gradient through _V_TA_Gradient_Texture.
	public class GenerateGradientShader : Shader
	{
		public GenerateGradientShader()
		{
			name = "Hidden/VacuumShaders/Texture Adjustments/GenerateGradient";
		}

		public override Color Fragment(Material material, int pass, Vector2 uv)
		{
			Vector2 p = ShaderTools.Rotate(uv - new Vector2(0.5f, 0.5f), -material.GetFloat("_V_TA_Gradient_Angle"));

			float t;
			switch (material.GetInt("_GradientTypeID"))
			{
				case 1: t = 2 * p.magnitude; break;
				case 2: t = 2 * (Mathf.Abs(p.x) + Mathf.Abs(p.y)); break;
				case 3: t = Mathf.Atan2(p.y, p.x) / (2 * Mathf.PI) + 0.5f; break;
				default: t = p.x + 0.5f; break;
			}

			t = Mathf.Pow(Mathf.Max(t, 0), material.GetFloat("_V_TA_Gradient_Gamma"));
			if (material.GetFloat("_V_TA_Gradient_Reverse") == 1)
				t = 1 - t;
			t = t * material.GetFloat("_V_TA_Gradient_Frequency") + material.GetFloat("_V_TA_Gradient_Phase");

			return tex2D(material, "_V_TA_Gradient_Texture", new Vector2(t, 0.5f));
		}
	}
}
