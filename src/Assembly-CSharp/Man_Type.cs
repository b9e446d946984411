/// <summary>
/// Three kinds of person: customer, checker and salesperson, valued 0 to 2.
/// </summary>
public enum Man_Type {
	CUSTOMER = 0,
	CHECKER = 1,
	SALESPERSON = 2
}
