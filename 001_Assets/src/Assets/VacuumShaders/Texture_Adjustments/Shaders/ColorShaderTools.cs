using UnityEngine;

namespace VacuumShaders.TextureAdjustments
{
	// What the colour shaders share: HSL conversion and the selection weight.
	public static class ColorShaderTools
	{
		public static Vector3 RGBToHSL(Color c)
		{
			float max = Mathf.Max(c.r, Mathf.Max(c.g, c.b)), min = Mathf.Min(c.r, Mathf.Min(c.g, c.b));
			float l = (max + min) / 2, d = max - min;
			if (d == 0) return new Vector3(0, 0, l);
			float s = l > 0.5f ? d / (2 - max - min) : d / (max + min);
			float h = max == c.r ? (c.g - c.b) / d + (c.g < c.b ? 6 : 0) : max == c.g ? (c.b - c.r) / d + 2 : (c.r - c.g) / d + 4;
			return new Vector3(h / 6, s, l);
		}

		public static Color HSLToRGB(Vector3 hsl, float a)
		{
			float q = hsl.z < 0.5f ? hsl.z * (1 + hsl.y) : hsl.z + hsl.y - hsl.z * hsl.y, p = 2 * hsl.z - q;
			return new Color(Hue(p, q, hsl.x + 1 / 3f), Hue(p, q, hsl.x), Hue(p, q, hsl.x - 1 / 3f), a);
		}

		static float Hue(float p, float q, float t)
		{
			t = Mathf.Repeat(t, 1);
			return t < 1 / 6f ? p + (q - p) * 6 * t : t < 0.5f ? q : t < 2 / 3f ? p + (q - p) * (2 / 3f - t) * 6 : p;
		}

		// type 0 None, 1 ByColor, 2 ByRange, read from the properties named prefix + KeyColor, Threshold, Boost, Angle, RangeMin, RangeMax.
		public static float SelectionWeight(Material material, string prefix, Color c, int type)
		{
			if (type == 1)
			{
				Color k = material.GetColor(prefix + "KeyColor");
				float d = Vector3.Distance(new Vector3(c.r, c.g, c.b), new Vector3(k.r, k.g, k.b));
				return Mathf.Clamp01(material.GetFloat(prefix + "Boost") * (1 - d * (6 - material.GetFloat(prefix + "Threshold"))));
			}
			if (type != 2) return 1;
			float h = Mathf.Abs(Mathf.Repeat(RGBToHSL(c).x - material.GetFloat(prefix + "Angle") + 0.5f, 1) - 0.5f);
			return Mathf.Clamp01(1 - 2 * h / (material.GetFloat(prefix + "RangeMax") - material.GetFloat(prefix + "RangeMin")));
		}
	}
}
