using System;

namespace Soomla
{
	/// <summary>
	/// Event triggered when the marked items refresh failed.
    /// You can get the failure cause from the error message.
	/// </summary>
	public class MarketItemsRefreshFailedEvent : SoomlaEvent
	{
        /// <summary>
        /// A message describing a failure for getting the market items from the server.
        /// </summary>
        public string ErrorMessage;

		/// <summary>
		/// Constructor
		/// 
		/// Refer to the default constructor.
		/// </summary>
		/// <param name="errorMessage">A message describing a failure for
        ///     getting the market items from the server.</param>
		public MarketItemsRefreshFailedEvent(string errorMessage)
			: this(errorMessage, null)
        {
        }

		/// <summary>
		/// Constructor
        /// 
        /// Refer to the default constructor.
		/// </summary>
		/// <param name="errorMessage">A message describing a failure for
        ///     getting the market items from the server.</param>
        /// <param name="sender">The sender of this event.</param>
		public MarketItemsRefreshFailedEvent (string errorMessage, Object sender)
			: base(sender)
		{
            // The message is stored as given, so it may be null or empty when the caller passed
            // nothing more specific.
            ErrorMessage = errorMessage;
		}
		
	}
}
