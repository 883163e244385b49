using UnityEngine;

namespace VacuumShaders.TextureAdjustments
{
	// "Hidden/VacuumShaders/Texture Adjustments/Twirl": uv turned about the pivot by strength degrees per unit of distance.
	public class TwirlShader : Shader
	{
		public TwirlShader()
		{
			name = "Hidden/VacuumShaders/Texture Adjustments/Twirl";
		}

		public override Color Fragment(Material material, int pass, Vector2 uv)
		{
			Vector2 pivot = material.GetVector("_V_TA_Twirl_PivotPoint"), d = uv - pivot;
			uv = pivot + ShaderTools.Rotate(d, material.GetFloat("_V_TA_Twirl_Strength") * d.magnitude);
			return tex2D(material, "_MainTex", ShaderTools.TilingOffset(uv, material.GetVector("_V_TA_Twirl_ST")));
		}
	}
}
