using UnityEngine;

namespace PetsMarket.Resources
{
    /// <summary>
    /// The box a sold pet is handed over in.
    /// </summary>
    public class PetBoxCage : Resource
    {
        /// <summary>
        /// Folds the box flat and shows it.
        /// </summary>
        public void Fold()
        {
            transform.localScale = new Vector3(1f, 0.5f, 1f);
            gameObject.SetActive(true);
        }
    }
}
