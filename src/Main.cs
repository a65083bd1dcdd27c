/*
 * Starts the Cocoa application: initialises AppKit, then runs its main event loop.
 */
using AppKit;

namespace HEICConverter
{
	static class MainClass
	{
		static void Main(string[] args)
		{
			NSApplication.Init();
			NSApplication.Main(args);
		}
	}
}
