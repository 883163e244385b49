using UnityEngine;

namespace VacuumShaders.TextureAdjustments
{
	// "Include Channel": the adjusted texture's channels set in _Channels, the source's elsewhere.
	public class IncludeChannelShader : Shader
	{
		public IncludeChannelShader()
		{
			name = "Hidden/VacuumShaders/Texture Adjustments/Include Channel";
		}

		public override Color Fragment(Material material, int pass, Vector2 uv)
		{
			Color c = tex2D(material, "_MainTex", uv), adjusted = tex2D(material, "_AdjustedTexture", uv);
			Vector4 channels = material.GetVector("_Channels");
			for (int i = 0; i < 4; i++)
				c[i] = Mathf.Lerp(c[i], adjusted[i], channels[i]);
			return c;
		}
	}
}
