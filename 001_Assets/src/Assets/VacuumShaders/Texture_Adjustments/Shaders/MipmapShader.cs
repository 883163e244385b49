using UnityEngine;

namespace VacuumShaders.TextureAdjustments
{
	// "Hidden/VacuumShaders/Texture Adjustments/Mipmap": _MainTex at mip level _V_TA_Mipmap.
	public class MipmapShader : Shader
	{
		public MipmapShader()
		{
			name = "Hidden/VacuumShaders/Texture Adjustments/Mipmap";
		}

		public override Color Fragment(Material material, int pass, Vector2 uv)
		{
			return tex2D(material, "_MainTex", uv, (int)material.GetFloat("_V_TA_Mipmap"));
		}
	}
}
