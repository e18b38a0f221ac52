using System;

namespace Soomla.Store
{
    /// <summary>
    /// Event triggered when the market items refresh started.
    /// </summary>
    public class MarketItemsRefreshStartedEvent : SoomlaEvent
    {
        /// <summary>
        /// Constructor.
        /// 
        /// Refer to the default constructor.
        /// </summary>
        public MarketItemsRefreshStartedEvent()
            : this (null)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="sender">The sender of this event.</param>
        public MarketItemsRefreshStartedEvent(Object sender)
			: base(sender)
		{
        }
	}
}
