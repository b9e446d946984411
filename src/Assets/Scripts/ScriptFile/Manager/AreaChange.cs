/// <summary>
/// Plain data record holding an id, grade, times count, name and description, all set once by the
/// constructor but left publicly writable afterward.
/// </summary>
public class AreaChange
{
    public int ID { get; set; }
    public int GRADE { get; set; }
    public int TIMES { get; set; }
    public string NAME { get; set; }
    public string DESCRIPTION { get; set; }

    public AreaChange(int _id, int _grade, int _times, string _name, string _description) {
        ID = _id;
        GRADE = _grade;
        TIMES = _times;
        NAME = _name;
        DESCRIPTION = _description;
    }
}
