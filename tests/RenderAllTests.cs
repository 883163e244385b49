using System.Collections.Generic;
using System.IO;
using UnityEngine;
using VacuumShaders.TextureAdjustments;
using Xunit;

public class RenderAllTests
{
	// A w x h texture whose pixel (x, y) is (x / w, y / h, 0.5, 1).
	static Texture2D Ramp(int w, int h)
	{
		Texture2D texture = new Texture2D(w, h);
		Color[] colors = new Color[w * h];
		for (int y = 0; y < h; y++)
			for (int x = 0; x < w; x++)
				colors[x + y * w] = new Color((float)x / w, (float)y / h, 0.5f, 1);
		texture.SetPixels(colors);
		return texture;
	}

	static Adjust_Resize Pixels(Adjust_Resize.LOCK_TYPE lockType, int width, int height, int maxResolution)
	{
		Adjust_Resize resize = new Adjust_Resize();
		resize.resizeType = Adjust_Resize.RESIZE_TYPE.Pixel;
		resize.lockType = lockType;
		resize.width = width;
		resize.height = height;
		resize.maxResolution = maxResolution;
		return resize;
	}

	[Fact]
	public void RenderAllSizesTheOutputByTheEnabledResize()
	{
		Texture2D source = Ramp(8, 4);
		Adjust_Resize percent = new Adjust_Resize();
		percent.percent = 50;

		Texture2D result = null;
		TextureAdjustments.RenderAll(source, ref result, percent);
		Assert.Equal((4, 2), (result.width, result.height));
		// Each output pixel is the mean of a 2x2 block of the source.
		Color c = result.GetPixels()[1 + 1 * 4];
		Assert.Equal(2.5f / 8, c.r, 3);
		Assert.Equal(2.5f / 4, c.g, 3);

		var cases = new (Adjust_Resize resize, int w, int h)[]
		{
			(Pixels(Adjust_Resize.LOCK_TYPE.None, 3, 5, 512), 3, 5),
			(Pixels(Adjust_Resize.LOCK_TYPE.ByWidth, 4, 1, 512), 4, 2),
			(Pixels(Adjust_Resize.LOCK_TYPE.ByHeight, 1, 8, 512), 16, 8),
			(Pixels(Adjust_Resize.LOCK_TYPE.ByMaxResolution, 1, 1, 4), 4, 2),
			(new Adjust_Resize(false), 8, 4),
		};
		foreach (var (resize, w, h) in cases)
		{
			RenderTexture rt = null;
			TextureAdjustments.RenderAll(source, ref rt, false, resize);
			Assert.Equal((w, h), (rt.width, rt.height));
		}
	}

	[Fact]
	public void RenderAllWithoutAdjustmentsCopiesAndANullSourceLeavesTheOutput()
	{
		Texture2D source = Ramp(4, 4);
		RenderTexture rt = new RenderTexture(4, 4, 0);
		TextureAdjustments.RenderAll(source, ref rt, false, new List<AdjustmentBase>());
		Texture2D copy = null;
		VacuumShaders.TextureExtensions.RenderTextureToTexture2D.ToTexture2D(rt, ref copy);
		Assert.Equal(source.GetPixels(), copy.GetPixels());

		var logs = new List<string>();
		Application.LogCallback log = (message, stack, type) => logs.Add(type + " " + message);
		Application.logMessageReceived += log;
		Texture2D output = copy;
		TextureAdjustments.RenderAll(null, ref output, new Adjust_Resize());
		Application.logMessageReceived -= log;
		Assert.Same(copy, output);
		Assert.Contains(logs, l => l.StartsWith("Warning") && l.Contains("_srcTexture == null"));
	}

	[Fact]
	public void ApplyRendersOneAdjustmentIntoATexture2D()
	{
		Adjust_Resize resize = Pixels(Adjust_Resize.LOCK_TYPE.None, 2, 2, 512);
		Texture2D result = null;
		resize.Apply(Ramp(4, 4), ref result);
		Assert.Equal((2, 2), (result.width, result.height));
		Assert.Equal(0.625f, result.GetPixels()[3].r, 3);
	}

	[Fact]
	public void ExampleWritesTheAdjustedPng()
	{
		string dir = Directory.CreateTempSubdirectory().FullName;
		Texture2D source = Ramp(8, 4);
		File.WriteAllBytes(Path.Combine(dir, "in.png"), source.EncodeToPNG());

		Assert.Equal(0, Program.Main(new[] { "adjust", Path.Combine(dir, "in.png"), Path.Combine(dir, "out.png") }));

		Texture2D result = new Texture2D(2, 2);
		result.LoadImage(File.ReadAllBytes(Path.Combine(dir, "out.png")));
		Assert.Equal((2, 4), (result.width, result.height));
		Directory.Delete(dir, true);
	}
}
