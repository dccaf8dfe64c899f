/// <summary>
/// Movement modes numbered by order, from FORWARD at 0 to UPWARD at 5.
/// </summary>
public enum MovingEnum
{
	FORWARD,
	HORIZENTAL,
	VERTICAL,
	WAIT,
	HORIZENTAL_ROTATION,
	UPWARD
}
