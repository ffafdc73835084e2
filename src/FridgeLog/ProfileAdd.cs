using System.Collections.Generic;

namespace FridgeLog
{
	/// <summary>
	/// Offers profiles to add to a fridge (null offers none); after OK, Added holds the ones
	/// ticked, in list order.
	/// </summary>
	public class ProfileAdd : CheckedListDialog<Data.Profile>
	{
		public List<Data.Profile> Added { get { return Checked; } }

		public ProfileAdd(List<Data.Profile> Profiles) : base(Profiles, Strings.ResourceManager.GetString("strProfile"))
		{
		}
	}
}
