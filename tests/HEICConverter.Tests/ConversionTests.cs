using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using Xunit;

public class ConversionTests
{
	[Fact]
	public void ConvertsFilesAndFoldersFromTheStart()
	{
		var app = new App();
		string a = app.Image("in/a.jfif"), b = app.Image("in/b.jpg");
		app.Image("in/fold/sub/c.jpeg");
		string destination = app.Folder("out");

		string output = app.Run("click Add Files", a, b, "", "click Add Folder", Path.Combine(app.Home, "in/fold"), "",
			"click Next", "wait", "click Next", "pick PopupExportType PNG", "click Browse", destination, "",
			"click Export", "wait", "", "", "show", "quit");

		string[] files = App.Files(destination);
		Assert.Equal(3, files.Length);
		Assert.Contains(files, f => f.EndsWith("/in/a.png"));
		Assert.Contains(files, f => f.EndsWith("/in/b.png"));
		Assert.Contains(files, f => f.EndsWith("/fold/sub/c.png"));
		Assert.All(files, f => Assert.Equal(0x89, File.ReadAllBytes(Path.Combine(destination, f))[0]));
		Assert.Contains($"{a} | Yes | Complete", output);
		Assert.Contains(Path.Combine(app.Home, "in/fold/sub/c.jpeg") + " | Yes | Complete", output);
		Assert.Contains("text Tab4FileCountStatusText: 3/3", output);
		Assert.Contains("progress Tab4ProgressBar: 100", output);
		Assert.Contains("Alert: Conversion Complete\n  JFIF/JPG file conversion completed successfully. Please check destination folder " + destination + "/", output);
		Assert.Contains("Alert: Trial version", output);
		Assert.Contains("button StopButton: \"Show Report\"", output);
		string log = File.ReadAllText(Path.Combine(app.LogFolder, "SavingLog.txt"));
		Assert.Contains("Saving Type : PNG", log);
		Assert.Contains("File Name: " + b, log);
		Assert.Contains("Conversion completed successfully", log);
	}

	static string Text(string path) => Encoding.UTF8.GetString(File.ReadAllBytes(path));

	/// <summary>The share of a picture's pixels that are red, read by ImageMagick.</summary>
	static double RedShare(string path)
	{
		var info = new ProcessStartInfo("convert", $"\"{path}\" -fuzz 30% -fill black +opaque red -fill white -opaque red -colorspace gray -format %[fx:mean] info:")
		{ UseShellExecute = false, RedirectStandardOutput = true };
		using (Process convert = Process.Start(info))
			return double.Parse(convert.StandardOutput.ReadToEnd(), System.Globalization.CultureInfo.InvariantCulture);
	}

	[Fact]
	public void EachExportTypeWritesItsFormatWithTheTrialWatermark()
	{
		var app = new App();
		string picture = app.Image("in/w.jpg", "320x240", "xc:skyblue");
		string destination = app.Folder("out");
		string[] types = { "JPG", "GIF", "BMP", "PNG", "TIFF", "PDF", "DOC", "DOCX", "HTML" };
		var lines = App.Export(types[0], destination, picture).ToList();
		foreach (string type in types.Skip(1))
			lines.AddRange(new[] { "wait", "", "", "click Back", "pick PopupExportType " + type, "click Export" });
		lines.AddRange(new[] { "wait", "", "", "quit" });

		app.Run(lines.ToArray());

		// Each export goes to a folder named by the minute, and HTML writes its own w.png beside w.html:
		// the PNG export's file is the first w.png written.
		string Output(string extension) => Directory.GetFiles(destination, "w." + extension, SearchOption.AllDirectories)
			.OrderBy(File.GetLastWriteTimeUtc).First();
		Assert.Equal(new byte[] { 0xFF, 0xD8 }, File.ReadAllBytes(Output("jpg")).Take(2));
		Assert.StartsWith("GIF8", Text(Output("gif")));
		Assert.StartsWith("BM", Text(Output("bmp")));
		Assert.StartsWith("\u0089PNG", Encoding.GetEncoding("latin1").GetString(File.ReadAllBytes(Output("png"))));
		Assert.StartsWith("II*", Text(Output("tiff")));
		Assert.StartsWith("%PDF", Text(Output("pdf")));
		foreach (string extension in new[] { "jpg", "gif", "bmp", "png", "tiff" })
			Assert.True(RedShare(Output(extension)) > 0.001, extension + " has no red watermark text");

		string doc = Text(Output("doc"));
		Assert.StartsWith("{\\rtf1", doc);
		Assert.Contains("\\pngblip\\picw366\\pich244", doc);
		Assert.Contains("www.talsatix.com", doc);

		using (ZipArchive docx = ZipFile.OpenRead(Output("docx")))
		{
			string xml = new StreamReader(docx.GetEntry("word/document.xml").Open()).ReadToEnd();
			Assert.Contains("<a:blip r:embed=", xml);
			Assert.Contains("www.talsatix.com", xml);
			Assert.Contains(docx.Entries, e => e.FullName.EndsWith(".png") && e.Length > 1000);
		}

		string html = Text(Output("html"));
		string image = System.Text.RegularExpressions.Regex.Match(html, "<img src = \"([^\"]+)\"").Groups[1].Value;
		Assert.True(File.Exists(Path.Combine(Path.GetDirectoryName(Output("html")), image)), image);
		Assert.Contains("www.talsatix.com", html);
	}

	[Fact]
	public void TrialConvertsTheFirstFiveImagesOnly()
	{
		var app = new App();
		for (int i = 1; i <= 7; i++)
			app.Image($"in/seven/p{i}.jpg", "32x24");
		string destination = app.Folder("out");

		string output = app.Run("click Add Folder", Path.Combine(app.Home, "in/seven"), "", "click Next", "wait", "click Next",
			"click Browse", destination, "", "click Export", "wait", "", "", "show", "quit");

		Assert.Equal(5, App.Files(destination).Length);
		Assert.Contains("text Tab4FileCountStatusText: 5/7", output);
	}

	[Fact]
	public void TakenNameGetsANumber()
	{
		var app = new App();
		string first = app.Image("in/p/x/a.jpg"), second = app.Image("in/q/x/a.jpg");
		string destination = app.Folder("out");

		app.Run(App.Export("GIF", destination, first, second).Concat(new[] { "wait", "", "", "quit" }).ToArray());

		string[] files = App.Files(destination);
		Assert.Equal(2, files.Length);
		Assert.EndsWith("/x/a.gif", files[0]);
		Assert.EndsWith("/x/a_1.gif", files[1]);
	}

	[Fact]
	public void StopEndsTheConversionAfterTheCurrentFile()
	{
		var app = new App();
		var pictures = Enumerable.Range(1, 6).Select(i => app.Image($"in/big{i}.jpg", "1600x1200")).ToArray();
		string destination = app.Folder("out");

		using (Process program = app.Start())
		{
			foreach (string line in App.Export("TIFF", destination, pictures))
				program.StandardInput.WriteLine(line);
			program.StandardInput.Flush();
			App.WaitFor(() => Directory.GetFiles(destination, "*.tiff", SearchOption.AllDirectories).Length > 0);
			foreach (string line in new[] { "click StopButton", "1", "wait", "", "", "show", "quit" })
				program.StandardInput.WriteLine(line);
			program.StandardInput.Close();
			string output = program.StandardOutput.ReadToEnd();
			program.WaitForExit();

			int converted = App.Files(destination).Length;
			Assert.InRange(converted, 1, 4);
			Assert.Contains("Alert: Conversion Aborted", output);
			Assert.Contains("button StopButton: \"Show Report\"", output);
			Assert.Contains("Conversion aborted.", File.ReadAllText(Path.Combine(app.LogFolder, "SavingLog.txt")));
		}
	}
}
