using System;
using System.Collections.Generic;

namespace Soomla.Store
{
    /// <summary>
    /// Event triggered when the market items refresh finished.
    /// </summary>
	public class MarketItemsRefreshFinishedEvent : SoomlaEvent
	{
        /// <summary>
        /// Holds the caller's list reference, not a copy, so later changes to that list show
        /// through getMarketItems.
        /// </summary>
        private List<MarketItem> mMarketItems;

        /// <summary>
        /// Constructor
        /// 
        /// Refer to the default constructor.
        /// </summary>
        /// <param name="marketItems">The requested market items.</param>
        public MarketItemsRefreshFinishedEvent(List<MarketItem> marketItems)
            : this (marketItems, null)
        {

        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="marketItems">The requested market items.</param>
        /// <param name="sender">The sender of this event.</param>
        public MarketItemsRefreshFinishedEvent(List<MarketItem> marketItems, Object sender)
            : base(sender)
        {
            mMarketItems = marketItems;
        }

        /// <summary>
        /// The refreshed market items.
        /// </summary>
        /// <returns>The refreshed market items.</returns>
        public List<MarketItem> getMarketItems() {
            // Returns the same list instance given to the constructor, which is null if the event
            // was built with null.
            return mMarketItems;
        }
	}
}
