using UnityEngine;

namespace VacuumShaders.TextureAdjustments
{
	// "Channel Import": takes the enabled channels from channels of the source texture.
	public class ChannelImportShader : Shader
	{
		public ChannelImportShader()
		{
			name = "Hidden/VacuumShaders/Texture Adjustments/Channel Import";
		}

		public override Color Fragment(Material material, int pass, Vector2 uv)
		{
			Color c = tex2D(material, "_MainTex", uv), s = tex2D(material, "_V_TA_ChannelImport_SourceTexture", uv);
			Vector4 enabled = material.GetVector("_ChannelsEnabled");
			string[] index = { "_Red", "_Green", "_Blue", "_Alpha" };
			for (int i = 0; i < 4; i++)
				if (enabled[i] == 1) c[i] = s[material.GetInt(index[i])];
			return c;
		}
	}
}
