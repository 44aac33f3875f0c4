/// <summary>
/// A clothes row's dressType: 1 head, 2 top, 3 trousers.
/// </summary>
public enum DressClothesType
{
    Face = 1,
    Body = 2,
    Pants = 3,
}
