namespace Daldetia.Popups
{
	/// <summary>
	/// Heroes.
	/// </summary>
	public class Heroes : Popup
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Daldetia.Popups.Heroes"/> class.
		/// </summary>
		public Heroes() : base("Heroes", null)
		{
		}
	}
}
