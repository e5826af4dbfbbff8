/// <summary>
/// NotDefined is zero, so an unset field reads as it.
/// </summary>
public enum ButtonTypes
{
	NotDefined = 0,
	Previous = 1,
	Next = 2,
}
