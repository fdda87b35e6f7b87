/// <summary>
/// Holds one item's record as public fields that the constructor copies as given, with no checks.
/// Item type and buy type are bare ints, and because this is a class, every holder of a reference
/// sees the same changes.
/// </summary>
public class ItemObjectScript
{
    public int ID;
    public string itemName;
    public bool isUnlocked;
    public bool isEquipped;
    public bool isEquippable;
    public int itemType;
    public int price;
    public int buyType;
    public int quantity;

    public ItemObjectScript(int p_ID, string p_itemName, bool p_isUnlocked, bool p_isEquipped, bool p_isEquippable, int p_itemType, int p_price, int p_buyType, int p_quantity)
    {
        ID = p_ID;
        itemName = p_itemName;
        isUnlocked = p_isUnlocked;
        isEquipped = p_isEquipped;
        isEquippable = p_isEquippable;
        itemType = p_itemType;
        price = p_price;
        buyType = p_buyType;
        quantity = p_quantity;
    }
}
