using UnityEngine;

namespace VacuumShaders.TextureAdjustments
{
	// "Channel Invert": inverts the channels set in _Channels.
	public class ChannelInvertShader : Shader
	{
		public ChannelInvertShader()
		{
			name = "Hidden/VacuumShaders/Texture Adjustments/Channel Invert";
		}

		public override Color Fragment(Material material, int pass, Vector2 uv)
		{
			Color c = tex2D(material, "_MainTex", uv);
			Vector4 channels = material.GetVector("_Channels");
			for (int i = 0; i < 4; i++)
				c[i] = Mathf.Lerp(c[i], 1 - c[i], channels[i]);
			return c;
		}
	}
}
