using System;
using System.Linq;
using UnityEngine;
using VacuumShaders.TextureAdjustments;
using Xunit;

public class CanvasBlurAdjustmentTests
{
	static Texture2D Tex(int w, int h, Func<int, int, Color> f, TextureWrapMode wrap = TextureWrapMode.Clamp)
	{
		Texture2D t = new Texture2D(w, h) { wrapMode = wrap };
		t.SetPixels(Enumerable.Range(0, w * h).Select(i => f(i % w, i / w)).ToArray());
		return t;
	}

	static Color Id(int x, int y) { return new Color(x / 8f, y / 8f, 0.5f, 1); }

	static Texture2D Run(AdjustmentBase a, Texture2D src)
	{
		Texture2D dst = null;
		a.Apply(src, ref dst);
		return dst;
	}

	static Color At(Texture2D t, int x, int y) { return t.GetPixels()[x + y * t.width]; }

	static void Near(Color e, Color a)
	{
		for (int i = 0; i < 4; i++)
			Assert.True(Math.Abs(e[i] - a[i]) < 0.01f, "expected " + e + " got " + a);
	}

	static void Size(Texture2D t, int w, int h) { Assert.Equal(w, t.width); Assert.Equal(h, t.height); }

	[Fact]
	public void Crop()
	{
		Texture2D src = Tex(8, 8, Id);
		Texture2D o = Run(new Adjust_Crop(), src);
		Size(o, 4, 4);
		Near(Id(2, 2), At(o, 0, 0));
		Near(Id(5, 4), At(o, 3, 2));

		Texture2D block = Tex(8, 8, (x, y) => x >= 2 && x <= 4 && y >= 1 && y <= 2 ? Id(x, y) : new Color(1, 1, 1, 0));
		o = Run(new Adjust_Crop { cropBy = Adjust_Crop.CROP_BY.Alpha }, block);
		Size(o, 3, 2);
		Near(Id(2, 1), At(o, 0, 0));
		Near(Id(4, 2), At(o, 2, 1));

		Texture2D keyed = Tex(8, 8, (x, y) => x >= 1 && x <= 4 && y >= 3 && y <= 6 ? Id(x, y) : Color.white);
		o = Run(new Adjust_Crop { cropBy = Adjust_Crop.CROP_BY.Color }, keyed);
		Size(o, 4, 4);
		Near(Id(1, 3), At(o, 0, 0));
		Near(Id(4, 6), At(o, 3, 3));

		Texture2D all = null;
		TextureAdjustments.RenderAll(src, ref all, new Adjust_Crop { offsetX = 0, offsetY = 0 }, new Adjust_Flip { horizontal = true });
		Size(all, 4, 4);
		Near(Id(7, 1), At(all, 0, 1));
		TextureAdjustments.RenderAll(block, ref all, new Adjust_Crop { cropBy = Adjust_Crop.CROP_BY.Alpha });
		Size(all, 3, 2);
		Near(Id(3, 2), At(all, 1, 1));

		TextureAdjustments.RenderAll(src, ref all, new Adjust_Crop(false));
		Size(all, 8, 8);
	}

	[Fact]
	public void Flip()
	{
		Texture2D src = Tex(2, 2, Id);
		Texture2D o = Run(new Adjust_Flip { horizontal = true }, src);
		Near(Id(1, 0), At(o, 0, 0));
		o = Run(new Adjust_Flip { horizontal = true, vertical = true }, src);
		Near(Id(1, 1), At(o, 0, 0));
		Near(Id(0, 1), At(o, 1, 0));
	}

	[Fact]
	public void Rotator()
	{
		Texture2D src = Tex(2, 2, Id);
		Texture2D o = Run(new Adjust_Rotator { angle = 90 }, src);
		Near(Id(0, 1), At(o, 0, 0));
		Near(Id(1, 1), At(o, 0, 1));
		o = Run(new Adjust_Rotator { angle = 90, pivotPoint = Vector2.zero, wrapMode = TextureWrapMode.Clamp }, src);
		Near(Id(0, 0), At(o, 1, 0));

		o = Run(new Adjust_Rotator { offset = new Vector2(0.5f, 0) }, src);
		Near(Id(0, 0), At(o, 1, 0));
		o = Run(new Adjust_Rotator { offset = new Vector2(0.5f, 0), wrapMode = TextureWrapMode.Clamp }, src);
		Near(Id(1, 0), At(o, 1, 0));
	}

	[Fact]
	public void Twirl()
	{
		Texture2D src = Tex(3, 3, Id);
		Texture2D o = Run(new Adjust_Twirl { strength = 90 / (Mathf.Sqrt(2) / 3) }, src);
		Near(Id(2, 0), At(o, 0, 0));
		Near(Id(0, 2), At(o, 2, 2));
		Near(Id(1, 1), At(o, 1, 1));
	}

	[Fact]
	public void Rotate()
	{
		Texture2D src = Tex(3, 2, Id);
		Texture2D o = Run(new Adjust_Rotate { angle = Adjust_Rotate.ANGLE._90_CCW }, src);
		Size(o, 2, 3);
		Near(Id(2, 1), At(o, 0, 2));
		Near(Id(0, 0), At(o, 1, 0));

		o = Run(new Adjust_Rotate { angle = Adjust_Rotate.ANGLE._180 }, src);
		Size(o, 3, 2);
		Near(Id(2, 1), At(o, 0, 0));

		TextureAdjustments.RenderAll(src, ref o, new Adjust_Rotate { angle = Adjust_Rotate.ANGLE._90_CW });
		Size(o, 2, 3);
		Near(Id(2, 0), At(o, 0, 0));
		Near(Id(0, 1), At(o, 1, 2));
	}

	[Fact]
	public void TilingOffset()
	{
		Texture2D src = Tex(2, 1, Id);
		Texture2D o = Run(new Adjust_TilingOffset { offset = new Vector2(0.5f, 0) }, src);
		Near(Id(1, 0), At(o, 0, 0));
		Near(Id(0, 0), At(o, 1, 0));
		o = Run(new Adjust_TilingOffset { offset = new Vector2(0.5f, 0), wrapMode = TextureWrapMode.Mirror }, src);
		Near(Id(1, 0), At(o, 1, 0));
	}

	[Fact]
	public void BlurGaussian()
	{
		Texture2D o = Run(new Adjust_BlurGaussian(), Tex(4, 4, (x, y) => x == 0 ? Color.white : Color.black));
		Size(o, 4, 4);
		float[] expected = { 11 / 16f, 5 / 16f, 1 / 16f, 0 };
		for (int x = 0; x < 4; x++)
			Near(new Color(expected[x], expected[x], expected[x], 1), At(o, x, 3));

		// Disabled, it leaves the source as it is, downsample or not.
		o = Run(new Adjust_BlurGaussian(false) { downSample = 1 }, Tex(8, 8, (x, y) => x % 2 == 0 ? Color.white : Color.black));
		Near(Color.white, At(o, 0, 0));
		Near(Color.black, At(o, 1, 0));
	}

	[Fact]
	public void BlurDirectional()
	{
		Texture2D o = Run(new Adjust_BlurDirectional { angle = Mathf.PI / 2, strength = 5, iterationCount = 2 }, Tex(2, 1, (x, y) => new Color(x, x, x, 1)));
		Near(new Color(0.0625f, 0.0625f, 0.0625f, 1), At(o, 0, 0));
		Near(new Color(0.9375f, 0.9375f, 0.9375f, 1), At(o, 1, 0));
	}

	[Fact]
	public void BlurGrainy()
	{
		Texture2D src = Tex(8, 8, (x, y) => (x + y) % 2 == 0 ? Color.white : Color.black, TextureWrapMode.Repeat);
		Adjust_BlurGrainy blur = new Adjust_BlurGrainy { radius = 3, samples = 16 };
		Color[] a = Run(blur, src).GetPixels(), b = Run(blur, src).GetPixels();
		Assert.Equal(a, b);
		Assert.InRange(a.Average(c => c.r), 0.4f, 0.6f);
		Assert.All(a, c => Assert.InRange(c.r, 0.1f, 0.9f));
	}

	[Fact]
	public void Pixelate()
	{
		Color Cell(int x, int y) { return new Color(x / 2 / 4f, y / 2 / 2f, 1, 1); }
		Texture2D src = Tex(8, 4, (x, y) => Cell(x, y));
		Adjust_Pixelate p = new Adjust_Pixelate { horizontalCount = 4, verticalCount = 1, squareAspectRatio = true, gridIntensity = 0.5f, gridColor = Color.black };
		Texture2D o = Run(p, src);
		Near(Cell(3, 3), At(o, 3, 3));
		Near(Cell(3, 2) * 0.5f + Color.black * 0.5f, At(o, 3, 2));
		Near(Cell(6, 1) * 0.5f + Color.black * 0.5f, At(o, 6, 1));

		p.gridSize = 0;
		o = Run(p, src);
		Near(Cell(6, 2), At(o, 6, 2));
	}

	[Fact]
	public void Mipmap()
	{
		Texture2D src = Tex(4, 4, (x, y) => new Color(x % 2, x < 2 ? 0 : 1, 0, 1));
		Texture2D o = Run(new Adjust_Mipmap { mipmap = 1, smooth = false }, src);
		Near(new Color(0.5f, 0, 0, 1), At(o, 0, 0));
		Near(new Color(0.5f, 1, 0, 1), At(o, 2, 3));

		o = Run(new Adjust_Mipmap { mipmap = 1 }, src);
		Near(new Color(0.5f, 0, 0, 1), At(o, 0, 0));
		Near(new Color(0.5f, 0.25f, 0, 1), At(o, 1, 0));
	}

	[Fact]
	public void EdgePadding()
	{
		Texture2D src = Tex(3, 3, (x, y) => y > 0 || x == 1 ? Color.clear : x == 0 ? Color.red : Color.blue);
		Texture2D o = Run(new Adjust_EdgePadding { dilate = Adjust_EdgePadding.DILATE._4way, size = 1 }, src);
		Near(Color.red, At(o, 0, 0));
		Near(new Color(0.5f, 0, 0.5f, 0), At(o, 1, 0));
		Near(new Color(0.5f, 0, 0.5f, 0), At(o, 1, 1));
		Near(Color.clear, At(o, 1, 2));

		o = Run(new Adjust_EdgePadding { size = 1 }, src);
		Near(new Color(0.5f, 0, 0.5f, 0), At(o, 1, 2));
	}

	[Fact]
	public void Noise()
	{
		Texture2D grey = Tex(4, 4, (x, y) => new Color(0.5f, 0.5f, 0.5f, 0.3f));
		Adjust_Noise n = new Adjust_Noise { strength = 0.2f };
		Color[] a = Run(n, grey).GetPixels();
		Assert.Equal(a, Run(n, grey).GetPixels());
		Assert.All(a, c => { Assert.Equal(c.r, c.g); Assert.InRange(c.r, 0.29f, 0.71f); Assert.Equal(0.3f, c.a, 2); });
		Assert.Contains(a, c => Math.Abs(c.r - 0.5f) > 0.02f);

		n.monochromatic = false;
		Assert.Contains(Run(n, grey).GetPixels(), c => c.r != c.g);

		n.luminance = 1;
		Assert.All(Run(n, Tex(2, 2, (x, y) => Color.white)).GetPixels(), c => Near(Color.white, c));
	}

	[Fact]
	public void Sharpen()
	{
		Texture2D o = Run(new Adjust_Sharpen { strength = 1 }, Tex(3, 1, (x, y) => new Color(x == 1 ? 0.5f : 0, 0, 0, 0.5f)));
		Near(new Color(0.75f, 0, 0, 0.5f), At(o, 1, 0));
		Near(new Color(0, 0, 0, 0.5f), At(o, 0, 0));
	}

	[Fact]
	public void TextureBombing()
	{
		Texture2D bomb = Tex(2, 2, (x, y) => new Color(1, 0, 0, 0.5f));
		Adjust_TextureBombing b = new Adjust_TextureBombing { texture = bomb, count = 2, scaleMinMax = new Vector2(0.5f, 0.5f), rotate = false };
		Texture2D o = Run(b, Tex(4, 4, (x, y) => new Color(0, 0, 0, 0.5f)));
		Assert.All(o.GetPixels(), c => Near(new Color(0.75f, 0, 0, 0.875f), c));

		b.texture = Tex(2, 2, (x, y) => Color.red);
		b.count = 1;
		b.scaleMinMax = new Vector2(2, 2);
		int covered = Run(b, Tex(8, 8, (x, y) => Color.black)).GetPixels().Count(c => c.r > 0.99f);
		Assert.InRange(covered, 1, 16);

		b = new Adjust_TextureBombing { texture = Tex(4, 4, Id), isFlipBook = true, hue = 1, color = 1, transparency = 1 };
		Assert.Equal(Run(b, bomb).GetPixels(), Run(b, bomb).GetPixels());

		b = new Adjust_TextureBombing { texture = Tex(16, 16, (x, y) => (x - 7.5f) * (x - 7.5f) + (y - 7.5f) * (y - 7.5f) < 64 ? Color.red : Color.clear), count = 1, rotate = false, randomSeed = 3 };
		Color[] px = Run(b, Tex(64, 32, (x, y) => Color.black)).GetPixels();
		int[] on = Enumerable.Range(0, px.Length).Where(i => px[i].r > 0.5f).ToArray();
		Assert.Equal(on.Max(i => i % 64) - on.Min(i => i % 64), on.Max(i => i / 64) - on.Min(i => i / 64));
	}

	[Fact]
	public void EdgeExtend()
	{
		Texture2D src = Tex(2, 2, Id, TextureWrapMode.Repeat);
		Adjust_EdgeExtend e = new Adjust_EdgeExtend { left = 1, top = 2 };
		Texture2D o = Run(e, src);
		Size(o, 3, 4);
		Near(Id(0, 0), At(o, 0, 0));
		Near(Id(1, 1), At(o, 2, 3));
		Near(Id(0, 1), At(o, 1, 1));

		Texture2D all = null;
		TextureAdjustments.RenderAll(src, ref all, new Adjust_EdgeExtend { right = 1 });
		Size(all, 3, 2);
		Near(Id(1, 0), At(all, 2, 0));

		Size(Run(new Adjust_EdgeExtend(false) { left = 1 }, src), 2, 2);
	}
}
