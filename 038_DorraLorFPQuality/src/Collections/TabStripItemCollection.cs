using DorraLor.FPQuality.Components;
using System.Collections.Generic;

namespace DorraLor.FPQuality.Collections
{
	//----------------------------------------------------------------------------------------
	public class TabStripItemCollection : List<TabStripItem>
	{
		//------------------------------------------------------------------------------------
		public TabStripItemCollection() : base()
		{
		}
	}
}
