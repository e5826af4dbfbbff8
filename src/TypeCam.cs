/// <summary>
/// Camera modes; NotWork is zero, so an unset value leaves the camera in that mode.
/// </summary>
public enum TypeCam
{
	NotWork = 0,
	Follower = 1,
	Vector = 2,
	MovePoint = 3,
}
