using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using Databox;
using Databox.Localization;
using Databox.Localization.UI;
using NAudio.Wave;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class LocalizationTests : IDisposable
{
	const string Csv = "Entry,Data,Type,English,French,German\nLanguages,Languages,,English,French,German\n"
		+ "Hello,Localization,LocalizationTypeText,\"Hello, {name}\",Bonjour {name} {day}\nBye,Localization,LocalizationTypeText,Bye,\n"
		+ "Logo,Localization,LocalizationTypeStreamingAsset,en.png,fr.png,\nSound,Localization,LocalizationTypeStreamingAsset,en.wav,fr.wav\n"
		+ "Bundle,Localization,LocalizationTypeStreamingAsset,ui_en,ui_fr\nIcon,Localization,LocalizationTypeAddressable,Assets/en.png,Assets/fr.png\n";

	readonly string dir = Directory.CreateTempSubdirectory("localization").FullName;
	readonly string folder = Directory.GetCurrentDirectory(), streamingAssets = Application.streamingAssetsPath;
	readonly CultureInfo culture = CultureInfo.CurrentCulture;
	readonly List<GameObject> made = new List<GameObject>();
	readonly List<string> logs = new List<string>();

	public LocalizationTests() { Application.logMessageReceived += OnLog; }

	public void Dispose()
	{
		foreach (GameObject gameObject in made) Object.DestroyImmediate(gameObject);
		Application.logMessageReceived -= OnLog;
		CultureInfo.CurrentCulture = culture;
		Directory.SetCurrentDirectory(folder);
		Application.streamingAssetsPath = streamingAssets;
		Directory.Delete(dir, true);
	}

	void OnLog(string message, string stackTrace, LogType type) { logs.Add(type + ": " + message); }

	// As the example: a manager, the CSV imported into its database, the first language made the default.
	DataboxLocalization Make(bool useSystemLanguage = false)
	{
		GameObject gameObject = new GameObject("Localization");
		made.Add(gameObject);
		DataboxLocalization localization = gameObject.AddComponent<DataboxLocalization>();
		localization.databoxObject = ScriptableObject.CreateInstance<DataboxObject>();
		File.WriteAllText(Path.Combine(dir, "Texts.csv"), Csv);
		DataboxCSVConverter.Import(localization.databoxObject, Path.Combine(dir, "Texts.csv"));
		LanguagesType languages = localization.databoxObject.GetDataOfType<LanguagesType>();
		languages.defaultLanguage = languages.languages[0];
		languages.useSystemLangauge = useSystemLanguage;
		return localization;
	}

	DataboxLocalization Started()
	{
		DataboxLocalization localization = Make();
		SceneManager.LoadScene("Test");
		return localization;
	}

	Text MakeText(string entry)
	{
		GameObject gameObject = new GameObject(entry);
		made.Add(gameObject);
		Text text = gameObject.AddComponent<Text>();
		UILocalizeObject localize = gameObject.AddComponent<UILocalizeObject>();
		localize.tableName = "Texts";
		localize.entryName = entry;
		return text;
	}

	static void WritePng(string path, Color color)
	{
		Texture2D texture = new Texture2D(1, 1);
		texture.SetPixels(new[] { color });
		File.WriteAllBytes(path, texture.EncodeToPNG());
	}

	static T Load<T>(Action<Action<T>> get)
	{
		T result = default;
		get(asset => result = asset);
		return result;
	}

	[Fact]
	public void Start_LoadsTheDatabaseAndSetsTheDefaultOrSystemLanguage()
	{
		DataboxLocalization localization = Make();
		int ready = 0, changed = 0;
		localization.OnLocalizationReady += () => ready++;
		localization.OnLanguageChanged += () => changed++;
		Assert.False(localization.LocalizationReady);
		SceneManager.LoadScene("First");
		Assert.True(localization.LocalizationReady);
		Assert.Equal((1, 1), (ready, changed));
		Assert.Equal("English", localization.GetCurrentLanguageKey());
		SceneManager.LoadScene("Second");
		Assert.Equal((2, 1), (ready, changed));

		Object.DestroyImmediate(localization.gameObject);
		CultureInfo.CurrentCulture = new CultureInfo("fr-FR");
		DataboxLocalization system = Make(true);
		SceneManager.LoadScene("Third");
		Assert.Same(system, DataboxLocalization.Instance);
		Assert.Equal("French", system.GetCurrentLanguageKey());
	}

	[Fact]
	public void SetLanguage_SetsTheCurrentLanguageAndTellsTheListeners()
	{
		DataboxLocalization localization = Started();
		Text text = MakeText("Bye");
		int changed = 0;
		localization.OnLanguageChanged += () => changed++;

		localization.SetLanguage("French");
		Assert.Equal(("French", "fr", 1), (localization.GetCurrentLanguageKey(), localization.GetCurrentLanguageIso(), changed));
		text.text = "";
		localization.SetLanguageISOCode("en");
		Assert.Equal(("English", "en", 2), (localization.GetCurrentLanguageKey(), localization.GetCurrentLanguageIso(), changed));
		Assert.Equal("Bye", text.text);
		localization.SetLanguageISOCode("de");
		Assert.Equal("German", localization.GetCurrentLanguageKey());
		Assert.Equal(new[] { "English", "French", "German" }, localization.GetLanguages().ConvertAll(l => l.languageKey));
	}

	[Fact]
	public void GetText_GivesTheCurrentOrDefaultLanguagesTextWithItsValuesFilledIn()
	{
		DataboxLocalization localization = Started();
		Dictionary<string, object> name = new Dictionary<string, object> { { "name", "Ann" } };
		Assert.Equal("Hello, Ann", localization.GetText("Texts", "Hello", name));
		localization.SetLanguage("French");
		Assert.Equal("Bonjour Ann 3", localization.GetText("Texts", "Hello", "Hello", name, new Dictionary<string, object> { { "day", 3 } }));
		Assert.Equal("Bye", localization.GetText("Texts", "Bye"));

		Assert.Equal("", localization.GetText("Texts", "Nothing"));
		Assert.StartsWith("Warning: Databox Localization: Localisation not found in table: Texts entry: Nothing", logs[^1]);
		// Bye has no German term: with German current and default, its text is empty.
		LanguagesType languages = localization.databoxObject.GetDataOfType<LanguagesType>();
		languages.defaultLanguage = languages.languages[2];
		localization.SetLanguage("German");
		Assert.Equal("", localization.GetText("Texts", "Bye"));
		localization.databoxObject = null;
		Assert.Equal("", localization.GetText("Texts", "Hello"));
		Assert.Equal("Error: No Databox object assigned.", logs[^1]);
	}

	[Fact]
	public void GetAsset_LoadsTheCurrentLanguagesStreamingOrAddressableAsset()
	{
		DataboxLocalization localization = Started();
		Application.streamingAssetsPath = dir;
		WritePng(Path.Combine(dir, "en.png"), Color.red);
		WritePng(Path.Combine(dir, "fr.png"), Color.green);
		using (WaveFileWriter writer = new WaveFileWriter(Path.Combine(dir, "fr.wav"), new WaveFormat(8000, 16, 2)))
			writer.WriteSamples(new short[] { 16384, -16384, 8192, 0 }, 0, 4);
		File.WriteAllBytes(Path.Combine(dir, "ui_fr"), new byte[] { 1 });
		Directory.CreateDirectory(Path.Combine(dir, "Assets"));
		WritePng(Path.Combine(dir, "Assets", "fr.png"), Color.blue);
		Directory.SetCurrentDirectory(dir);

		Assert.Equal(Color.red, Load<Texture2D>(done => localization.GetAsset("Texts", "Logo", done)).GetPixels()[0]);
		localization.SetLanguage("French");
		Assert.Equal(Color.green, Load<Texture2D>(done => localization.GetAsset("Texts", "Logo", "Logo", done)).GetPixels()[0]);
		// Only the French sound and bundle exist.
		Assert.NotNull(Load<AudioClip>(done => localization.GetAsset("Texts", "Sound", done)));
		Assert.NotNull(Load<AssetBundle>(done => localization.GetAsset("Texts", "Bundle", done)));
		Assert.Equal(Color.blue, Load<Texture2D>(done => localization.GetAsset("Texts", "Icon", done)).GetPixels()[0]);

		bool called = false;
		localization.SetLanguage("German");
		localization.GetAsset<Texture2D>("Texts", "Logo", t => called = t == null);
		Assert.True(called);
		Assert.StartsWith("Error: Databox Localization: Could not load streaming asset", logs[^1]);
		called = false;
		localization.GetAsset<string>("Texts", "Logo", s => called = true);
		Assert.False(called);
		Assert.StartsWith("Error: Databox Localization: Unsupported type for streaming asset.", logs[^1]);
	}

	[Fact]
	public void CsvImport_MakesLanguagesWithIsoCodesAndTermsPerLanguage()
	{
		DataboxObject database = Make().databoxObject;
		LanguagesType languages = database.GetData<LanguagesType>("Texts", "Languages", "Languages");
		Assert.Equal(new[] { "English:en", "French:fr", "German:de" }, languages.languages.ConvertAll(l => l.languageKey + ":" + l.languageCode));

		LocalizationType hello = database.GetData<LocalizationType>("Texts", "Hello", "Hello");
		Assert.Equal((LocalizationType.Type.text, "Hello, {name}", "Bonjour {name} {day}"), (hello.type, hello.terms["English"].text, hello.terms["French"].text));
		LocalizationType logo = database.GetData<LocalizationType>("Texts", "Logo", "Logo");
		Assert.Equal((LocalizationType.Type.streamingAsset, "fr.png"), (logo.type, logo.terms["French"].resourcePath));
		LocalizationType icon = database.GetData<LocalizationType>("Texts", "Icon", "Icon");
		Assert.Equal((LocalizationType.Type.addressable, "Assets/en.png"), (icon.type, icon.terms["English"].resourcePath));
		Assert.Null(database.GetData<LocalizationType>("Texts", "Nothing", "Nothing"));
	}

	[Fact]
	public void Editor_DrawsTheLanguagesAndItsButtonsActAndPreviewsTerms()
	{
		DataboxLocalization localization = Started();
		DataboxObject database = localization.databoxObject;
		LanguagesType languages = database.GetDataOfType<LanguagesType>();
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try
		{
			languages.DrawEditor(database);
			GUILayout.Click("Set as default");
			languages.DrawEditor(database);
		}
		finally { Console.SetOut(console); }
		string[] lines = output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
		Assert.Equal(new[] { "Label (boldLabel): Language keys", "Button: Clear",
			"TextField: English", "Label (TextField): en", "Label: Default language", "Button: Preview", "Button: x",
			"TextField: French", "Label (TextField): fr", "Button: Set as default", "Button: Preview", "Button: x" }, lines[..12]);
		Assert.Equal(("French", "French"), (languages.defaultLanguage.languageKey, languages.currentLanguage.languageKey));

		Assert.Equal("Bonjour {name} {day}", database.GetData<LocalizationType>("Texts", "Hello", "Hello").GetTextEditor());
		LocalizationType logo = database.GetData<LocalizationType>("Texts", "Logo", "Logo");
		Assert.Equal("fr.png", logo.GetLocalizationData().resourcePath);
		Application.streamingAssetsPath = dir;
		WritePng(Path.Combine(dir, "fr.png"), Color.green);
		Assert.Equal(Color.green, Load<Texture2D>(done => logo.GetAssetEditor(done, localization)).GetPixels()[0]);

		Assert.Equal("English", languages.SetLanguageISOCode("en").languageKey);
		languages.SetLanguage("French");
		Assert.Equal("French", languages.currentLanguage.languageKey);
		GUILayout.Click("Preview");
		languages.DrawEditor(database);
		Assert.Equal("English", languages.currentLanguage.languageKey);
		GUILayout.Click("x");
		languages.DrawEditor(database);
		Assert.Equal(new[] { "French", "German" }, languages.languages.ConvertAll(l => l.languageKey));
		LocalizationType hello = database.GetData<LocalizationType>("Texts", "Hello", "Hello");
		GUILayout.Type("Bonjour {name} {day}", "Salut");
		GUILayout.Type("fr.png", "de.png");
		hello.DrawEditor(database);
		logo.DrawEditor(database);
		Assert.Equal(("French,German", "Salut", "de.png"), (string.Join(",", hello.terms.Keys), hello.terms["French"].text, logo.terms["French"].resourcePath));
		GUILayout.Click("Clear");
		languages.DrawEditor(database);
		Assert.Empty(languages.languages);
	}

	[Fact]
	public void Example_PrintsEachEntryInTheLanguageGivenAndKeepsTheCurrentOneForAnUnknownLanguage()
	{
		File.WriteAllText(Path.Combine(dir, "Texts.csv"), Csv);
		string french = RunExample("French"), klingon = RunExample("Klingon");
		Assert.Contains("Language: French\nHello: Bonjour {name} {day}\nBye: Bye\n", french);
		Assert.Contains("Language: English\nHello: Hello, {name}\nBye: Bye\n", klingon);
	}

	string RunExample(string language)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter { NewLine = "\n" };
		Console.SetOut(output);
		try { Assert.Equal(0, Program.Main(new[] { "localize", Path.Combine(dir, "Texts.csv"), language })); }
		finally { Console.SetOut(console); }
		foreach (Component component in Resources.FindObjectsOfTypeAll<Component>()) Object.DestroyImmediate(component.gameObject);
		return output.ToString();
	}
}
