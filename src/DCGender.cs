/// <summary>
/// Gender codes with explicit values: unknown is 0, male is 1 and female is 2.
/// </summary>
public enum DCGender
{
	DC_UNKNOWN = 0,
	DC_MALE = 1,
	DC_FEMALE = 2
}
