using System;
using UnityEngine;

namespace VacuumShaders.TextureAdjustments
{
	[Serializable]
	public class Adjust_EdgeExtend : AdjustmentBase
	{
		public static string shaderName = "Hidden/VacuumShaders/Texture Adjustments/Edge Extend";
		private static Material material = null;

		#region General
		public override ADJUSTMENT_TYPE GetAdjustmentType()
		{
			return ADJUSTMENT_TYPE.EdgeExtend;
		}

		[HideInInspector] public int left = 0;
		[HideInInspector] public int right = 0;
		[HideInInspector] public int top = 0;
		[HideInInspector] public int bottom = 0;
		#endregion

		#region Construct
		public Adjust_EdgeExtend(bool enabled = true)
		{
			Reset(enabled);
		}

		public Adjust_EdgeExtend(Adjust_EdgeExtend _right)
		{
			CopyFrom(_right);
		}

		public void CopyFrom(Adjust_EdgeExtend _right)
		{
			if (_right == null)
			{
				Reset(false);
				return;
			}

			this.isEnabled = _right.isEnabled;
			CopyAlpha(_right);
			CopyIncludeChannel(_right);

			this.left = _right.left;
			this.right = _right.right;
			this.top = _right.top;
			this.bottom = _right.bottom;
		}

		public override string GetAdjustmentName()
		{
			return "Edge Extend";
		}

		public override string GetAdjustmentShaderName()
		{
			return shaderName;
		}
		#endregion

		#region Reset
		public override void Reset(bool _enabled = true)
		{
			base.Reset(_enabled);

			left = 0;
			right = 0;
			top = 0;
			bottom = 0;
		}
		#endregion

		#region Apply
		public override void Apply(Texture _srcTexture, ref RenderTexture _dstTexture, bool _dstTextureIsTemporary)
		{
			if (!InitMaterial(_srcTexture, ref material, shaderName) || material == null)
				return;

			material.SetVector("_V_TA_EdgeExtend", new Vector4(Mathf.Max(left, 0), Mathf.Max(bottom, 0), Mathf.Max(right, 0), Mathf.Max(top, 0)));

			EdgeExtend(_srcTexture, ref _dstTexture, _dstTextureIsTemporary);
		}

		void EdgeExtend(Texture _srcTexture, ref RenderTexture _dstTexture, bool _dstTextureIsTemporary)
		{
			if (!isEnabled || (left <= 0 && right <= 0 && top <= 0 && bottom <= 0))
			{
				if (_srcTexture != _dstTexture)
					Copy(_srcTexture, ref _dstTexture, _dstTextureIsTemporary);
				return;
			}

			int newWidth = _srcTexture.width + Mathf.Max(left, 0) + Mathf.Max(right, 0);
			int newHeight = _srcTexture.height + Mathf.Max(top, 0) + Mathf.Max(bottom, 0);

			RenderTexture activeRenderTexture = RenderTexture.active;
			RenderTexture.active = null;

			if (_srcTexture == _dstTexture)
			{
				RenderTexture rTempResized = TextureAdjustments.CreateTemporaryRenderTexture(newWidth, newHeight);
				rTempResized.Create();

				TextureAdjustments.Blit(_srcTexture, rTempResized, material, -1);

				InitRenderTexture(this, ref _dstTexture, _dstTextureIsTemporary, newWidth, newHeight, _srcTexture.name, _srcTexture.wrapMode);
				TextureAdjustments.Blit(rTempResized, _dstTexture);

				RenderTexture.ReleaseTemporary(rTempResized);
			}
			else
			{
				InitRenderTexture(this, ref _dstTexture, _dstTextureIsTemporary, newWidth, newHeight, _srcTexture.name, _srcTexture.wrapMode);
				TextureAdjustments.Blit(_srcTexture, _dstTexture, material, -1);
			}

			RenderTexture.active = activeRenderTexture;
		}
		#endregion
	}
}
