/*
 * Names three angle units, degree, gradian and radian, with values 0 to 2.
 */
namespace BigNumerics {
	public enum AngleUnit {
		DEGREE = 0,
		GRADIAN = 1,
		RADIAN = 2
	}
}
