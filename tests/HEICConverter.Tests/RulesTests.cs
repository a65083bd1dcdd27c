using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using HEICConverter;
using Xunit;

public class RulesTests
{
	/// <summary>
	/// This subclass runs ViewDidLoad on a zero handle and exposes the protected tree to the tests.
	/// </summary>
	class Controller : ViewController
	{
		public Controller() : base(IntPtr.Zero)
		{
			ViewDidLoad();
		}
		public Node Tree => nodeTree;
	}

	/// <summary>
	/// Each call makes a fresh folder under temp, so tests never share files. Every file holds one
	/// character, because the scan skips empty images.
	/// </summary>
	static string Folder(params string[] files)
	{
		string folder = Path.Combine(Path.GetTempPath(), "jfif-rules-" + Guid.NewGuid().ToString("N"));
		foreach (string file in files)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(folder, file)));
			File.WriteAllText(Path.Combine(folder, file), "x");
		}
		return folder;
	}

	/// <summary>Each file's path through the tree below a node; fails on two siblings of one name.</summary>
	static IEnumerable<string> Paths(Node node, string prefix = "")
	{
		// Two siblings with one name would mean a folder was added twice to the tree.
		Assert.Equal(node.NodeList.Count, node.NodeList.Select(n => n.Name).Distinct().Count());
		// An itemFlag of 2 marks a file leaf. Other nodes are walked with their name added to the
		// prefix.
		return node.NodeList.SelectMany(n => n.itemFlag == 2 ? new[] { prefix + n.Name } : Paths(n, prefix + n.Name + "/"));
	}

	[Fact]
	public void ScanTreeHasOneNodeForEachFolderOfEachAddedFolder()
	{
		string[] files = { "top.jpg", "a/y.jpg", "a/b/x.jpg", "x/a/f.jpg", "s/s/e.jpg", "a/b/c/z.jpg", "a/b/w.jpg" };
		string first = Folder(files), second = Folder("a/v.jpg");
		var controller = new Controller();
		// The "_D" suffix marks an entry as a folder. The top nodes of the tree carry the path
		// without it.
		controller.inputList.AddRange(new[] { first + "_D", second + "_D" });

		Assert.Equal(0, controller.FillDataforTab2());

		Assert.Equal(new[] { first, second }, controller.Tree.NodeList.Select(n => n.Name));
		// Repeated names such as "a" at several depths and "s/s" must still give one node per
		// folder.
		Assert.Equal(files.OrderBy(f => f), Paths(controller.Tree.NodeList[0]).OrderBy(f => f));
		Assert.Equal(new[] { "a/v.jpg" }, Paths(controller.Tree.NodeList[1]));
	}

	[Fact]
	public void TicksReachChildrenAndMixParents()
	{
		string folder = Folder("a/x.jpg", "a/y.jpg", "b/z.jpg");
		var controller = new Controller();
		controller.inputList.Add(folder + "_D");
		controller.FillDataforTab2();
		Node top = controller.Tree.NodeList[0], a = top.NodeList.Single(n => n.Name == "a"), x = a.NodeList.Single(n => n.Name == "x.jpg");
		var ticks = new Tab2TableDelegate();
		string[] Selected()
		{
			controller.inputListFin.Clear();
			controller.GetSelectedItems(controller.Tree);
			return controller.inputListFin.Select(Path.GetFileName).OrderBy(f => f).ToArray();
		}

		// In these asserts 1 is unticked, 2 ticked and 3 mixed. Unticking one file leaves every
		// ancestor up to the root mixed.
		x.State = 1;
		ticks.ShowAllParent(x.Parent, 1);
		Assert.Equal(new[] { 3, 3, 3 }, new[] { a.State, top.State, controller.Tree.State });
		Assert.Equal(new[] { "y.jpg", "z.jpg" }, Selected());

		a.State = 1;
		// ShowAllNodes pushes the state down to the children, and ShowAllParent then recomputes
		// the ancestors. Both calls are needed.
		ticks.ShowAllNodes(a, 1);
		ticks.ShowAllParent(top, 1);
		Assert.Equal(new[] { "z.jpg" }, Selected());

		a.State = 2;
		ticks.ShowAllNodes(a, 2);
		ticks.ShowAllParent(top, 2);
		Assert.Equal(new[] { 2, 2, 2 }, new[] { x.State, top.State, controller.Tree.State });
		Assert.Equal(new[] { "x.jpg", "y.jpg", "z.jpg" }, Selected());
	}

	[Fact]
	public void ListRefusesOnlyAPathAlreadyInIt()
	{
		var controller = new Controller();
		Assert.False(controller.FindFileInInputList("/p/a.jpg"));

		controller.inputList.AddRange(new[] { "/p/a.jpg", "/p/fold_D" });

		Assert.True(controller.FindFileInInputList("/p/a.jpg"));
		Assert.True(controller.FindFileInInputList("/p/fold_D"));
		Assert.False(controller.FindFileInInputList("/p/b.jpg"));
	}
}
