using System;

namespace Soomla.Store
{
    /// <summary>
    /// Event triggered when restore transaction operation started.
    /// </summary>
    public class RestoreTransactionsStartedEvent : SoomlaEvent
    {
        /// <summary>
        /// Constructor.
        /// 
        /// Refer to the default constructor.
        /// </summary>
        public RestoreTransactionsStartedEvent()
            : this (null)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="sender">The sender of this event.</param>
        public RestoreTransactionsStartedEvent(Object sender)
			: base(sender)
		{
        }
	}
}
