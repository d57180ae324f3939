/*
 * Backend environments: DEV at zero, then PREPROD and PROD.
 */
namespace Branono.Services
{
    public enum CloudArch
	{
		DEV = 0,
		PREPROD,
		PROD,
	}
}
