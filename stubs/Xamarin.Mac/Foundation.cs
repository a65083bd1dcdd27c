// Stand-in for Xamarin.Mac's Foundation namespace (Xamarin.Mac exists only on macOS):
// only the types and members that the program calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Foundation
{
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class RegisterAttribute : Attribute
	{
		public RegisterAttribute(string name) { Name = name; }
		public string Name { get; }
	}

	[AttributeUsage(AttributeTargets.Property)]
	public sealed class OutletAttribute : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Method)]
	public sealed class ActionAttribute : Attribute
	{
		public ActionAttribute(string selector) { Selector = selector; }
		public string Selector { get; }
	}

	public class NSObject : IDisposable
	{
		public NSObject() { }
		public NSObject(IntPtr handle) { }

		public virtual void AwakeFromNib() { }

		/// <summary>Queues the action for the main loop, as AppKit's main thread would run it.</summary>
		public void BeginInvokeOnMainThread(Action action)
		{
			AppKit.NSApplication.MainLoop.Post(_ => action(), null);
		}

		/// <summary>Runs the action on the main loop and waits until it has run.</summary>
		public void InvokeOnMainThread(Action action)
		{
			AppKit.NSApplication.MainLoop.Send(_ => action(), null);
		}

		public void Dispose() { }
	}

	public class NSString : NSObject
	{
		readonly string value;
		public NSString() : this("") { }
		public NSString(string value) { this.value = value; }
		public static explicit operator NSString(string value) => new NSString(value);
		public override string ToString() => value;
	}

	public class NSUrl : NSObject
	{
		public NSUrl(string path) { Path = path; }
		public string Path { get; }
	}

	public class NSIndexSet : NSObject, IEnumerable<nuint>
	{
		readonly List<nuint> indexes;
		public NSIndexSet(IEnumerable<int> indexes)
		{
			this.indexes = indexes.Distinct().OrderBy(i => i).Select(i => (nuint)i).ToList();
		}
		public nuint Count => (nuint)indexes.Count;
		public IEnumerator<nuint> GetEnumerator() => indexes.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}
}
