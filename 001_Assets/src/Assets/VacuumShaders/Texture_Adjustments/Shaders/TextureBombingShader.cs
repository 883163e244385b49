using UnityEngine;

namespace VacuumShaders.TextureAdjustments
{
	// "Hidden/VacuumShaders/Texture Adjustments/Texture Bombing": lays randomly placed, sized, turned and tinted copies of a texture over the picture.
	public class TextureBombingShader : Shader
	{
		const string prefix = "_V_TA_TextureBombing_";

		public TextureBombingShader()
		{
			name = "Hidden/VacuumShaders/Texture Adjustments/Texture Bombing";
		}

		public override Color Fragment(Material material, int pass, Vector2 uv)
		{
			Color c = tex2D(material, "_MainTex", uv);
			Vector4[] random = material.GetVectorArray("_RandomFloatArray");
			Vector4 scale = material.GetVector(prefix + "Scale"), sheet = material.GetVector(prefix + "FlipBook_ColumnsRows");
			bool rotate = material.GetFloat(prefix + "RandomRotate") == 1, flipBook = material.GetFloat(prefix + "IS_FlipBook") == 1;
			float hue = material.GetFloat(prefix + "RandomHue"), tint = material.GetFloat(prefix + "RandomColor"), fade = material.GetFloat(prefix + "RandomAlpha");
			float alpha = c.a;

			for (int i = 0, count = material.GetInt(prefix + "Bomb_Count"); i < count; i++)
			{
				Vector4 a = random[2 * i % random.Length], b = random[(2 * i + 1) % random.Length];
				Vector2 p = (uv - new Vector2(a.x, a.y)) / ShaderTools.Texel(material) * (Mathf.Lerp(scale.x, scale.y, a.z) / material.mainTexture.width);
				if (rotate)
					p = ShaderTools.Rotate(p, a.w * 360);
				p += new Vector2(0.5f, 0.5f);
				if (p.x < 0 || p.x > 1 || p.y < 0 || p.y > 1)
					continue;

				if (flipBook && sheet.x >= 1 && sheet.y >= 1)
				{
					int frame = Mathf.Min((int)(b.x * sheet.x * sheet.y), (int)(sheet.x * sheet.y) - 1);
					p = new Vector2((frame % (int)sheet.x + p.x) / sheet.x, (sheet.y - 1 - frame / (int)sheet.x + p.y) / sheet.y);
				}

				Color bomb = tex2D(material, prefix + "BombTexture", p);
				Vector3 hsl = ColorShaderTools.RGBToHSL(bomb);
				hsl.x += b.y * hue;
				Color rgb = ColorShaderTools.HSLToRGB(hsl, 1) * Color.Lerp(Color.white, ColorShaderTools.HSLToRGB(new Vector3(b.z, 1, 0.5f), 1), tint);
				float ba = bomb.a * (1 - b.w * fade);

				c = new Color(Mathf.Lerp(c.r, rgb.r, ba), Mathf.Lerp(c.g, rgb.g, ba), Mathf.Lerp(c.b, rgb.b, ba), c.a);
				alpha = Mathf.Lerp(alpha, 1, ba);
			}

			if (material.GetFloat(prefix + "SaveAlpha") == 1)
				c.a = alpha;
			return c;
		}
	}
}
