namespace GoogleMobileAds.Api
{
	/// <summary>
	/// Resolution from a purchase in game.
	/// </summary>
	public enum PurchaseResolutionType
	{
		/// <summary>
		/// Failed the product validation.
		/// </summary>
		Failure = 0,

		/// <summary>
		/// Product verified and delivered.
		/// </summary>
		Success = 1,

		/// <summary>
		/// Purchase was canceled (ex. user exited).
		/// </summary>
		Cancelled = 2,

		/// <summary>
		/// Customizd product was invalid.
		/// </summary>
		InvalidProduct = 3,
	};
}
