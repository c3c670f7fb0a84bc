/*
 * Which view the gear popup shows, inventory or shop, with Undefined as value 0.
 */
namespace Assets.Scripts.GUI.RootElements
{
    public enum PopupGearStateEnum
    {
        Undefined,
        Inventory,
        Shop
    }
}
