using UnityEngine;

namespace VacuumShaders.TextureAdjustments
{
	// "Hidden/VacuumShaders/Texture Adjustments/GenerateGradientNoise": fractal Perlin noise, tiling where fixed, coloured by _ColorMode.
	public class GenerateGradientNoiseShader : GenerateShader
	{
		public GenerateGradientNoiseShader()
		{
			name = "Hidden/VacuumShaders/Texture Adjustments/GenerateGradientNoise";
		}

		public override Color Fragment(Material material, int pass, Vector2 uv)
		{
			Vector2 scale = material.GetVector("_V_TA_Noise_Scale");
			Vector2 p = uv * scale + (Vector2)material.GetVector("_V_TA_Noise_Scroll");
			bool isFixed = material.GetFloat("_V_TA_Noise_IsFixed") == 1;

			float sum = 0, weight = 1, total = 0;
			for (int i = 0; i < material.GetInt("_V_TA_Noise_Octaves"); i++)
			{
				sum += weight * Perlin(p, isFixed ? scale : Vector2.zero, i);
				total += weight;
				p *= 2; scale *= 2; weight *= 0.5f;
			}

			float v = total > 0 ? sum / total * 0.7071f + 0.5f : 0.5f;
			v = Mathf.Clamp01(Mathf.Pow(Mathf.Clamp01(v), material.GetFloat("_V_TA_Noise_Power")) + material.GetFloat("_V_TA_Noise_Offset"));

			return NoiseColor(material, v, "_V_TA_Noise_Color1", "_V_TA_Noise_Color2", "_V_TA_Noise_GradientTexture");
		}

		// Gradient noise in -0.71..0.71; its lattice repeats every period where period is not zero.
		static float Perlin(Vector2 _p, Vector2 _period, float _seed)
		{
			float ix = Mathf.Floor(_p.x), iy = Mathf.Floor(_p.y), fx = _p.x - ix, fy = _p.y - iy;
			float ux = fx * fx * fx * (fx * (fx * 6 - 15) + 10), uy = fy * fy * fy * (fy * (fy * 6 - 15) + 10);

			float bottom = Mathf.Lerp(Corner(ix, iy, fx, fy, _period, _seed), Corner(ix + 1, iy, fx - 1, fy, _period, _seed), ux);
			float top = Mathf.Lerp(Corner(ix, iy + 1, fx, fy - 1, _period, _seed), Corner(ix + 1, iy + 1, fx - 1, fy - 1, _period, _seed), ux);
			return Mathf.Lerp(bottom, top, uy);
		}

		static float Corner(float _x, float _y, float _dx, float _dy, Vector2 _period, float _seed)
		{
			if (_period.x > 0) _x = Mathf.Repeat(_x, _period.x);
			if (_period.y > 0) _y = Mathf.Repeat(_y, _period.y);

			float a = ShaderTools.Random(new Vector2(_x, _y), _seed) * 2 * Mathf.PI;
			return Mathf.Cos(a) * _dx + Mathf.Sin(a) * _dy;
		}
	}
}
