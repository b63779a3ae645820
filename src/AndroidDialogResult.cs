/// <summary>
/// Possible outcomes a dialog can report, valued from zero in declared order.
/// </summary>
public enum AndroidDialogResult
{
    YES,
    NO,
    RATED,
    REMIND,
    DECLINED,
    CLOSED,
}
