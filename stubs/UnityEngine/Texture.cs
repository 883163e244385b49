// Stand-in for the Unity engine (textures): not Unity's code, only the members that the project calls.
// A texture holds its pixels as Color in memory, row 0 at the bottom as in Unity.
using System;
using System.Collections.Generic;
using System.IO;
using BigGustave;

namespace UnityEngine
{
	public enum TextureWrapMode { Repeat, Clamp, Mirror }
	public enum FilterMode { Point, Bilinear }
	public enum TextureFormat { RGBA32 = 4, ARGB32 = 5 }
	public enum RenderTextureFormat { ARGB32 = 0, Default = 7 }
	public enum RenderTextureReadWrite { Default, Linear }

	public class Texture : Object
	{
		int _width, _height;
		// mips[0] holds the pixels; a texture with a mip chain holds the smaller levels after it.
		internal Color[][] mips;

		public virtual int width { get { return _width; } set { _width = value; } }
		public virtual int height { get { return _height; } set { _height = value; } }
		public TextureWrapMode wrapMode { get; set; } = TextureWrapMode.Repeat;
		public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
		public int anisoLevel { get; set; } = 1;

		protected void Allocate(int w, int h)
		{
			_width = Math.Max(1, w);
			_height = Math.Max(1, h);
			mips = new[] { new Color[_width * _height] };
		}

		internal Color[] pixels { get { return mips[0]; } }

		internal void SetPixelData(Color[] data, bool buildMips)
		{
			mips = new[] { data };
			if (!buildMips) return;

			List<Color[]> chain = new List<Color[]> { data };
			int w = _width, h = _height;
			while (w > 1 || h > 1)
			{
				int nw = Math.Max(1, w / 2), nh = Math.Max(1, h / 2);
				Color[] src = chain[chain.Count - 1], dst = new Color[nw * nh];
				for (int y = 0; y < nh; y++)
					for (int x = 0; x < nw; x++)
					{
						int x0 = Math.Min(x * 2, w - 1), x1 = Math.Min(x * 2 + 1, w - 1);
						int y0 = Math.Min(y * 2, h - 1), y1 = Math.Min(y * 2 + 1, h - 1);
						dst[x + y * nw] = (src[x0 + y0 * w] + src[x1 + y0 * w] + src[x0 + y1 * w] + src[x1 + y1 * w]) * 0.25f;
					}
				chain.Add(dst);
				w = nw; h = nh;
			}
			mips = chain.ToArray();
		}

		// Samples the texture at uv (0..1) under its wrap mode: bilinear, or the nearest pixel when filterMode is Point.
		public Color GetPixelBilinear(float u, float v, int mipLevel = 0)
		{
			int level = Mathf.Clamp(mipLevel, 0, mips.Length - 1);
			int w = Math.Max(1, _width >> level), h = Math.Max(1, _height >> level);
			Color[] data = mips[level];

			if (filterMode == FilterMode.Point)
				return data[Wrap(Mathf.FloorToInt(u * w), w) + Wrap(Mathf.FloorToInt(v * h), h) * w];

			// Weights in steps of 1/256, as a GPU's 8-bit sub-texel precision: a texel centre samples that texel alone.
			float x = (float)Math.Round((u * w - 0.5f) * 256) / 256, y = (float)Math.Round((v * h - 0.5f) * 256) / 256;
			int ix = Mathf.FloorToInt(x), iy = Mathf.FloorToInt(y);
			float fx = x - ix, fy = y - iy;
			int x0 = Wrap(ix, w), x1 = Wrap(ix + 1, w), y0 = Wrap(iy, h), y1 = Wrap(iy + 1, h);

			Color bottom = Color.LerpUnclamped(data[x0 + y0 * w], data[x1 + y0 * w], fx);
			Color top = Color.LerpUnclamped(data[x0 + y1 * w], data[x1 + y1 * w], fx);
			return Color.LerpUnclamped(bottom, top, fy);
		}

		internal int Wrap(int i, int size)
		{
			switch (wrapMode)
			{
				case TextureWrapMode.Clamp:
					return Mathf.Clamp(i, 0, size - 1);
				case TextureWrapMode.Mirror:
					{
						int period = size * 2;
						int m = ((i % period) + period) % period;
						return m < size ? m : period - 1 - m;
					}
				default:
					return ((i % size) + size) % size;
			}
		}
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain) : this(width, height, textureFormat, mipChain, false) { }
		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain, bool linear)
		{
			Allocate(width, height);
		}

		public bool Reinitialize(int width, int height)
		{
			Allocate(width, height);
			return true;
		}

		public void SetPixels(Color[] colors)
		{
			if (colors == null || colors.Length != width * height) throw new ArgumentException("SetPixels: the array's size must be width * height");
			mips[0] = (Color[])colors.Clone();
		}

		public Color[] GetPixels() { return (Color[])pixels.Clone(); }

		public Color32[] GetPixels32()
		{
			Color32[] result = new Color32[pixels.Length];
			for (int i = 0; i < result.Length; i++) result[i] = pixels[i];
			return result;
		}

		public void Apply() { }

		// Reads the rectangle of RenderTexture.active into this texture at (destX, destY).
		public void ReadPixels(Rect source, int destX, int destY)
		{
			RenderTexture rt = RenderTexture.active;
			if (rt == null) throw new InvalidOperationException("ReadPixels: RenderTexture.active is null");

			for (int y = 0; y < (int)source.height; y++)
				for (int x = 0; x < (int)source.width; x++)
				{
					int sx = (int)source.x + x, sy = (int)source.y + y, dx = destX + x, dy = destY + y;
					if (sx < rt.width && sy < rt.height && dx < width && dy < height)
						pixels[dx + dy * width] = rt.pixels[sx + sy * rt.width];
				}
		}
	}

	public class Texture3D : Texture
	{
		public int depth { get; private set; }

		public Texture3D(int width, int height, int depth, TextureFormat textureFormat, bool mipChain)
		{
			this.depth = depth;
			this.width = width;
			this.height = height;
			mips = new[] { new Color[width * height * depth] };
		}

		// Pixel (x, y, z) is colors[x + y * width + z * width * height].
		public void SetPixels(Color[] colors) { mips[0] = (Color[])colors.Clone(); }

		public void Apply() { }

		public Color GetPixelBilinear(float u, float v, float w)
		{
			float x = u * width - 0.5f, y = v * height - 0.5f, z = w * depth - 0.5f;
			int ix = Mathf.FloorToInt(x), iy = Mathf.FloorToInt(y), iz = Mathf.FloorToInt(z);
			float fx = x - ix, fy = y - iy, fz = z - iz;

			Color result = Color.clear;
			for (int k = 0; k < 8; k++)
			{
				int dx = k & 1, dy = (k >> 1) & 1, dz = (k >> 2) & 1;
				float weight = (dx == 1 ? fx : 1 - fx) * (dy == 1 ? fy : 1 - fy) * (dz == 1 ? fz : 1 - fz);
				int px = Wrap(ix + dx, width), py = Wrap(iy + dy, height), pz = Wrap(iz + dz, depth);
				result += pixels[px + py * width + pz * width * height] * weight;
			}
			return result;
		}
	}

	public class RenderTexture : Texture
	{
		public static RenderTexture active { get; set; }

		public bool useMipMap { get; set; }

		public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default) { }
		public RenderTexture(int width, int height, int depth, RenderTextureFormat format) : this(width, height, depth, format, RenderTextureReadWrite.Default) { }
		public RenderTexture(int width, int height, int depth, RenderTextureFormat format, RenderTextureReadWrite readWrite)
		{
			Allocate(width, height);
			wrapMode = TextureWrapMode.Clamp;
		}

		public static RenderTexture GetTemporary(int width, int height, int depthBuffer = 0, RenderTextureFormat format = RenderTextureFormat.Default, RenderTextureReadWrite readWrite = RenderTextureReadWrite.Default)
		{
			return new RenderTexture(width, height, depthBuffer, format, readWrite);
		}

		// A released texture keeps its pixels, as nothing reuses it here.
		public static void ReleaseTemporary(RenderTexture temp) { }

		public bool Create() { return true; }
		public void Release() { }
		public void DiscardContents() { }
	}

	public static class ImageConversion
	{
		public static bool LoadImage(this Texture2D tex, byte[] data)
		{
			Png png = Png.Open(data);
			tex.Reinitialize(png.Width, png.Height);
			Color[] colors = new Color[png.Width * png.Height];
			for (int y = 0; y < png.Height; y++)
				for (int x = 0; x < png.Width; x++)
				{
					Pixel p = png.GetPixel(x, png.Height - 1 - y);
					colors[x + y * png.Width] = new Color32(p.R, p.G, p.B, p.A);
				}
			tex.SetPixels(colors);
			return true;
		}

		public static byte[] EncodeToPNG(this Texture2D tex)
		{
			PngBuilder builder = PngBuilder.Create(tex.width, tex.height, true);
			Color32[] colors = tex.GetPixels32();
			for (int y = 0; y < tex.height; y++)
				for (int x = 0; x < tex.width; x++)
				{
					Color32 c = colors[x + y * tex.width];
					builder.SetPixel(new Pixel(c.r, c.g, c.b, c.a, false), x, tex.height - 1 - y);
				}
			using (MemoryStream stream = new MemoryStream())
			{
				builder.Save(stream);
				return stream.ToArray();
			}
		}
	}
}
