namespace PetsMarket.Model
{
    /// <summary>
    /// The kinds of pet that the AnyCat and AnyDog resource types stand for.
    /// </summary>
    public enum PetCategory
    {
        Cat,
        Dog
    }
}
