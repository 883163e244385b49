using UnityEngine;

namespace VacuumShaders.TextureAdjustments
{
	// "Grayscale": moves rgb toward its weighted grey.
	public class GrayscaleShader : Shader
	{
		public GrayscaleShader()
		{
			name = "Hidden/VacuumShaders/Texture Adjustments/Grayscale";
		}

		public override Color Fragment(Material material, int pass, Vector2 uv)
		{
			Color c = tex2D(material, "_MainTex", uv);
			float g = Vector3.Dot(new Vector3(c.r, c.g, c.b), material.GetVector("_V_TA_Grayscale_Luminance"));
			return Color.Lerp(c, new Color(g, g, g, c.a), material.GetFloat("_V_TA_Grayscale_Strength"));
		}
	}
}
