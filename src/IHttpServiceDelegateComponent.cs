/// <summary>
/// Callback pair: one takes a success result object, the other an error string.
/// </summary>
public interface IHttpServiceDelegateComponent
{
	void OnSuccessH(object result);
	void OnErrorH(string error);
}
