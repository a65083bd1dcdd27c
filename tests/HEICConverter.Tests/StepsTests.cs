/*
 * Drives the converter through scripted sessions: each test builds its inputs through a new App,
 * passes a list of entries to App.Run and searches the text that each "show" prints. The scripts
 * follow the steps in order. Files or folders are added on tab one, scanned into a ticked tree on
 * tab two, given a destination and format on tab three, and exported. Paths typed after an Add
 * Files or Add Folder click are followed by an empty entry.
 */
using System.IO;
using System.Linq;
using Xunit;

public class StepsTests
{
	[Fact]
	public void AddFilesListsEachNewPathOnce()
	{
		var app = new App();
		string a = app.Image("in/a.jfif"), b = app.Image("in/b.jpg");

		// b is given again in the second Add Files dialog, but the check expects it only once, at
		// row 1.
		string output = app.Run("click Add Files", a, b, "", "click Add Files", b, "", "show", "quit");

		// The expected text runs straight on to the Add Files button, so no third row can sit
		// between.
		Assert.Contains($"table Tab1Table: Files/ Folders\n        0: {a}\n        1: {b}\n      button Tab1AddFiles", output);
	}

	[Fact]
	public void AddFolderListsItsPath()
	{
		var app = new App();
		string folder = app.Folder("in/photos");

		string output = app.Run("click Add Folder", folder, "", "show", "quit");

		Assert.Contains($"table Tab1Table: Files/ Folders\n        0: {folder}\n      button", output);
	}

	[Fact]
	public void RemoveDropsTheSelectedRowsAndRemoveAllEmptiesTheList()
	{
		var app = new App();
		string a = app.Image("in/a.jpg"), b = app.Image("in/b.jpg"), c = app.Image("in/c.jpg");

		// Remove with nothing selected gives the alert checked below; then rows 0 and 2 are
		// selected and removed, leaving only b.
		string output = app.Run("click Add Files", a, b, c, "", "click Remove", "", "select Tab1Table 0,2", "click Remove",
			"show", "click Next", "wait", "show", "click Back", "click Remove All", "show", "quit");

		Assert.Contains("Alert: You have not selected any files or folders.", output);
		Assert.Contains($"table Tab1Table: Files/ Folders\n        0: {b} (selected)\n      button", output);
		// After Next and the scan, the tree holds Root and b only, so the removed files never
		// reached step two.
		Assert.Contains($"0: [x] Root\n        1:   [x] {b}\n      progress", output);
		// An empty list: the table header is followed directly by the next button.
		Assert.Contains("table Tab1Table: Files/ Folders\n      button", output);
	}

	[Fact]
	public void ScanBuildsTheTreeOfTheImagesUnderRoot()
	{
		var app = new App();
		string a = app.Image("in/a.jfif");
		app.Image("in/fold/sub/c.jpeg");
		app.Image("in/fold/b.jpg");
		// A text file and an empty .jpg sit in the folder; the checks expect neither in the tree.
		File.WriteAllText(Path.Combine(app.Home, "in/fold/notes.txt"), "text");
		File.WriteAllText(Path.Combine(app.Home, "in/fold/sub/empty.jpg"), "");

		string output = app.Run("click Add Files", a, "", "click Add Folder", Path.Combine(app.Home, "in/fold"), "",
			"click Next", "wait", "show", "quit");

		// Only the last dump is searched, from its outline onward.
		string tree = output.Substring(output.LastIndexOf("outline Tab2OutlineView"));
		// Added paths appear in full under Root, while folder contents appear by name, indented
		// two more spaces for each level of depth.
		Assert.Contains($"0: [x] Root\n        1:   [x] {a}\n        2:   [x] {app.Home}/in/fold\n", tree);
		Assert.Contains("[x] sub\n", tree);
		Assert.Contains("      [x] c.jpeg\n", tree);
		Assert.Contains("    [x] b.jpg\n", tree);
		Assert.DoesNotContain("notes.txt", tree);
		Assert.DoesNotContain("empty.jpg", tree);
		Assert.Contains("text Tab2WaitMessage2: File(s) scanning is complete", tree);
		Assert.Contains("button NextButton: \"Next\"\n", tree);
	}

	[Fact]
	public void ScanRefusesAnEmptyListAndSaysWhenNoImageIsFound()
	{
		var app = new App();
		string folder = app.Folder("in/none");
		File.WriteAllText(Path.Combine(folder, "notes.txt"), "text");

		// Next with an empty list gives the alert and stays on tab one; a folder holding only a
		// text file later ends its scan with the No Image alert.
		string output = app.Run("click Next", "", "show", "click Add Folder", folder, "", "click Next", "wait", "", "quit");

		Assert.Contains("Alert: You have not selected any files or folders.", output);
		Assert.Contains("tab Tab1 \"1. Add Files\" (selected)", output);
		Assert.Contains("Alert: No Image found.\n  No valid jfif/jpg file found", output);
	}

	[Fact]
	public void StopEndsTheScanAndCancelLetsItGoOn()
	{
		var app = new App();
		string folder = app.Folder("in/many");
		// Enough files that the scan is still going when Stop is clicked.
		for (int i = 0; i < 3000; i++)
			File.WriteAllText(Path.Combine(folder, $"f{i}.jpg"), "x");

		// The entry after Stop picks the answer: 1 aborts the scan, 2 withdraws the stop and lets
		// the scan finish.
		string stopped = app.Run("click Add Folder", folder, "", "click Next", "click Tab2StopButton", "1", "wait", "", "show", "quit");
		string cancelled = app.Run("click Add Folder", folder, "", "click Next", "click Tab2StopButton", "2", "wait", "show", "quit");

		Assert.Contains("text Tab2WaitMessage2: File(s) scanning is aborted", stopped);
		Assert.DoesNotContain("f2999.jpg", stopped.Substring(stopped.LastIndexOf("outline Tab2OutlineView")));
		Assert.Contains("text Tab2WaitMessage2: File(s) scanning is complete", cancelled);
		// Root is row 0 and the folder row 1, so row 3001 exists only if all 3000 files are
		// listed.
		Assert.Contains("3001:     [x] f", cancelled);
	}

	[Fact]
	public void ScanOfManyAddedFilesRefreshesTheTreeWithNoClash()
	{
		var app = new App();
		string folder = app.Folder("in/many");
		string[] files = Enumerable.Range(0, 3000).Select(i => Path.Combine(folder, $"f{i}.jpg")).ToArray();
		foreach (string file in files)
			File.WriteAllText(file, "x");

		// All 3000 paths go into one Add Files dialog.
		string output = app.Run(new[] { "click Add Files" }.Concat(files).Concat(new[] { "", "click Next", "wait", "show", "quit" }).ToArray());

		// Root is row 0, so the last of the 3000 files sits at row 3000.
		Assert.Contains($"3000:   [x] {files[2999]}\n", output);
		string errors = Path.Combine(app.LogFolder, "JFIFConverterErrorLog.txt");
		// The error log may be absent; if it exists, it must not name RefreshTab2.
		Assert.False(File.Exists(errors) && File.ReadAllText(errors).Contains("RefreshTab2"));
	}

	[Fact]
	public void TicksPassOnOnlyTheTickedFiles()
	{
		var app = new App();
		string a = app.Image("in/a.jpg");
		app.Image("in/fold/sub/c.jpg");
		app.Image("in/fold/d.jpg");

		string output = app.Run("click Add Files", a, "", "click Add Folder", Path.Combine(app.Home, "in/fold"), "",
			"click Next", "wait", "toggle Tab2OutlineView 2", "show", "toggle Tab2OutlineView 2", "show",
			"toggle Tab2OutlineView 2", "click Next", "click Export", "wait", "", "", "show",
			"click Back", "click Back", "toggle Tab2OutlineView 1", "click Next", "", "quit");

		// Index 0 holds the text before the first show, so shows[1] to shows[3] are the three
		// dumps in order.
		string[] shows = output.Split(new[] { "> show" }, System.StringSplitOptions.None);
		// Unticking row 2, the folder, unticks its images and marks Root as mixed with [-].
		Assert.Contains("0: [-] Root\n        1:   [x] " + a + "\n        2:   [ ] ", shows[1]);
		Assert.DoesNotContain("[x] c.jpg", shows[1]);
		// A second toggle ticks everything again.
		Assert.Contains("0: [x] Root\n        1:   [x] " + a + "\n        2:   [x] ", shows[2]);
		Assert.Contains("[x] c.jpg", shows[2]);
		// The third toggle unticks the folder before export, so only a is converted.
		Assert.Contains($"table Tab4Table: Files | Converted (Yes/ No) | Status\n        0: {a} | Yes | Complete\n  button", shows[3]);
		// Unticking a as well leaves nothing ticked, so Next on step two gives the alert, which
		// lands in the text after the last show.
		Assert.Contains("Alert: You have not selected any files or folders.", shows[3]);
	}

	[Fact]
	public void DestinationAndFormatAreChosenOnStepThree()
	{
		var app = new App();
		string a = app.Image("in/a.jpg");
		string destination = app.Folder("out");

		// The second Browse gets an empty entry, and the destination keeps the first choice.
		string output = app.Run("click Add Files", a, "", "click Next", "wait", "click Next",
			"click Browse", destination, "", "click Browse", "", "pick PopupExportType TIFF", "show", "quit");

		// Brackets mark the chosen format.
		Assert.Contains("popup PopupExportType: JPG GIF BMP PNG [TIFF] PDF DOC DOCX HTML", output);
		Assert.Contains("text DestPathField: " + destination + "\n", output);
		Assert.Contains("button NextButton: \"Export\"", output);
	}

	[Fact]
	public void BackGoesOneStepBack()
	{
		var app = new App();
		string a = app.Image("in/a.jpg");

		// Back right after the scan returns to tab one; the check below expects the tree cut back
		// to Root alone.
		string output = app.Run("click Add Files", a, "", "click Next", "wait", "click Back", "show",
			"click Next", "wait", "click Next", "click Back", "show", "click Next", "click Export", "wait", "", "",
			"click Back", "show", "quit");

		string[] shows = output.Split(new[] { "> show" }, System.StringSplitOptions.None);
		Assert.Contains("tab Tab1 \"1. Add Files\" (selected)", shows[1]);
		Assert.Contains("outline Tab2OutlineView: Files\n        0: [x] Root\n      progress", shows[1]);
		Assert.Contains("button NextButton: \"Next\"", shows[1]);
		Assert.Contains("tab Tab2 \"2. Select Files\" (selected)", shows[2]);
		// Back from the export results returns to step three, where Next reads Export again.
		Assert.Contains("tab Tab3 \"3. Export Options\" (selected)", shows[3]);
		Assert.Contains("button NextButton: \"Export\"", shows[3]);
	}
}
