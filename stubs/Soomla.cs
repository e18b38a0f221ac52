// Stand-in for the Soomla store SDK: the event base class and the two item types that the event
// classes in src/Soomla name.
namespace Soomla
{
	public class SoomlaEvent
	{
		public SoomlaEvent(object sender) { }
	}
}

namespace Soomla.Store
{
	public class MarketItem { }
	public class PurchasableVirtualItem { }
}
