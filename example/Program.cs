using System;
using System.IO;
using UnityEngine;
using VacuumShaders.TextureAdjustments;

// The project's example: `adjust <in.png> <out.png>` renders a PNG through a short stack of adjustments.
public static class Program
{
	public static int Main(string[] args)
	{
		if (args.Length == 3 && args[0] == "adjust")
			return Adjust(args[1], args[2]);

		Console.Error.WriteLine("usage: adjust <in.png> <out.png>");
		return 2;
	}

	static int Adjust(string inPath, string outPath)
	{
		Texture2D source = new Texture2D(2, 2);
		source.LoadImage(File.ReadAllBytes(inPath));
		source.name = Path.GetFileNameWithoutExtension(inPath);

		Adjust_Resize resize = new Adjust_Resize();
		resize.resizeType = Adjust_Resize.RESIZE_TYPE.Percent;
		resize.percent = 50;

		Adjust_Rotate rotate = new Adjust_Rotate();
		rotate.angle = Adjust_Rotate.ANGLE._90_CW;

		Texture2D result = null;
		TextureAdjustments.RenderAll(source, ref result, resize, new Adjust_Levels(), rotate);

		File.WriteAllBytes(outPath, result.EncodeToPNG());
		Console.WriteLine("Wrote " + outPath + " (" + result.width + "x" + result.height + ")");
		return 0;
	}
}
