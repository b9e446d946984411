/*
 * Names the four quadrants; each value is the quadrant's ordinal minus one.
 */
namespace BigNumerics {
	public enum Quadrant {
		FIRST = 0,
		SECOND = 1,
		THIRD = 2,
		FOURTH = 3
	}
}
