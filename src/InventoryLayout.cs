/*
 * Maps a grid position to a row-major slot index and treats the first five indices as equipment
 * slots, each taking one item type. For example, on a grid 8 wide, position 2,0 is index 2, the
 * Legs slot, while 0,1 is index 8 and takes nothing.
 */
using static ItemDrop.ItemData.ItemType;

namespace CyraRen
{
    internal static class InventoryLayout
    {
        internal const int EquipmentSlotCount = 5;

        internal static bool IsPlayerInventory(Inventory inventory) => Player.m_localPlayer != null && Player.m_localPlayer.GetInventory() == inventory;

        internal static bool IsInEquipmentSlot(Inventory inventory, ItemDrop.ItemData item) => SlotIndex(item.m_gridPos, inventory.GetWidth()) < EquipmentSlotCount;

        internal static int SlotIndex(Vector2i position, int width) => position.y * width + position.x;

        internal static bool CanPlace(ItemDrop.ItemData item, Vector2i position, int width)
        {
            var index = SlotIndex(position, width);
            // The item types of the equipment slots, in order.
            return index < EquipmentSlotCount && new[] { Helmet, Chest, Legs, Shoulder, Utility }[index] == item.m_shared.m_itemType;
        }
    }
}
