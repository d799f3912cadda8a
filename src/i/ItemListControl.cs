using System.Windows.Forms;

namespace i
{
	/// <summary>
	/// A drop-down list whose items the translator rewrites one by one.
	/// </summary>
	public class ItemListControl : ComboBox
	{
		/// <summary>Text shown for the item at the index.</summary>
		public string GetItemTextAt(int index)
		{
			return GetItemText(Items[index]);
		}
	}
}
