/*
 * Holds the resource path prefix and the names of several panels as compile-time string constants.
 */
using UnityEngine;

public class StatePanelName
{
    public const string basePath = "UI/";
    public const string musclePanel = "MusclePanel";
    public const string instrumentPanel = "InstrumentPanel";
    public const string placePanel = "PlacePanel";
    public const string workSkillPanel = "WorkSkillPanel";
    public const string dressPanel = "ClothesPanel";
}
