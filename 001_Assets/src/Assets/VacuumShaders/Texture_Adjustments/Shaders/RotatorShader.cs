using UnityEngine;

namespace VacuumShaders.TextureAdjustments
{
	// "Hidden/VacuumShaders/Texture Adjustments/Rotator": uv turned about the pivot, then tiled and offset.
	public class RotatorShader : Shader
	{
		public RotatorShader()
		{
			name = "Hidden/VacuumShaders/Texture Adjustments/Rotator";
		}

		public override Color Fragment(Material material, int pass, Vector2 uv)
		{
			Vector2 pivot = material.GetVector("_V_TA_Rotator_PivotPoint");
			uv = pivot + ShaderTools.Rotate(uv - pivot, -material.GetFloat("_V_TA_Rotator_Angle"));
			return tex2D(material, "_MainTex", ShaderTools.TilingOffset(uv, material.GetVector("_V_TA_Rotator_ST")));
		}
	}
}
