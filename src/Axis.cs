/*
 * Names the three spatial axes as the integers 0 to 2.
 */
namespace NasuPinball
{
	public enum Axis
	{
		x = 0,
		y = 1,
		z = 2
	}
}
