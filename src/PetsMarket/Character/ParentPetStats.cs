using PetsMarket.ResourcesSystem;
using UnityEngine;
using UnityEngine.UI;

namespace PetsMarket.Character
{
	/// <summary>
	/// A plain class, not a MonoBehaviour: it is created with new and gets no Unity callbacks.
	/// </summary>
	public class ParentPetStats
	{
		private int _saturationPortionNumberMax;
		private int _saturationPortionNumber;
		private Image _saturationBar;

		public float SaturationPercentage => default;

		public bool Full => default;
		public bool Empty => default;

	    /// <summary>
	    /// Calling it with no argument passes one portion.
	    /// </summary>
	    public void Feed(int portionsAmount = 1)
	    {
	    }

		public void FullySaturate()
		{
		}

		public void ApplyChangeToSaturation(int value)
		{
		}
	}
}
