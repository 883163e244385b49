using System.Linq;
using UnityEngine;
using VacuumShaders.TextureAdjustments;
using Xunit;

public class GenerateAdjustmentTests
{
	static Color[] Render(AdjustmentBase adjustment, int w = 4, int h = 4)
	{
		Texture2D src = new Texture2D(w, h), dst = null;
		src.SetPixels(Enumerable.Repeat(Color.white, w * h).ToArray());
		adjustment.Apply(src, ref dst);
		Assert.Equal((w, h), (dst.width, dst.height));
		return dst.GetPixels();
	}

	static void Near(float expected, float actual) { Assert.InRange(actual, expected - 0.01f, expected + 0.01f); }

	// Rows from row 0 (bottom), '1' = shape colour (white), '0' = background (black).
	static void Pattern(string rows, Color[] px) { Assert.Equal(rows.Replace(" ", ""), string.Concat(px.Select(c => c.r > 0.5f ? '1' : '0'))); }

	[Fact]
	public void Gradient_AllTypesThroughTheStrip()
	{
		var g = new Adjust_GenerateGradient { wrapMode = TextureWrapMode.Clamp };
		g.gradient.SetKeys(new[] { new GradientColorKey(Color.black, 0), new GradientColorKey(Color.white, 1) }, new[] { new GradientAlphaKey(1, 0), new GradientAlphaKey(1, 1) });

		Color[] px = Render(g);
		for (int x = 0; x < 4; x++) Near(x * 0.25f, px[x + 8].r);
		Near(1, px[0].a);

		g.reverse = true;
		px = Render(g);
		for (int x = 0; x < 4; x++) Near(0.75f - x * 0.25f, px[x].r);

		g.reverse = false; g.type = Adjust_GenerateGradient.TYPE.Radial;
		px = Render(g);
		Near(0.229f, px[5].r); Near(0.75f, px[0].r);

		g.type = Adjust_GenerateGradient.TYPE.Diamond;
		px = Render(g);
		Near(0.375f, px[5].r); Near(0.75f, px[1].r);

		g.type = Adjust_GenerateGradient.TYPE.Angle;
		px = Render(g);
		Near(0.5f, px[5].r); Near(0.75f, px[6].r); Near(0.25f, px[9].r);

		g.type = Adjust_GenerateGradient.TYPE.Linear; g.angle = 90;
		px = Render(g);
		for (int y = 0; y < 4; y++) Near(y * 0.25f, px[4 * y].r);
	}

	[Fact]
	public void GradientNoise_LatticeValuesColourModesAndTiling()
	{
		var n = new Adjust_GenerateGradientNoise { scale = new Vector2(4, 4) };
		Assert.All(Render(n, 2, 2), c => { Near(0.5f, c.r); Near(0.5f, c.b); Near(1, c.a); });

		n.power = 2; n.offset = 0.25f; n.colorMode = Adjust_GenerateGradientNoise.COLOR_MODE.TwoColors;
		Assert.All(Render(n, 2, 2), c => { Near(0.5f, c.r); Near(0.5f, c.g); Near(0, c.b); });

		n.colorMode = Adjust_GenerateGradientNoise.COLOR_MODE.GradientTexture;
		n.gradientTexture = new Texture2D(2, 1);
		n.gradientTexture.SetPixels(new[] { Color.blue, Color.red });
		Assert.All(Render(n, 2, 2), c => { Near(0.5f, c.r); Near(0, c.g); Near(0.5f, c.b); });

		n = new Adjust_GenerateGradientNoise { scale = new Vector2(2, 2), octaves = 3, isFixed = true };
		Color[] a = Render(n, 8, 8), b = Render(n, 8, 8);
		Assert.Equal(a, b);
		Assert.All(a, c => Assert.InRange(c.r, 0, 1));
		Assert.True(a.Select(c => c.r).Distinct().Count() > 10);

		n.scroll = new Vector2(1, 0);
		Color[] s = Render(n, 8, 8);
		for (int y = 0; y < 8; y++)
			for (int x = 0; x < 8; x++)
				Near(a[(x + 4) % 8 + y * 8].r, s[x + y * 8].r);
	}

	[Fact]
	public void SimpleNoise_PerPixelDeterministicInRange()
	{
		var n = new Adjust_GenerateSimpleNoise();
		Color[] a = Render(n);
		Assert.Equal(a, Render(n));
		Assert.All(a, c => { Assert.InRange(c.r, 0, 1); Near(1, c.a); });
		Assert.Equal(16, a.Select(c => c.r).Distinct().Count());
		Assert.Contains(a, c => c.r != c.g);
		Assert.True(Render(n, 64, 64).Distinct().Count() > 4090);

		n.monochromatic = true;
		Assert.All(Render(n), c => { Assert.Equal(c.r, c.g); Assert.Equal(c.r, c.b); });
	}

	[Fact]
	public void PixelatedNoise_CellsAndColourModes()
	{
		var n = new Adjust_GeneratePixelatedNoise { scale = new Vector2(2, 2) };
		Color[] a = Render(n, 4, 2);
		Assert.All(new[] { 1, 4, 5 }, i => Assert.Equal(a[0], a[i]));
		Assert.All(new[] { 3, 6, 7 }, i => Assert.Equal(a[2], a[i]));
		Assert.NotEqual(a[0], a[2]);
		Assert.All(a, c => { Assert.Equal(c.r, c.g); Near(1, c.a); });

		n.squareAspectRatio = false;
		Color[] b = Render(n, 4, 2);
		Assert.Equal(b[0], b[1]);
		Assert.NotEqual(b[0], b[4]);

		n.squareAspectRatio = true; n.colorMode = Adjust_GeneratePixelatedNoise.COLOR_MODE.TwoColors;
		Assert.All(Render(n, 4, 2).Zip(a), p => { Near(1 - p.Second.r, p.First.r); Near(p.Second.r, p.First.g); });

		n.colorMode = Adjust_GeneratePixelatedNoise.COLOR_MODE.GradientTexture;
		n.gradientTexture = new Texture2D(2, 1) { wrapMode = TextureWrapMode.Clamp };
		n.gradientTexture.SetPixels(new[] { Color.black, Color.white });
		Assert.All(Render(n, 4, 2).Zip(a), p => Near(Mathf.Clamp01(2 * p.Second.r - 0.5f), p.First.r));
	}

	[Fact]
	public void Shape_AllTypesCountsAndOutline()
	{
		var s = new Adjust_GenerateShape { shapeColor = Color.red, backgrounColor = Color.blue };
		Color[] px = Render(s);
		Assert.Equal(Color.red, px[5]); Assert.Equal(Color.blue, px[0]);
		Pattern("0000 0110 0110 0000", px);

		s.shapeColor = Color.white; s.backgrounColor = Color.black; s.width = 1;
		Pattern("0110 1111 1111 0110", Render(s));
		s.thickness = 0.5f;
		Pattern("0110 1001 1001 0110", Render(s));

		s.thickness = 1; s.shapeType = Adjust_GenerateShape.SHAPE_TYPE.Ellipse; s.height = 0.5f;
		Pattern("0000 1111 1111 0000", Render(s));
		s.shapeType = Adjust_GenerateShape.SHAPE_TYPE.Rectangle; s.angle = 90;
		Pattern("0110 0110 0110 0110", Render(s));

		s.angle = 0; s.height = 1; s.shapeType = Adjust_GenerateShape.SHAPE_TYPE.Triangle;
		Pattern("0000 0110 0110 0000", Render(s));
		s.shapeType = Adjust_GenerateShape.SHAPE_TYPE.NGone; s.sides = 6;
		Pattern("0110 1111 1111 0110", Render(s));

		s.shapeType = Adjust_GenerateShape.SHAPE_TYPE.Rectangle; s.width = 0.6f;
		Pattern("0110 0110 0110 0110", Render(s));
		s.horizontalCount = 2;
		Pattern("1111 1111 1111 1111", Render(s));
	}
}
