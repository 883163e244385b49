using UnityEngine;
using VacuumShaders.TextureAdjustments;

namespace VacuumShaders.TextureExtensions
{
	public static class RenderTextureToTexture2D
	{
		public static void ToTexture2D(this RenderTexture _renderTexture, ref Texture2D _dstTexture)
		{
			if (_dstTexture == null || _dstTexture.width != _renderTexture.width || _dstTexture.height != _renderTexture.height)
			{
				if (_dstTexture != null)
					Object.DestroyImmediate(_dstTexture);

				_dstTexture = TextureAdjustments.TextureAdjustments.CreateTexture2D(_renderTexture.width, _renderTexture.height);
			}

			RenderTexture activeRenderTexture = RenderTexture.active;
			RenderTexture.active = _renderTexture;

			_dstTexture.ReadPixels(new Rect(0, 0, _renderTexture.width, _renderTexture.height), 0, 0);
			_dstTexture.Apply();

			RenderTexture.active = activeRenderTexture;
		}
	}

	public static class TextureResizePro
	{
		public static void ResizePro(this Texture2D _srcTexture, int _width, int _height, out Texture2D _dstTexture, bool _mipmaps)
		{
			RenderTexture renderTexture = TextureAdjustments.TextureAdjustments.CreateTemporaryRenderTexture(_width, _height);
			renderTexture.Create();
			renderTexture.name = _srcTexture.name;

			TextureAdjustments.TextureAdjustments.Blit(_srcTexture, renderTexture);

			_dstTexture = TextureAdjustments.TextureAdjustments.CreateTexture2D(_width, _height, _mipmaps);
			renderTexture.ToTexture2D(ref _dstTexture);

			RenderTexture.ReleaseTemporary(renderTexture);
		}
	}
}
