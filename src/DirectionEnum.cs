/// <summary>
/// Four screen directions plus SELF, numbered 0 to 4 in declaration order.
/// </summary>
public enum DirectionEnum
{
	UP,
	DOWN,
	LEFT,
	RIGHT,
	SELF
}
