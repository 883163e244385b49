using UnityEngine;

namespace VacuumShaders.TextureAdjustments
{
	// "Levels": input range, gamma and output range per channel.
	public class LevelsShader : Shader
	{
		public LevelsShader()
		{
			name = "Hidden/VacuumShaders/Texture Adjustments/Levels";
		}

		public override Color Fragment(Material material, int pass, Vector2 uv)
		{
			Color c = tex2D(material, "_MainTex", uv);
			Vector4 inMin = material.GetVector("_V_TA_Levels_InputMin"), inMax = material.GetVector("_V_TA_Levels_InputMax");
			Vector4 gamma = material.GetVector("_V_TA_Levels_InputGamma");
			Vector4 outMin = material.GetVector("_V_TA_Levels_OutputMin"), outMax = material.GetVector("_V_TA_Levels_OutputMax");
			for (int i = 0; i < 4; i++)
			{
				float v = Mathf.Pow(inMax[i] == inMin[i] ? (c[i] < inMin[i] ? 0 : 1) : Mathf.Clamp01((c[i] - inMin[i]) / (inMax[i] - inMin[i])), 1 / gamma[i]);
				c[i] = outMin[i] + (outMax[i] - outMin[i]) * v;
			}
			return c;
		}
	}
}
