using System;

namespace Soomla.Store
{
    /// <summary>
    /// Event triggered when Soomla Store was initialized.
    /// </summary>
    public class SoomlaStoreInitializedEvent : SoomlaEvent
    {
        /// <summary>
        /// Constructor.
        /// 
        /// Refer to the default constructor.
        /// </summary>
        public SoomlaStoreInitializedEvent()
            : this (null)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="sender">The sender of this event.</param>
        public SoomlaStoreInitializedEvent(Object sender)
			: base(sender)
		{
        }
	}
}
