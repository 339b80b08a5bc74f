/// <summary>
/// The status of a case, as the Cases table's CaseStatus holds it.
/// </summary>
public enum CaseStatus
{
    New = 0,
    Open = 1,
    /// <summary>
    /// The tests expect 2 in CaseStatus once a case is finished.
    /// </summary>
    Resolve = 2
}
