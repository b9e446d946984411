/// <summary>
/// Picks a scroll axis: Horizontal is 0, Vertical is 1.
/// </summary>
public enum ScrollDir {
	Horizontal = 0,
	Vertical = 1
}
