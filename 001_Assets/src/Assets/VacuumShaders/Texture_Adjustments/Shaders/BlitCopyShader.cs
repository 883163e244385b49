using UnityEngine;

namespace VacuumShaders.TextureAdjustments
{
	// "Hidden/VacuumShaders/Texture Adjustments/BlitCopy": copies _MainTex.
	public class BlitCopyShader : Shader
	{
		public BlitCopyShader()
		{
			name = "Hidden/VacuumShaders/Texture Adjustments/BlitCopy";
		}

		public override Color Fragment(Material material, int pass, Vector2 uv)
		{
			return tex2D(material, "_MainTex", uv);
		}
	}
}
