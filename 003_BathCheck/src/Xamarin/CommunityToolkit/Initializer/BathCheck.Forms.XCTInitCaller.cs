/*
 * Wraps the toolkit's static XCT.Init call in a single instance method.
 */
namespace Xamarin.CommunityToolkit.Initializer
{
	sealed class XCTInitCaller
	{
		public void CallInit() => Xamarin.CommunityToolkit.Helpers.XCT.Init();
	}
}
