/// <summary>
/// A payment route choice of SMS, SDK or BOTH, numbered 0 to 2.
/// </summary>
public enum Payments
{
	SMS,
	SDK,
	BOTH
}
