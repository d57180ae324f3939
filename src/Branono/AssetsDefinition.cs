/*
 * Asset quality tiers: UNKNOWN first at zero, then LD, HD and XHD.
 */
namespace Branono
{
	public enum AssetsDefinition
	{
		UNKNOWN,
		LD,
		HD,
		XHD
	}
}
