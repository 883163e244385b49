using UnityEngine;

namespace VacuumShaders.TextureAdjustments
{
	// "Hidden/VacuumShaders/Texture Adjustments/Sharpen": rgb pushed away from the mean of the 4 neighbours, alpha kept.
	public class SharpenShader : Shader
	{
		public SharpenShader()
		{
			name = "Hidden/VacuumShaders/Texture Adjustments/Sharpen";
		}

		public override Color Fragment(Material material, int pass, Vector2 uv)
		{
			Vector2 d = material.GetVector("_V_TA_MainTex_Dimension");
			Color c = tex2D(material, "_MainTex", uv);
			Color mean = (tex2D(material, "_MainTex", uv + new Vector2(d.x, 0)) + tex2D(material, "_MainTex", uv - new Vector2(d.x, 0))
				+ tex2D(material, "_MainTex", uv + new Vector2(0, d.y)) + tex2D(material, "_MainTex", uv - new Vector2(0, d.y))) * 0.25f;
			Color s = c + (c - mean) * material.GetFloat("_V_TA_Sharpen_Strength");
			return new Color(Mathf.Clamp01(s.r), Mathf.Clamp01(s.g), Mathf.Clamp01(s.b), c.a);
		}
	}
}
