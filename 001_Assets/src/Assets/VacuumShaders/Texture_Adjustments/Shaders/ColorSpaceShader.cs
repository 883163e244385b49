using UnityEngine;

namespace VacuumShaders.TextureAdjustments
{
	// "Color Space": linear to gamma (index 0) or gamma to linear (index 1).
	public class ColorSpaceShader : Shader
	{
		public ColorSpaceShader()
		{
			name = "Hidden/VacuumShaders/Texture Adjustments/Color Space";
		}

		public override Color Fragment(Material material, int pass, Vector2 uv)
		{
			Color c = tex2D(material, "_MainTex", uv);
			float p = material.GetInt("_ColorSpaceIndex") == 0 ? 1 / 2.2f : 2.2f;
			return new Color(Mathf.Pow(c.r, p), Mathf.Pow(c.g, p), Mathf.Pow(c.b, p), c.a);
		}
	}
}
