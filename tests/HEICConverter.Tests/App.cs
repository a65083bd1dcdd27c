using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

/// <summary>The program started as a person starts it: a child mono process with HOME in a new
/// temp folder, fed console commands. It also makes the input files.</summary>
sealed class App
{
	public string Home { get; } = Path.Combine(Path.GetTempPath(), "jfif-tests-" + Guid.NewGuid().ToString("N"));
	public string Desktop => Path.Combine(Home, "Desktop");
	public string LogFolder => Path.Combine(Desktop, "TalsaTix", "JFIFConverter");

	public App()
	{
		Directory.CreateDirectory(Home);
	}

	public Process Start()
	{
		var info = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "HEICConverter.exe") + "\"")
		{
			UseShellExecute = false,
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
		};
		info.EnvironmentVariables["HOME"] = Home;
		info.EnvironmentVariables.Remove("XDG_CONFIG_HOME");
		info.EnvironmentVariables.Remove("XDG_DESKTOP_DIR");
		return Process.Start(info);
	}

	/// <summary>Runs the program on these input lines and returns all that it printed.</summary>
	public string Run(params string[] lines)
	{
		using (Process process = Start())
		{
			foreach (string line in lines)
				process.StandardInput.WriteLine(line);
			process.StandardInput.Close();
			string output = process.StandardOutput.ReadToEnd();
			process.WaitForExit();
			return output;
		}
	}

	/// <summary>Writes a picture with ImageMagick (as JPEG, whatever the name's extension) and returns its path.</summary>
	public string Image(string name, string size = "64x48", string fill = "plasma:")
	{
		string path = Path.Combine(Home, name);
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		using (Process convert = Process.Start(new ProcessStartInfo("convert", $"-size {size} {fill} \"jpg:{path}\"") { UseShellExecute = false }))
			convert.WaitForExit();
		return path;
	}

	public string Folder(string name)
	{
		return Directory.CreateDirectory(Path.Combine(Home, name)).FullName;
	}

	/// <summary>The files below a folder, as paths relative to it, sorted.</summary>
	public static string[] Files(string folder)
	{
		return Directory.GetFiles(folder, "*", SearchOption.AllDirectories).Select(f => f.Substring(folder.Length + 1)).OrderBy(f => f).ToArray();
	}

	/// <summary>Commands that add the files, scan them, go to step 3, pick the type and the destination, and export.</summary>
	public static string[] Export(string type, string destination, params string[] files)
	{
		return new[] { "click Add Files" }.Concat(files).Concat(new[] { "", "click Next", "wait", "click Next",
			"pick PopupExportType " + type, "click Browse", destination, "", "click Export" }).ToArray();
	}

	public static void WaitFor(Func<bool> condition)
	{
		for (int i = 0; i < 600 && !condition(); i++)
			Thread.Sleep(100);
	}
}
