/// <summary>
/// A right or left direction, numbered by order with right as 0.
/// </summary>
public enum ElevatorDir
{
	RIGHT_DIR,
	LEFT_DIR
}
