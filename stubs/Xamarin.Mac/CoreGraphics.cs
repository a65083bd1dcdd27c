// Stand-in for Xamarin.Mac's CoreGraphics namespace: only the members that the program calls.
namespace CoreGraphics
{
	public struct CGRect
	{
		public CGRect(double x, double y, double width, double height)
		{
		}
	}
}
