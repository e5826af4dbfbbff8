/// <summary>
/// End-of-level buttons: win, lose or restart; Win is zero, so it is the default.
/// </summary>
public enum TypeButton
{
	Win = 0,
	Lose = 1,
	Restart = 2,
}
