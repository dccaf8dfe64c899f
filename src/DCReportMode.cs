/// <summary>
/// Report mode codes whose numbering starts at 1, so 0 names no member.
/// </summary>
public enum DCReportMode
{
	DC_DEFAULT = 1,
	DC_AFTER_LOGIN = 2
}
