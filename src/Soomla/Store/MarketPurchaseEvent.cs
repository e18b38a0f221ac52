using System;
using System.Collections.Generic;
namespace Soomla.Store
{
    /// <summary>
    /// Event triggered when a purchase begins in google play billing or apple appstore.
    /// </summary>
    public class MarketPurchaseEvent : SoomlaEvent
    {
        /// <summary>
        /// The pass-through payload received from the purchase call,
        /// or null if no payload was received.
        /// </summary>
        public readonly string Payload;
        /// <summary>
        /// The item being bought, kept as the reference passed in.
        /// </summary>
        public readonly PurchasableVirtualItem PurchasableVirtualItem;
        /// <summary>
        /// Extra key/value details about the purchase, kept by reference; null if the caller passed
        /// null.
        /// </summary>
        public readonly Dictionary<string,string> ExtraInfo;



        /// <summary>
        /// Constructor.
        /// 
        /// Refer to the default constructor
        /// </summary>
        /// <param name="purchasableVirtualItem">
        ///     The item that was successfully unlocked.</param>
        /// <param name="payload">Pass-through payload received from the purchase call,
        ///     or null if no payload was received.</param>
        public MarketPurchaseEvent(PurchasableVirtualItem purchasableVirtualItem,
                                    string payload, Dictionary<string, string> extraInfo)
            : this (purchasableVirtualItem, payload, extraInfo, null)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="payload">Pass-through payload received from the purchase call,
        ///     or null if no payload was received.</param>
        /// <param name="sender">The sender of this event.</param>
        public MarketPurchaseEvent(PurchasableVirtualItem purchasableVirtualItem,
                                    string payload, Dictionary<string, string> extraInfo,
                                    Object sender)
            : base(sender)
        {
            // These fields are readonly, so they can only be set here; the shorter constructor
            // always passes a null sender.
            PurchasableVirtualItem = purchasableVirtualItem;
            ExtraInfo = extraInfo;
            Payload = payload;
        }
    }
}
