/*
 * Holds two public integer fields and one public double, all set to zero by the constructor.
 */
namespace CalreRex
{
	public class CommonDataPieces
	{
		public int NumBarre;
		public double LungBarra;
		public int IdBarra;
		public CommonDataPieces()
		{
			IdBarra = 0;
			LungBarra = 0.0;
			NumBarre = 0;
		}
	}
}
