// Stand-in for the game: its classes that the mod, the example and the tests call.
using System.Collections.Generic;

public struct Vector2i
{
    public int x, y;

    public Vector2i(int x, int y) => (this.x, this.y) = (x, y);
}

public class ItemDrop
{
    public class ItemData
    {
        public enum ItemType { Material, Helmet, Chest, Legs, Shoulder, Utility }

        public class SharedData
        {
            public ItemType m_itemType;
        }

        public SharedData m_shared = new SharedData();
        public bool m_equipped;
        public Vector2i m_gridPos;

        public bool IsEquipable() => m_shared.m_itemType != ItemType.Material;
    }
}

public class Inventory
{
    public List<ItemDrop.ItemData> m_inventory = new List<ItemDrop.ItemData>();

    public int GetWidth() => 8;

    public int GetHeight() => 4;

    public ItemDrop.ItemData GetItemAt(int x, int y) => m_inventory.Find(item => item.m_gridPos.x == x && item.m_gridPos.y == y);
}

public class InventoryGrid
{
    public Inventory m_inventory;

    public Inventory GetInventory() => m_inventory;
}

public class Humanoid
{
    protected Inventory m_inventory = new Inventory();

    public Inventory GetInventory() => m_inventory;

    /// <summary>
    /// The game's EquipItem returns whether the item was put on and plays effects when
    /// triggerEquipEffects is true; this stub returns nothing, ignores that flag, and takes off
    /// every other item of the same type.
    /// </summary>
    public void EquipItem(ItemDrop.ItemData item, bool triggerEquipEffects)
    {
        foreach (var worn in m_inventory.m_inventory)
            if (worn.m_shared.m_itemType == item.m_shared.m_itemType)
                worn.m_equipped = false;
        item.m_equipped = true;
    }
}

public class Player : Humanoid
{
    public static Player m_localPlayer;
}

public class InventoryGui
{
    private ItemDrop.ItemData m_dragItem;
    private Inventory m_dragInventory;

    public void OnSelectedItem(InventoryGrid grid, ItemDrop.ItemData item, Vector2i pos)
    {
        // The first click picks the item up, the next drops it at pos, swapping with the item there.
        if (m_dragItem == null)
        {
            m_dragItem = item;
            m_dragInventory = grid.GetInventory();
            return;
        }

        var target = grid.GetInventory().GetItemAt(pos.x, pos.y);
        if (target != null)
            target.m_gridPos = m_dragItem.m_gridPos;
        m_dragItem.m_gridPos = pos;
        m_dragItem = null;
    }
}
