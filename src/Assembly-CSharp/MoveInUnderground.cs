/// <summary>
/// Five states, 0 to 4, for being on the ground, moving into, staying in, or leaving underground.
/// </summary>
public enum MoveInUnderground {
	OnTheGround = 0,
	MoveInUnderground = 1,
	StayInUnderground = 2,
	MoveOutUnderground = 3,
	StayOnUnderground = 4
}
