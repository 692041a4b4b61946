namespace Daldetia.Popups
{
	/// <summary>
	/// Bonuses.
	/// </summary>
	public class Bonuses : Popup
	{ 
		/// <summary>
		/// Initializes a new instance of the <see cref="Daldetia.Popups.Bonuses"/> class.
		/// </summary>
		public Bonuses() : base("Bonuses", null)
		{
		}
	}
}
