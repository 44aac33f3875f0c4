/// <summary>
/// Adds nothing to DailytaskEntity, so start task rows share its fields.
/// </summary>
public class StarttaskEntity : DailytaskEntity { 
}
