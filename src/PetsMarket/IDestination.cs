using UnityEngine;

namespace PetsMarket
{
	/// <summary>
	/// A place a customer walks to, and the point it then faces.
	/// </summary>
	public interface IDestination
	{
		Vector3 Position { get; }
		Point FacePoint { get; }
	}
}
