/// <summary>
/// Marks a product as consumable or not; Consumable is zero, the default.
/// </summary>
public enum ProductType
{
  Consumable,
  NonConsumable
}
