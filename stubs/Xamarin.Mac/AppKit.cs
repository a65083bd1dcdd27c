// Stand-in for Xamarin.Mac's AppKit namespace (Xamarin.Mac exists only on macOS):
// only the types and members that the program calls. Controls keep what is set on them;
// the console host in NSApplication.cs plays the parts that macOS plays (windows, sheets,
// alerts, open panels, the main loop).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CoreGraphics;
using Foundation;

namespace AppKit
{
	public enum NSAlertStyle { Warning, Informational, Critical }
	public enum NSImageName { Caution, StatusAvailable }
	public enum NSWindowButton { CloseButton, MiniaturizeButton, ZoomButton }
	public enum NSCellStateValue { Mixed = -1, Off = 0, On = 1 }
	public enum NSButtonType { Switch = 3 }
	public enum NSLineBreakMode { TruncatingTail = 4 }

	public class NSColor : NSObject
	{
		public static NSColor Clear { get; } = new NSColor();
	}

	public class NSImage : NSObject
	{
		/// <summary>An image file of the app's resources (the current folder), or null.</summary>
		public static NSImage ImageNamed(string name) => File.Exists(name) ? new NSImage() : null;
		public static NSImage ImageNamed(NSImageName name) => new NSImage();
	}

	public class NSCell : NSObject
	{
		public NSLineBreakMode LineBreakMode { get; set; }
	}

	public class NSTextFieldCell : NSCell { }
	public class NSPopUpButtonCell : NSCell { }

	public class NSView : NSObject
	{
		NSWindow window;
		public NSView() { }
		/// <summary>
		/// The frame is ignored, so views here have no position or size, unlike AppKit, where this
		/// constructor sets the view's frame.
		/// </summary>
		public NSView(CGRect frame) { }

		public bool Hidden { get; set; }
		public string Identifier { get; set; }
		public string ToolTip { get; set; }
		public NSView Superview { get; private set; }
		public List<NSView> Subviews { get; } = new List<NSView>();
		public NSWindow Window
		{
			get { return window ?? Superview?.Window; }
			internal set { window = value; }
		}

		public void AddSubview(NSView view)
		{
			// A view that already has a superview stays in that superview's Subviews too; AppKit
			// first removes it from its old superview.
			view.Superview = this;
			Subviews.Add(view);
		}
	}

	public class NSControl : NSView
	{
		public NSControl() { }
		public NSControl(CGRect frame) : base(frame) { }

		public bool Enabled { get; set; } = true;
		public string StringValue { get; set; } = "";
		public double DoubleValue
		{
			get { return double.TryParse(StringValue, out double d) ? d : 0; }
			set { StringValue = value.ToString(); }
		}
		public event EventHandler Activated;

		/// <summary>What a click does: the control sends its action.</summary>
		internal bool PerformClick()
		{
			if (Activated == null)
				return false;
			Activated(this, EventArgs.Empty);
			return true;
		}
	}

	public class NSTextField : NSControl
	{
		public NSTextField() { }
		public NSTextField(CGRect frame) : base(frame) { }

		public NSColor BackgroundColor { get; set; }
		public bool Bordered { get; set; }
		public bool Selectable { get; set; }
		public bool Editable { get; set; }
		public NSTextFieldCell Cell { get; } = new NSTextFieldCell();
	}

	public class NSSecureTextField : NSTextField { }
	public class NSComboBox : NSTextField { }
	public class NSBox : NSView { }

	public class NSButton : NSControl
	{
		public NSButton() { }
		public NSButton(CGRect frame) : base(frame) { }

		public string Title { get; set; } = "";
		public NSCellStateValue State { get; set; }
		public bool AllowsMixedState { get; set; }
		/// <summary>
		/// The type is ignored, unlike AppKit, where it changes how the button looks and how clicks
		/// change its state.
		/// </summary>
		public void SetButtonType(NSButtonType type) { }
	}

	public class NSMenuItem : NSObject
	{
		public NSMenuItem(string title) { Title = title; }
		public string Title { get; }
	}

	public class NSPopUpButton : NSButton
	{
		public List<NSMenuItem> Items { get; } = new List<NSMenuItem>();
		public NSMenuItem SelectedItem { get; private set; }

		public void RemoveAllItems()
		{
			Items.Clear();
			SelectedItem = null;
		}

		public void AddItem(string title)
		{
			// Items with the same title are all kept; AppKit removes an existing item of that
			// title before adding the new one.
			Items.Add(new NSMenuItem(title));
			if (SelectedItem == null)
				SelectedItem = Items[0];
		}

		public void SelectItem(string title)
		{
			SelectedItem = Items.FirstOrDefault(i => i.Title == title);
		}
	}

	public class NSProgressIndicator : NSView
	{
		public double DoubleValue { get; set; }
		/// <summary>
		/// Both do nothing here; AppKit starts and stops the animation of an indeterminate
		/// indicator.
		/// </summary>
		public void StartAnimation(NSObject sender) { }
		public void StopAnimation(NSObject sender) { }
	}

	public class NSImageView : NSControl
	{
		public NSImageView(CGRect frame) : base(frame) { }
		public NSImage Image { get; set; }
	}

	public class NSTabViewItem : NSObject
	{
		public string Label { get; set; }
		public NSView View { get; set; }
	}

	public class NSTabView : NSView
	{
		public List<NSTabViewItem> Items { get; } = new List<NSTabViewItem>();
		public NSTabViewItem Selected { get; private set; }
		public NSTabViewItem Item(nint index) => Items[(int)index];
		public void Select(NSTabViewItem item) { Selected = item; }
	}

	public class NSTableColumn : NSObject
	{
		public string Title { get; set; } = "";
	}

	public class NSTableCellView : NSView
	{
		public NSTextField TextField { get; set; }
		public NSImageView ImageView { get; set; }
	}

	public class NSTableViewDataSource : NSObject
	{
		public virtual nint GetRowCount(NSTableView tableView) => 0;
	}

	public class NSTableViewDelegate : NSObject
	{
		public virtual bool ShouldSelectRow(NSTableView tableView, nint row) => true;
		public virtual NSView GetViewForItem(NSTableView tableView, NSTableColumn tableColumn, nint row) => null;
	}

	public class NSOutlineViewDataSource : NSObject
	{
		public virtual nint GetChildrenCount(NSOutlineView outlineView, NSObject item) => 0;
		public virtual bool ItemExpandable(NSOutlineView outlineView, NSObject item) => false;
		public virtual NSObject GetObjectValue(NSOutlineView outlineView, NSTableColumn tableColumn, NSObject item) => null;
		public virtual NSObject GetChild(NSOutlineView outlineView, nint childIndex, NSObject item) => null;
	}

	public class NSOutlineViewDelegate : NSObject
	{
		public virtual NSView GetView(NSOutlineView outlineView, NSTableColumn tableColumn, NSObject item) => null;
	}

	public class NSTableView : NSControl
	{
		public List<NSTableColumn> Columns { get; } = new List<NSTableColumn>();
		public NSTableViewDataSource DataSource { get; set; }
		public NSTableViewDelegate Delegate { get; set; }
		public NSIndexSet SelectedRows { get; set; } = new NSIndexSet(new int[0]);

		/// <summary>No reuse queue: a delegate always makes a new view.</summary>
		public NSView MakeView(string identifier, NSObject owner) => null;
		/// <summary>Keeps the selected rows that are still there.</summary>
		public void ReloadData()
		{
			nint count = DataSource?.GetRowCount(this) ?? 0;
			SelectedRows = new NSIndexSet(SelectedRows.Select(i => (int)i).Where(i => i < count));
		}

		public void ScrollRowToVisible(nint row) { }
	}

	public class NSOutlineView : NSTableView
	{
		public new NSOutlineViewDataSource DataSource { get; set; }
		public new NSOutlineViewDelegate Delegate { get; set; }
		public void ExpandItem(NSObject item) { }
	}

	public class NSWindow : NSObject
	{
		readonly Dictionary<NSWindowButton, NSButton> standardButtons = new Dictionary<NSWindowButton, NSButton>();
		public string Title { get; set; } = "";
		public NSViewController ContentViewController { get; set; }

		public NSButton StandardWindowButton(NSWindowButton kind)
		{
			if (!standardButtons.TryGetValue(kind, out NSButton button))
				standardButtons[kind] = button = new NSButton();
			return button;
		}
	}

	public class NSViewController : NSObject
	{
		public NSViewController() { }
		public NSViewController(IntPtr handle) : base(handle) { }

		public NSView View { get; set; }
		public virtual NSObject RepresentedObject { get; set; }

		public virtual void ViewDidLoad() { }
		public virtual void ViewWillAppear() { }
		public virtual void ViewWillDisappear() { }
		public virtual void PrepareForSegue(NSStoryboardSegue segue, NSObject sender) { }

		/// <summary>Closes the sheet that shows the given controller.</summary>
		public void DismissViewController(NSViewController viewController)
		{
			NSApplication.CloseSheet(viewController);
		}
	}

	public class NSStoryboardSegue : NSObject
	{
		public NSStoryboardSegue(string identifier, NSObject destination)
		{
			Identifier = identifier;
			DestinationController = destination;
		}
		public string Identifier { get; }
		public NSObject DestinationController { get; }
	}

	public class NSAlert : NSObject
	{
		readonly List<string> buttons = new List<string>();
		public NSAlertStyle AlertStyle { get; set; }
		public string MessageText { get; set; } = "";
		public string InformativeText { get; set; } = "";
		public NSImage Icon { get; set; }

		public NSButton AddButton(string title)
		{
			buttons.Add(title);
			// The returned button is a new one that the alert does not keep, so changing it has no
			// effect on RunModal, unlike AppKit, which returns the alert's own button.
			return new NSButton { Title = title };
		}

		/// <summary>Prints the alert and reads the number of the button pressed (empty: the first); 1000 is the first button.</summary>
		public nint RunModal()
		{
			var titles = buttons.Count > 0 ? buttons : new List<string> { "OK" };
			Console.WriteLine("Alert: " + MessageText);
			if (InformativeText.Length > 0)
				Console.WriteLine("  " + InformativeText);
			Console.WriteLine("  " + string.Join("  ", titles.Select((t, i) => $"[{i + 1}] {t}")));
			string answer = NSApplication.ReadLine();
			// An answer that is not a whole number from 1 to the button count, empty included,
			// counts as the first button: with buttons OK and Cancel, "2" returns 1001, while "5"
			// or "x" returns 1000.
			int number = int.TryParse(answer, out int n) && n >= 1 && n <= titles.Count ? n : 1;
			Console.WriteLine($"  pressed {titles[number - 1]}");
			return 999 + number;
		}
	}

	public class NSOpenPanel : NSObject
	{
		public static NSOpenPanel OpenPanel => new NSOpenPanel();
		public bool CanChooseFiles { get; set; } = true;
		public bool CanChooseDirectories { get; set; }
		public bool AllowsMultipleSelection { get; set; }
		public string[] AllowedFileTypes { get; set; }
		public NSUrl[] Urls { get; private set; } = new NSUrl[0];
		public NSUrl Url => Urls.FirstOrDefault();

		/// <summary>Reads paths, one a line, up to an empty line; 1 when any was chosen, else 0 (cancelled).</summary>
		public nint RunModal()
		{
			string what = CanChooseFiles ? "files" : "folders";
			if (CanChooseFiles && AllowedFileTypes != null)
				what += " (" + string.Join(", ", AllowedFileTypes) + ")";
			Console.WriteLine($"Open panel: choose {(AllowsMultipleSelection ? "one or more" : "one of the")} {what}; a path a line, an empty line to end");
			var chosen = new List<NSUrl>();
			string line;
			while (!string.IsNullOrEmpty(line = NSApplication.ReadLine()))
			{
				string path = Path.GetFullPath(line.Trim());
				if (path.Length > 1)
					path = path.TrimEnd('/');
				string refusal = null;
				if (Directory.Exists(path))
					refusal = CanChooseDirectories ? null : "is a folder; choose files";
				else if (File.Exists(path))
					refusal = !CanChooseFiles ? "is a file; choose folders"
						: AllowedFileTypes != null && !AllowedFileTypes.Any(t => string.Equals(Path.GetExtension(path).TrimStart('.'), t, StringComparison.OrdinalIgnoreCase))
						? "is not of the types " + string.Join(", ", AllowedFileTypes) : null;
				else
					refusal = "does not exist";
				if (refusal == null && !AllowsMultipleSelection && chosen.Count > 0)
					refusal = "is one too many: only one may be chosen";
				if (refusal != null)
				{
					Console.WriteLine($"  refused: {path} {refusal}");
					continue;
				}
				chosen.Add(new NSUrl(path));
				Console.WriteLine("  chosen: " + path);
			}
			Urls = chosen.ToArray();
			return chosen.Count > 0 ? 1 : 0;
		}
	}
}
