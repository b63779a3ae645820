/// <summary>
/// Three timing choices: at Unity's Start, at Awake, or never.
/// </summary>
public enum AutoApplySchedule
{
    OnStart,
    OnAwake,
    Never,
}
