using UnityEngine;

namespace VacuumShaders.TextureAdjustments
{
	// "Hidden/VacuumShaders/Texture Adjustments/GenerateShape": an ellipse or regular polygon, filled or outlined, centred in each cell.
	public class GenerateShapeShader : Shader
	{
		public GenerateShapeShader()
		{
			name = "Hidden/VacuumShaders/Texture Adjustments/GenerateShape";
		}

		public override Color Fragment(Material material, int pass, Vector2 uv)
		{
			Vector2 p = uv * (Vector2)material.GetVector("_V_TA_GenerateShape_CountHW");
			p = new Vector2(p.x - Mathf.Floor(p.x) - 0.5f, p.y - Mathf.Floor(p.y) - 0.5f);
			p = ShaderTools.Rotate(p, -material.GetFloat("_V_TA_GenerateShape_Angle")) / ((Vector2)material.GetVector("_V_TA_GenerateShape_WidthHeight") * 0.5f);

			float sides = material.GetFloat("_V_TA_GenerateShape_Sides"), r = p.magnitude;
			if (sides != 360)
			{
				float sector = 2 * Mathf.PI / sides, a = Mathf.Atan2(p.x, p.y) + Mathf.PI;
				r *= Mathf.Cos(Mathf.Floor(0.5f + a / sector) * sector - a) / (sides == 4 ? 1 : Mathf.Cos(sector / 2));
			}

			bool inside = r <= 1 && r >= 1 - material.GetFloat("_V_TA_GenerateShape_Thickness");
			return material.GetColor(inside ? "_V_TA_GenerateShape_ShapeColor" : "_V_TA_GenerateShape_BackgroundColor");
		}
	}
}
