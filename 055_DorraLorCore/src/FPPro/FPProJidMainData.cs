/*
 * Header record with version, code, description and an item count.
 */
namespace DorraLor.Core.FPPro
{
	public struct FPProJidMainData
	{
		public string version;
		public string code;
		public string description;
		public int nItems;
	}
}
