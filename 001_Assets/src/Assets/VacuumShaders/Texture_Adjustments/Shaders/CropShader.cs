using UnityEngine;

namespace VacuumShaders.TextureAdjustments
{
	// "Hidden/VacuumShaders/Texture Adjustments/Crop": _MainTex at uv * _MainTexTilling + _MainTexOffset.
	public class CropShader : Shader
	{
		public CropShader()
		{
			name = "Hidden/VacuumShaders/Texture Adjustments/Crop";
		}

		public override Color Fragment(Material material, int pass, Vector2 uv)
		{
			return tex2D(material, "_MainTex", uv * (Vector2)material.GetVector("_MainTexTilling") + (Vector2)material.GetVector("_MainTexOffset"));
		}
	}
}
