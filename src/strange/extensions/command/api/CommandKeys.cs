/*
 * Command extension keys; COMMAND_POOL is the only member, value zero.
 */
namespace strange.extensions.command.api
{
	public enum CommandKeys
	{
		COMMAND_POOL
	}
}
