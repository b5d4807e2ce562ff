namespace GoogleMobileAds.Api
{
	/// <summary> Specifies a user's gender </summary>
	public enum Gender
	{
		/// <summary>
		/// Unknown is 0, so a default Gender reads as Unknown.
		/// </summary>
		Unknown = 0,
		Male = 1,
		Female = 2
    };
}
