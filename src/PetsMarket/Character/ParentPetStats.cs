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

		/// <summary>
		/// Starts empty, with the bar showing it.
		/// </summary>
		public ParentPetStats(int saturationPortionNumberMax, Image saturationBar)
		{
			_saturationPortionNumberMax = saturationPortionNumberMax;
			_saturationBar = saturationBar;
			ApplyChangeToSaturation(0);
		}

		public float SaturationPercentage => (float) _saturationPortionNumber / _saturationPortionNumberMax;

		public bool Full => _saturationPortionNumber >= _saturationPortionNumberMax;
		public bool Empty => _saturationPortionNumber <= 0;

	    /// <summary>
	    /// Calling it with no argument passes one portion.
	    /// </summary>
	    public void Feed(int portionsAmount = 1)
	    {
		    ApplyChangeToSaturation(portionsAmount);
	    }

		public void FullySaturate()
		{
			ApplyChangeToSaturation(_saturationPortionNumberMax);
		}

		/// <summary>
		/// Keeps the portions between none and the maximum, and the bar filled to match.
		/// </summary>
		public void ApplyChangeToSaturation(int value)
		{
			_saturationPortionNumber = Mathf.Clamp(_saturationPortionNumber + value, 0, _saturationPortionNumberMax);
			_saturationBar.fillAmount = SaturationPercentage;
		}
	}
}
