using System;
using System.Collections.Generic;
using System.IO;
using Databox;
using Databox.Localization;
using Databox.Localization.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using VacuumShaders.TextureAdjustments;

// The project's examples: `adjust <in.png> <out.png>` renders a PNG through a short stack of adjustments;
// `localize <file.csv> <language>` prints each entry of a localization table in that language.
public static class Program
{
	public static int Main(string[] args)
	{
		if (args.Length == 3 && args[0] == "adjust")
			return Adjust(args[1], args[2]);
		if (args.Length == 3 && args[0] == "localize")
			return Localize(args[1], args[2]);

		Console.Error.WriteLine("usage: adjust <in.png> <out.png> | localize <file.csv> <language>");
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

	static int Localize(string csvPath, string language)
	{
		DataboxLocalization localization = new GameObject("Localization").AddComponent<DataboxLocalization>();
		DataboxObject database = localization.databoxObject = ScriptableObject.CreateInstance<DataboxObject>();
		DataboxCSVConverter.Import(database, csvPath);
		LanguagesType languages = database.GetDataOfType<LanguagesType>();
		languages.defaultLanguage = languages.languages[0];
		languages.SetLanguage(languages.defaultLanguage.languageKey);

		string table = Path.GetFileNameWithoutExtension(csvPath);
		List<Text> texts = new List<Text>();
		foreach (var entry in database.tables[table])
			if (entry.Value[entry.Key] is LocalizationType)
			{
				GameObject gameObject = new GameObject(entry.Key);
				texts.Add(gameObject.AddComponent<Text>());
				UILocalizeObject localize = gameObject.AddComponent<UILocalizeObject>();
				localize.tableName = table;
				localize.entryName = entry.Key;
			}

		SceneManager.LoadScene("Example");
		localization.SetLanguage(language);
		Console.WriteLine("Language: " + localization.GetCurrentLanguageKey());
		foreach (Text text in texts)
			Console.WriteLine(text.gameObject.name + ": " + text.text);
		return 0;
	}
}
