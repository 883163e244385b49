using System.Linq;
using UnityEngine;
using VacuumShaders.TextureAdjustments;
using VacuumShaders.TextureExtensions;
using Xunit;

public class ColorAdjustmentTests
{
	static Texture2D Tex(int w, int h, params Color[] pixels)
	{
		Texture2D t = new Texture2D(w, h);
		t.SetPixels(pixels);
		return t;
	}

	static Color[] Run(AdjustmentBase a, params Color[] pixels)
	{
		Texture2D dst = null;
		a.Apply(Tex(pixels.Length, 1, pixels), ref dst);
		return dst.GetPixels();
	}

	static void Near(float r, float g, float b, float a, Color c)
	{
		Assert.True(Mathf.Abs(c.r - r) < 0.01f && Mathf.Abs(c.g - g) < 0.01f && Mathf.Abs(c.b - b) < 0.01f && Mathf.Abs(c.a - a) < 0.01f, "got " + c);
	}

	[Fact]
	public void ColorSpace_ConvertsBothWays()
	{
		Adjust_ColorSpace a = new Adjust_ColorSpace();
		Near(0.5325f, 0.7297f, 1, 0.5f, Run(a, new Color(0.25f, 0.5f, 1, 0.5f))[0]);
		a.colorSpace = Adjust_ColorSpace.COLOR_SPACE.Linear;
		Near(0.0474f, 0.2176f, 1, 0.5f, Run(a, new Color(0.25f, 0.5f, 1, 0.5f))[0]);
	}

	[Fact]
	public void Levels_RgbAndPerChannel()
	{
		Color c = new Color(0.3f, 0.2f, 0.8f, 0.5f);
		Adjust_Levels a = new Adjust_Levels { inputMin = 51, inputMax = 204, inputGamma = 2 };
		Near(0.4082f, 0, 1, 0.5f, Run(a, c)[0]);
		a.channel = Adjust_Levels.CHANNEL.A;
		a.outputMinR = 255; a.outputMaxR = 0; a.outputMaxA = 127.5f;
		Near(0.7f, 0.2f, 0.8f, 0.25f, Run(a, c)[0]);
		a = new Adjust_Levels { inputMin = 128, inputMax = 128 };
		Near(0, 1, 1, 0.5f, Run(a, new Color(0.3f, 128 / 255f, 0.8f, 0.5f))[0]);
	}

	[Fact]
	public void HueSaturateLightness_AllSelections()
	{
		Adjust_HueSaturateLightness a = new Adjust_HueSaturateLightness { saturation = -100, lightness = 50 };
		Near(0.75f, 0.75f, 0.75f, 0.5f, Run(a, new Color(1, 0, 0, 0.5f))[0]);

		a = new Adjust_HueSaturateLightness { hue = 120, selectionType = Adjust_HueSaturateLightness.SELECTION_TYPE.ByColor, keyColor = Color.red };
		Color[] o = Run(a, Color.red, Color.blue);
		Near(0, 1, 0, 1, o[0]);
		Near(0, 0, 1, 1, o[1]);

		a.selectionType = Adjust_HueSaturateLightness.SELECTION_TYPE.ByRange;
		o = Run(a, new Color(1, 0, 0.6f), Color.blue, Color.red);
		Near(0.76f, 0.6f, 0.24f, 1, o[0]);
		Near(0, 0, 1, 1, o[1]);
		Near(0, 1, 0, 1, o[2]);
	}

	[Fact]
	public void BrightnessContrast_ShiftsAndScales()
	{
		Adjust_BrightnessContrast a = new Adjust_BrightnessContrast { brightness = 10, contrast = 100 };
		Near(0.7f, 0.1f, 1, 0.3f, Run(a, new Color(0.5f, 0.2f, 0.8f, 0.3f))[0]);
		a = new Adjust_BrightnessContrast { contrast = 100, alphaCoeff = 0 };
		Near(0.5f, 0.5f, 0.5f, 0.5f, Run(a, new Color(0.5f, 0.5f, 0.5f, 0.25f))[0]);
	}

	[Fact]
	public void ColorReplace_ByColorAndByRange()
	{
		Adjust_ColorReplace a = new Adjust_ColorReplace { keyColor = Color.red, targetColor = Color.blue, intensity = 0.5f };
		Color[] o = Run(a, new Color(1, 0, 0, 0.5f), Color.green);
		Near(0.5f, 0, 0.5f, 0.5f, o[0]);
		Near(0, 1, 0, 1, o[1]);

		a.selectionType = Adjust_ColorReplace.SELECTION_TYPE.ByRange;
		a.angle = 120;
		o = Run(a, Color.red, Color.green, new Color(1, 1, 0));
		Near(1, 0, 0, 1, o[0]);
		Near(0, 0.5f, 0.5f, 1, o[1]);
		Near(5 / 6f, 5 / 6f, 1 / 6f, 1, o[2]);
	}

	[Fact]
	public void ColorOverlay_BlendModesAndAlignedWatermark()
	{
		Color c = new Color(0.5f, 0.2f, 0.8f, 0.5f);
		Adjust_ColorOverlay a = new Adjust_ColorOverlay { blendMode = Adjust_ColorOverlay.BLEND_MODE.Multiply, color = new Color(0.5f, 1, 0.5f) };
		Near(0.25f, 0.2f, 0.4f, 0.5f, Run(a, c)[0]);
		a.blendMode = Adjust_ColorOverlay.BLEND_MODE.Screen;
		a.color = new Color(0.5f, 0.5f, 0.5f);
		Near(0.75f, 0.6f, 0.9f, 0.5f, Run(a, c)[0]);
		a.blendMode = Adjust_ColorOverlay.BLEND_MODE.Difference;
		a.color = Color.white;
		a.blendIntensity = 0.5f;
		Near(0.5f, 0.5f, 0.5f, 0.5f, Run(a, c)[0]);
		a.blendMode = Adjust_ColorOverlay.BLEND_MODE.Color;
		a.color = Color.red;
		a.blendIntensity = 1;
		Near(1, 0, 0, 0.5f, Run(a, c)[0]);

		Texture2D t = Tex(2, 1, Color.red, Color.blue);
		t.filterMode = FilterMode.Point;
		a = new Adjust_ColorOverlay
		{
			blendMode = Adjust_ColorOverlay.BLEND_MODE.Watermark, texture = t, textureWrapMode = TextureWrapMode.Clamp,
			textureAutoAlignment = true, blendIntensity = 0.5f
		};
		Color[] o = Run(a, Color.clear, Color.clear, Color.clear, Color.clear);
		Near(0.5f, 0, 0, 0.5f, o[0]);
		Near(0.5f, 0, 0, 0.5f, o[2]);
		Near(0, 0, 0.5f, 0.5f, o[3]);

		// A material with an empty keyword list blends in the default mode.
		Material m = new Material(Shader.Find(Adjust_ColorOverlay.shaderName)) { shaderKeywords = new string[0] };
		RenderTexture rt = new RenderTexture(1, 1, 0);
		Texture2D dst = null;
		TextureAdjustments.Blit(Tex(1, 1, c), rt, m);
		rt.ToTexture2D(ref dst);
		Near(0.5f, 0.2f, 0.8f, 0.5f, dst.GetPixels()[0]);
	}

	[Fact]
	public void GradientRamp_LooksUpRampUnderWrap()
	{
		Texture2D ramp = Tex(2, 1, Color.red, Color.blue);
		ramp.filterMode = FilterMode.Point;
		Adjust_GradientRamp a = new Adjust_GradientRamp { texture = ramp, offset = 0.25f, intensity = 0.5f };
		Color[] o = Run(a, new Color(0.5f, 0.5f, 0.5f), new Color(1, 1, 1, 0.5f));
		Near(0.25f, 0.25f, 0.75f, 1, o[0]);
		Near(1, 0.5f, 0.5f, 0.5f, o[1]);
	}

	[Fact]
	public void ChannelInvert_InvertsChosenChannels()
	{
		Adjust_ChannelInvert a = new Adjust_ChannelInvert { red = true, alpha = true };
		Near(0.8f, 0.4f, 0.6f, 0.2f, Run(a, new Color(0.2f, 0.4f, 0.6f, 0.8f))[0]);
	}

	[Fact]
	public void ChannelImport_TakesChannelsFromSource()
	{
		Adjust_ChannelImport a = new Adjust_ChannelImport
		{
			sourceTexture = Tex(1, 1, new Color(0.1f, 0.2f, 0.3f, 0.4f)),
			importRedFrom = Adjust_ChannelImport.CHANNEL.Alpha, importBlueFrom = Adjust_ChannelImport.CHANNEL.Green
		};
		Near(0.4f, 0.8f, 0.2f, 0.6f, Run(a, new Color(0.9f, 0.8f, 0.7f, 0.6f))[0]);
	}

	[Fact]
	public void ChannelSwap_FillsEachChannel()
	{
		Adjust_ChannelSwap a = new Adjust_ChannelSwap
		{
			whatIsInRed = Adjust_ChannelSwap.CHANNEL.InvertGreen, whatIsInGreen = Adjust_ChannelSwap.CHANNEL.Zero,
			whatIsInBlue = Adjust_ChannelSwap.CHANNEL.Red, whatIsInAlpha = Adjust_ChannelSwap.CHANNEL.One
		};
		Near(0.6f, 0, 0.2f, 1, Run(a, new Color(0.2f, 0.4f, 0.6f, 0.8f))[0]);
	}

	[Fact]
	public void Grayscale_BlendsTowardWeightedGrey()
	{
		Adjust_Grayscale a = new Adjust_Grayscale { luminanceRed = 0.4f, strength = 0.5f };
		Near(0.7f, 0.2f, 0.2f, 0.5f, Run(a, new Color(1, 0, 0, 0.5f))[0]);
	}

	[Fact]
	public void Threshold_WithAndWithoutNoise()
	{
		Adjust_Threshold a = new Adjust_Threshold();
		Color[] o = Run(a, new Color(0.5f, 0.5f, 0.5f, 0.5f), new Color(0.6f, 0.6f, 0.6f));
		Near(0, 0, 0, 0.5f, o[0]);
		Near(1, 1, 1, 1, o[1]);

		a.noise = 255;
		Color[] grey = Enumerable.Repeat(new Color(0.5f, 0.5f, 0.5f), 64).ToArray();
		o = Run(a, grey);
		Assert.All(o, c => Assert.True(c.r == 0 || c.r == 1));
		Assert.Contains(o, c => c.r == 0);
		Assert.Contains(o, c => c.r == 1);
		Assert.Equal(o, Run(a, grey));
	}

	[Fact]
	public void LUT_LooksUpStripAndSkipsInvalid()
	{
		Color[] strip = new Color[8];
		for (int b = 0; b < 2; b++)
			for (int r = 0; r < 2; r++)
				for (int g = 0; g < 2; g++)
					strip[b * 2 + r + (1 - g) * 4] = new Color(1 - r, 1 - g, 1 - b);
		Adjust_LUT a = new Adjust_LUT { lut = Tex(4, 2, strip), contribution = 0.5f };
		Near(0.5f, 0.5f, 0.5f, 0.6f, Run(a, new Color(0.25f, 0.5f, 1, 0.6f))[0]);
		a.contribution = 1;
		Near(0.75f, 0.5f, 0, 0.6f, Run(a, new Color(0.25f, 0.5f, 1, 0.6f))[0]);

		a.lut = Tex(3, 2, new Color[6]);
		Near(0, 0, 0, 0, Run(a, Color.white)[0]);
	}

	[Fact]
	public void Mask_LimitsAdjustment()
	{
		Adjust_ChannelInvert a = new Adjust_ChannelInvert { red = true };
		a.mask.isEnabled = true;
		a.mask.texture = Tex(2, 1, new Color(1, 0, 0), new Color(0.25f, 0, 0));
		a.mask.channel = Mask.MASK_CHANNEL.Red;
		a.mask.invert = true;
		a.mask.strength = 0.25f;
		a.mask.textureOffset = new Vector2(0.5f, 0);
		Color[] o = Run(a, new Color(0.2f, 0.4f, 0.6f), new Color(0.2f, 0.4f, 0.6f));
		Near(0.8f, 0.4f, 0.6f, 1, o[0]);
		Near(0.35f, 0.4f, 0.6f, 1, o[1]);

		// The Texture2D overload blends the source with the adjusted pixels already in the destination.
		Mask mask = new Mask { texture = Tex(2, 1, Color.red, Color.black), channel = Mask.MASK_CHANNEL.Red };
		Texture2D src = Tex(2, 1, new Color(0.2f, 0.4f, 0.6f), new Color(0.2f, 0.4f, 0.6f)), dst = Tex(2, 1, new Color(0.8f, 0.4f, 0.6f), new Color(0.8f, 0.4f, 0.6f));
		mask.Apply(src, ref dst);
		Near(0.8f, 0.4f, 0.6f, 1, dst.GetPixels()[0]);
		Near(0.2f, 0.4f, 0.6f, 1, dst.GetPixels()[1]);
		RenderTexture rt = null;
		mask.Apply(src, ref rt, false);
		Assert.Equal((2, 1), (rt.width, rt.height));
	}

	[Fact]
	public void IncludeChannel_KeepsSourceInLeftOutChannels()
	{
		Adjust_BrightnessContrast a = new Adjust_BrightnessContrast { brightness = 20 };
		a.includeChannel.green = false;
		Near(0.4f, 0.4f, 0.8f, 1, Run(a, new Color(0.2f, 0.4f, 0.6f))[0]);

		// The Texture2D overload keeps the destination's adjusted pixels in the channels included.
		Texture2D dst = Tex(1, 1, new Color(0.8f, 0.9f, 0.1f));
		a.includeChannel.Apply(Tex(1, 1, new Color(0.2f, 0.4f, 0.6f)), ref dst);
		Near(0.8f, 0.4f, 0.1f, 1, dst.GetPixels()[0]);
	}
}
