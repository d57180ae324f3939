/// <summary>
/// Picks how an HTTP response is handled, text or image; TEXT is zero.
/// </summary>
public enum HttpResponseType
{
	TEXT = 0,
	IMAGE,
}
