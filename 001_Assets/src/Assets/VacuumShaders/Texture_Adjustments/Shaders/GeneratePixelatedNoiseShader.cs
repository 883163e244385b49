using UnityEngine;

namespace VacuumShaders.TextureAdjustments
{
	// "Hidden/VacuumShaders/Texture Adjustments/GeneratePixelatedNoise": a random value per cell of _Scale, coloured by _ColorMode.
	public class GeneratePixelatedNoiseShader : GenerateShader
	{
		public GeneratePixelatedNoiseShader()
		{
			name = "Hidden/VacuumShaders/Texture Adjustments/GeneratePixelatedNoise";
		}

		public override Color Fragment(Material material, int pass, Vector2 uv)
		{
			Vector2 scale = material.GetVector("_Scale");
			if (material.GetFloat("_SquareAspectRation") == 1)
				scale.y *= (float)material.mainTexture.height / material.mainTexture.width;

			Vector2 p = uv * scale + (Vector2)material.GetVector("_Offset");
			float v = ShaderTools.Random(new Vector2(Mathf.Floor(p.x), Mathf.Floor(p.y)));

			return NoiseColor(material, v, "_Color1", "_Color2", "_GradientTexture");
		}
	}
}
