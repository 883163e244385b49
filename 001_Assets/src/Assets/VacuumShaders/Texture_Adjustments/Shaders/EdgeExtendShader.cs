using UnityEngine;

namespace VacuumShaders.TextureAdjustments
{
	// "Hidden/VacuumShaders/Texture Adjustments/Edge Extend": the source on a canvas grown by (left, bottom, right, top) pixels, edges extended.
	public class EdgeExtendShader : Shader
	{
		public EdgeExtendShader()
		{
			name = "Hidden/VacuumShaders/Texture Adjustments/Edge Extend";
		}

		public override Color Fragment(Material material, int pass, Vector2 uv)
		{
			Vector4 e = material.GetVector("_V_TA_EdgeExtend");
			float w = material.mainTexture.width, h = material.mainTexture.height;
			float u = Mathf.Clamp((uv.x * (w + e.x + e.z) - e.x) / w, 0.5f / w, 1 - 0.5f / w);
			float v = Mathf.Clamp((uv.y * (h + e.y + e.w) - e.y) / h, 0.5f / h, 1 - 0.5f / h);
			return tex2D(material, "_MainTex", new Vector2(u, v));
		}
	}
}
