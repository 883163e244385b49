using UnityEngine;

namespace VacuumShaders.TextureAdjustments
{
	// "Color Replace": moves the selected colours toward the target colour.
	public class ColorReplaceShader : Shader
	{
		public ColorReplaceShader()
		{
			name = "Hidden/VacuumShaders/Texture Adjustments/Color Replace";
		}

		public override Color Fragment(Material material, int pass, Vector2 uv)
		{
			const string p = "_V_TA_ReplaceColor_";
			Color c = tex2D(material, "_MainTex", uv), t = material.GetColor(p + "TargetColor");
			float w = ColorShaderTools.SelectionWeight(material, p, c, material.GetInt("_SelectionTypeIndex") + 1);
			t.a = c.a;
			return Color.Lerp(c, t, w * material.GetFloat(p + "Intensity"));
		}
	}
}
