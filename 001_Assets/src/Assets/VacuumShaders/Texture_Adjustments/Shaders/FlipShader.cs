using UnityEngine;

namespace VacuumShaders.TextureAdjustments
{
	// "Hidden/VacuumShaders/Texture Adjustments/Flip": mirrors u where _Flip.x is 1, v where _Flip.y is 1.
	public class FlipShader : Shader
	{
		public FlipShader()
		{
			name = "Hidden/VacuumShaders/Texture Adjustments/Flip";
		}

		public override Color Fragment(Material material, int pass, Vector2 uv)
		{
			Vector4 flip = material.GetVector("_Flip");
			return tex2D(material, "_MainTex", new Vector2(flip.x == 1 ? 1 - uv.x : uv.x, flip.y == 1 ? 1 - uv.y : uv.y));
		}
	}
}
