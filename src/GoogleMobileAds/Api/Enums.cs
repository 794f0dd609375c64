namespace GoogleMobileAds.Api
{
	/// <summary>
	/// The set of gender values supported by AdMob.
	/// </summary>
	public enum Gender
	{
		/// <summary>
		/// Unknown is the first member, so it is the default value 0 of an unset Gender.
		/// </summary>
		Unknown,
		Male,
		Female,
	}

	/// <summary>
	/// Represents the position where the BannerView will be placed on the screen. Used in
	/// the constructor provided by the Unity plugin.
	/// </summary>
	public enum AdPosition
	{
		/// <summary>
		/// Banner placed at the top of the screen and centered horizontally.
		/// </summary>
		Top,

		/// <summary>
		/// Banner placed at the bottom of the screen and centered horizontally.
		/// </summary>
		Bottom,

		/// <summary>
		/// Banner placed at the top left corner of the screen.
		/// </summary>
		TopLeft,

		/// <summary>
		/// Banner placed at the top right corner of the screen
		/// </summary>
		TopRight,

		/// <summary>
		/// Banner placed at the bottom left corner of the screen
		/// </summary>
		BottomLeft,

		/// <summary>
		/// Banner placed at the bottom right corner of the screen
		/// </summary>
		BottomRight,

		/// <summary>
		/// Banner placed at the center of the screen
		/// </summary>
		Center
	};
}
