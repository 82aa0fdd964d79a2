using static FppUI_cs.Database;

namespace FppUI_cs
{
	// classe di supporto la hadling di oggetti inseriti in un checked combobox
	
	internal class ItemData
	{
		/// <summary>
		/// ID is the key for an entry; Text is only what the list control shows for it.
		/// </summary>
		public int ID;
		public string Text;
		
		public ItemData(int id, string text)
		{
			ID = id;
			Text = text;
		}
		
		/// <summary>
		/// Copies both fields, so the copy can be edited without touching the source item.
		/// </summary>
		public ItemData(ItemData obj)
		{
			ID = obj.ID;
			Text = obj.Text;
		}
		
		/// <summary>
		/// Checked list controls display an item through ToString, so this returns Text alone.
		/// </summary>
		public override string ToString()
		{
			return Text;
		}
	}
	
	
	// classe di supporto la hadling di oggetti inseriti in un checked combobox
	// per il centro di lavoro
	
	internal class ItemDataLav
	{
		/// <summary>
		/// ItemDataLav follows the same pattern as ItemData, keyed by a TIPOLAV value instead of an
		/// int.
		/// </summary>
		public TIPOLAV Info;
		public string Text;
		
		public ItemDataLav(TIPOLAV info, string text)
		{
			Info = info;
			Text = text;
		}
		
		public ItemDataLav(ItemDataLav obj)
		{
			Info = obj.Info;
			Text = obj.Text;
		}
		
		public override string ToString()
		{
			return Text;
		}
	}
}
