/// <summary>
/// Two inventory views, items or characters; ITEM is the default value.
/// </summary>
public enum InventoryShow
{
    ITEM,
    CHARACTER
}
