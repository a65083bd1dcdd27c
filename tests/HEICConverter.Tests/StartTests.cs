/*
 * Runs the app to print its window once, then checks the trial title, JPG as the default format,
 * the Desktop destination, the first tab and the log folder.
 */
using System.IO;
using Xunit;

public class StartTests
{
	[Fact]
	public void ShowsTheMainWindowOfTheTrialEdition()
	{
		var app = new App();

		string output = app.Run("show", "quit");

		Assert.Contains("Window \"TalsaTix JFIF Converter v1.0.2 (Demo)\"", output);
		Assert.Contains("popup PopupExportType: [JPG] GIF BMP PNG TIFF PDF DOC DOCX HTML", output);
		Assert.Contains("text DestPathField: " + app.Desktop, output);
		Assert.Contains("tab Tab1 \"1. Add Files\" (selected)", output);
		Assert.True(Directory.Exists(app.LogFolder));
	}
}
