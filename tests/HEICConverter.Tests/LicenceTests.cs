using System.IO;
using Xunit;

public class LicenceTests
{
	[Fact]
	public void LicenceSheetRefusesMissingAndWrongDetails()
	{
		var app = new App();

		// The empty strings dismiss each alert. The script tries no details, then an email alone,
		// then a key that cannot match, and OK closes the sheet.
		string output = app.Run("click Activate License", "show",
			"click Activate", "",
			"type EmailText someone@example.com", "click Activate", "",
			"type LicText 0123456789ABCDEF0123456789ABCDEF", "click Activate", "",
			"click OK", "show", "quit");

		Assert.Contains("Sheet over \"TalsaTix JFIF Converter v1.0.2 (Demo)\"\n  text ProdNameLabelText: TalsaTix JFIF Converter", output);
		Assert.Contains("Alert: Details Missing\n  Email id is missing. Please enter Email id", output);
		Assert.Contains("Alert: Details Missing\n  License key is missing. Please enter License key.", output);
		Assert.Contains("Alert: Wrong Details", output);
		Assert.Contains("(sheet closed)\n> show\nWindow \"TalsaTix JFIF Converter v1.0.2 (Demo)\"", output);
		// A refused activation must not create the settings folder under home.
		Assert.False(Directory.Exists(Path.Combine(app.Home, "JFIFConverter")));
	}

	[Fact]
	public void AboutBoxShowsNameVersionAndCopyright()
	{
		string output = new App().Run("click About", "show", "click OK", "show", "quit");

		Assert.Contains("text ProdNameLabelText: TalsaTix JFIF Converter\n" +
			"  text Text1: TalsaTix JFIF Converter Version 1.0.2\n" +
			"  text Text2: Copyright (C) 2022 TalsaTix", output);
		Assert.Contains("(sheet closed)\n> show\nWindow ", output);
	}

	[Fact]
	public void LinkReachesItsAction()
	{
		var app = new App();

		app.Run("click Help", "click About", "click Website", "quit");

		// Each click is checked by the handler name it writes into the error log, not by the
		// screen output.
		string log = File.ReadAllText(Path.Combine(app.LogFolder, "JFIFConverterErrorLog.txt"));
		Assert.Contains("ViewController.HelpButtonClick", log);
		Assert.Contains("AboutUsDlg.AboutBoxURL1", log);
	}
}
