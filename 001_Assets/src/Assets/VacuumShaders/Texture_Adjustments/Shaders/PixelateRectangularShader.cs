using UnityEngine;

namespace VacuumShaders.TextureAdjustments
{
	// "Hidden/VacuumShaders/Texture Adjustments/PixelateRectangular": each cell takes its centre's colour, with an optional grid.
	public class PixelateRectangularShader : Shader
	{
		public PixelateRectangularShader()
		{
			name = "Hidden/VacuumShaders/Texture Adjustments/PixelateRectangular";
		}

		public override Color Fragment(Material material, int pass, Vector2 uv)
		{
			Vector4 cell = material.GetVector("_V_TA_PixelateRectangular_CellSize");
			float cx = Mathf.Floor(uv.x * cell.x), cy = Mathf.Floor(uv.y * cell.y);
			Color c = tex2D(material, "_MainTex", new Vector2((cx + 0.5f) / cell.x, (cy + 0.5f) / cell.y));

			float grid = material.GetFloat("_V_TA_PixelateRectangular_GridSize");
			if (grid > 0 && (uv.x * cell.z - cx * cell.z / cell.x < grid || uv.y * cell.w - cy * cell.w / cell.y < grid))
				c = Color.Lerp(c, material.GetColor("_V_TA_PixelateRectangular_GridColor"), material.GetFloat("_V_TA_PixelateRectangular_GridIntensity"));
			return c;
		}
	}
}
