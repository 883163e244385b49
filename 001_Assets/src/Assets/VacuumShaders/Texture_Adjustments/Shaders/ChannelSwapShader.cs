using UnityEngine;

namespace VacuumShaders.TextureAdjustments
{
	// "Channel Swap": each channel takes a channel of the picture, inverted or not, or one or zero.
	public class ChannelSwapShader : Shader
	{
		public ChannelSwapShader()
		{
			name = "Hidden/VacuumShaders/Texture Adjustments/Channel Swap";
		}

		public override Color Fragment(Material material, int pass, Vector2 uv)
		{
			Color c = tex2D(material, "_MainTex", uv), o = c;
			string[] index = { "_Red", "_Green", "_Blue", "_Alpha" };
			for (int i = 0; i < 4; i++)
			{
				int k = material.GetInt(index[i]);
				o[i] = k >= 8 ? 9 - k : k % 2 == 0 ? c[k / 2] : 1 - c[k / 2];
			}
			return o;
		}
	}
}
