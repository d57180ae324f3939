/// <summary>
/// Cross-selling notifications numbered from zero: data retrieved, displayed, and closed.
/// </summary>
public enum CrossSellingResponseEvent
{
	DATAS_RETRIEVED = 0,
	DISPLAYED,
	CLOSED
}
