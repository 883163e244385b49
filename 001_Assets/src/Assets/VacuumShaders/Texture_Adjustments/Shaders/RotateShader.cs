using UnityEngine;

namespace VacuumShaders.TextureAdjustments
{
	// "Hidden/VacuumShaders/Texture Adjustments/Rotate": turns the picture by _Angle (0, 90, -90 or 180 degrees).
	public class RotateShader : Shader
	{
		public RotateShader()
		{
			name = "Hidden/VacuumShaders/Texture Adjustments/Rotate";
		}

		public override Color Fragment(Material material, int pass, Vector2 uv)
		{
			switch ((int)material.GetFloat("_Angle"))
			{
				case 90: uv = new Vector2(uv.y, 1 - uv.x); break;
				case -90: uv = new Vector2(1 - uv.y, uv.x); break;
				case 180: uv = new Vector2(1 - uv.x, 1 - uv.y); break;
			}
			return tex2D(material, "_MainTex", uv);
		}
	}
}
