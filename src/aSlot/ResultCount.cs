/*
 * Holds the counted statistics of one result as plain fields; a default instance has a null name
 * and every number at zero.
 */
using UnityEngine;

namespace aSlot
{	
	/// <summary>
	/// Counted statistics of one result
	/// </summary>
	public struct ResultCount
	{
		public string name;			
		public int occurenceCount;		// winLines counter
		public float probability;			// P(Occurence)
		public int net ;				// datenbasis
		public float EV;				// Erwartungswert = Summe aus EV Parts

		public float AD;				// Produkt aus Probability und Abweichung 

		public float E2;				// Erwartungswert im Quadrat 
		public float CxF;
		public int winTotal;			// Summator for averageWinAmount
		public int matches ;			// number element summary
	}

}
