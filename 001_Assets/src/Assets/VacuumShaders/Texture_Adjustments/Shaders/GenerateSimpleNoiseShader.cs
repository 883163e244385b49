using UnityEngine;

namespace VacuumShaders.TextureAdjustments
{
	// "Hidden/VacuumShaders/Texture Adjustments/GenerateSimpleNoise": a random value per source pixel, grey or per channel.
	public class GenerateSimpleNoiseShader : Shader
	{
		public GenerateSimpleNoiseShader()
		{
			name = "Hidden/VacuumShaders/Texture Adjustments/GenerateSimpleNoise";
		}

		public override Color Fragment(Material material, int pass, Vector2 uv)
		{
			Texture source = material.mainTexture;
			Vector2 pixel = new Vector2(Mathf.Floor(uv.x * source.width), Mathf.Floor(uv.y * source.height));

			float r = ShaderTools.Random(pixel);
			if (material.GetFloat("V_TA_SimpleNoise_Monochromatic") == 1)
				return new Color(r, r, r, 1);

			return new Color(r, ShaderTools.Random(pixel, 1), ShaderTools.Random(pixel, 2), 1);
		}
	}
}
