/*
 * Bit flags: zero is automatic, while 1 and 2 combine, so 3 means both manual.
 */
using System;

namespace strange.extensions.context.api
{

	[FlagsAttribute]
	public enum ContextStartupFlags
	{
		AUTOMATIC		=	0X0000,
		MANUAL_MAPPING	=	0X0001,
		MANUAL_LAUNCH	=	0X0002
	}
}
