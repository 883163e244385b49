using UnityEngine;

namespace VacuumShaders.TextureAdjustments
{
	// "Hidden/VacuumShaders/Texture Adjustments/Tiling and Offset": _MainTex at uv * ST.xy + ST.zw.
	public class TilingOffsetShader : Shader
	{
		public TilingOffsetShader()
		{
			name = "Hidden/VacuumShaders/Texture Adjustments/Tiling and Offset";
		}

		public override Color Fragment(Material material, int pass, Vector2 uv)
		{
			return tex2D(material, "_MainTex", ShaderTools.TilingOffset(uv, material.GetVector("_V_TA_TilingOffset_ST")));
		}
	}
}
