using UnityEngine;

namespace VacuumShaders.TextureAdjustments
{
	// "Hidden/VacuumShaders/Texture Adjustments/Edge Padding": passes 0 and 1 fill transparent pixels from their 4 or 8 neighbours; pass 2 takes _AlphaSource's alpha.
	public class EdgePaddingShader : Shader
	{
		public EdgePaddingShader()
		{
			name = "Hidden/VacuumShaders/Texture Adjustments/Edge Padding";
		}

		public override Color Fragment(Material material, int pass, Vector2 uv)
		{
			Color c = tex2D(material, "_MainTex", uv);
			if (pass == 2)
				return new Color(c.r, c.g, c.b, tex2D(material, "_AlphaSource", uv).a);
			if (c.a > 0)
				return c;

			Vector2 res = material.GetVector("_Resolution");
			Color sum = Color.clear;
			int count = 0;
			for (int y = -1; y <= 1; y++)
				for (int x = -1; x <= 1; x++)
				{
					if ((x == 0 && y == 0) || (pass == 0 && x != 0 && y != 0))
						continue;
					Color n = tex2D(material, "_MainTex", uv + new Vector2(x * res.x, y * res.y));
					if (n.a > 0) { sum += n; count++; }
				}
			return count == 0 ? c : new Color(sum.r / count, sum.g / count, sum.b / count, 1);
		}
	}
}
