namespace Soomla.Store {
	/// <summary>
    /// Abstract "data class" to represent the different purchase types.
    /// </summary>
    public abstract class PurchaseType
    {
        /// <summary>
        /// The item that is associated to this purchase type.
        /// </summary>
        public PurchasableVirtualItem AssociatedItem;

        /// <summary>
        /// Buys this item.
        /// </summary>
        /// <param name="payload">Pass-through payload - will be returned on any item related events
        /// (fail, success, cancelled).</param>
        public abstract void Buy(string payload);

        /// <summary>
        /// Checks if user has enough money to buy this item.
        /// </summary>
        /// <returns>true if user has enough money to buy this item, false otherwise.</returns>
        public abstract bool CanAfford();

        /// <summary>
        /// Gets the price of this item formatted the way the store needs it to be formatted.
        /// (Used mostly in AppStore implementation).
        /// </summary>
        public abstract string GetPrice();
    }
}
