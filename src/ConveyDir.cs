/// <summary>
/// A two-way direction value, right or left, with right as the default zero.
/// </summary>
public enum ConveyDir
{
	RIGHT_DIR,
	LEFT_DIR
}
