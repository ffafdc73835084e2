using System.Collections.Generic;

namespace FridgeLog
{
	/// <summary>
	/// Offers "branch | fridge" entries to grant to a user; after OK, Permissions holds the ones
	/// ticked, in list order.
	/// </summary>
	public class AddPermission : CheckedListDialog<string>
	{
		public List<string> Permissions { get { return Checked; } }

		public AddPermission(List<string> availables) : base(availables, "Permissions")
		{
		}
	}
}
