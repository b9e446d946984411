/// <summary>
/// Four ways, valued 0 to 3, to cross an off-mesh link: teleport, normal speed, parabola or curve.
/// </summary>
public enum OffMeshLinkMoveMethod {
	Teleport = 0,
	NormalSpeed = 1,
	Parabola = 2,
	Curve = 3
}
