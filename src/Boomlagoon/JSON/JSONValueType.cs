/*
 * Kinds of JSON value: string, number, object, array, boolean and null.
 */
namespace Boomlagoon.JSON
{
	public enum JSONValueType
	{
		String,
		Number,
		Object,
		Array,
		Boolean,
		Null
	}
}
