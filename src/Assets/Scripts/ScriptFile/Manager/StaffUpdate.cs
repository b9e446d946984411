/// <summary>
/// Plain data record pairing an id and name with five cost values, all set by the constructor; the
/// costs are kept as strings, so any numeric use requires parsing by the caller.
/// </summary>
public class StaffUpdate {
    public int ID { get; set; }
    public string NAME { get; set; }
    public string COST1 { get; set; }
    public string COST2 { get; set; }
    public string COST3 { get; set; }
    public string COST4 { get; set; }
    public string COST5 { get; set; }

    public StaffUpdate(int _id, string _name, string _cost1, string _cost2, string _cost3, string _cost4, string _cost5)
    {
        ID = _id;
        NAME = _name;
        COST1 = _cost1;
        COST2 = _cost2;
        COST3 = _cost3;
        COST4 = _cost4;
        COST5 = _cost5;
    }
}
