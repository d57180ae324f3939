/// <summary>
/// Internal empty class with only a parameterless constructor; holds no state.
/// </summary>
internal class PlaceholderClass
{
	public PlaceholderClass()
	{
	}
}
