/*
 * Tracks drags between cells of the player inventory around InventoryGui.OnSelectedItem, so that
 * equipment slots can auto-equip and items dragged away are not re-equipped. The prefix stores the
 * old static _dragTarget in __state and fills a new one. WasDraggedOut reads it while the original
 * method runs. The postfix equips whatever is left in the target equipment cell when AutoEquip is
 * on. The finalizer then restores the saved value, even when an exception was thrown.
 */
using System;
using HarmonyLib;
using UnityEngine;

namespace CyraRen
{
    [HarmonyPatch(typeof(InventoryGui), "OnSelectedItem")]
    internal static class InventoryGuiSelectedItemPatch
    {
        private static DragTarget _dragTarget;

        private static void Prefix(InventoryGrid __0, Vector2i __2, ItemDrop.ItemData ___m_dragItem, Inventory ___m_dragInventory, out object __state)
        {
            __state = _dragTarget;
            _dragTarget = null;
            // Any failed check leaves _dragTarget null, so WasDraggedOut returns false and the
            // postfix does nothing.
            if (CyraRenPlugin.ModEnabled?.Value != true || ___m_dragItem == null || !InventoryLayout.IsPlayerInventory(___m_dragInventory) || !InventoryLayout.IsPlayerInventory(__0.GetInventory()) || __2.y < 0 || __2.y >= ___m_dragInventory.GetHeight() || __2.x < 0 || __2.x >= ___m_dragInventory.GetWidth())
                return;

            var wasInEquipmentSlot = InventoryLayout.IsInEquipmentSlot(___m_dragInventory, ___m_dragItem);
            var targetIndex = InventoryLayout.SlotIndex(__2, ___m_dragInventory.GetWidth());
            // Negative indices or indices at or past EquipmentSlotCount count as leaving the
            // equipment area.
            var movingOut = targetIndex < 0 || targetIndex >= InventoryLayout.EquipmentSlotCount;
            // An equipped item leaving its slot must not be re-equipped at its new cell.
            // EquipmentPosition keeps the old slot, so the postfix can equip whatever was swapped
            // into it.
            if (wasInEquipmentSlot && movingOut && ___m_dragItem.m_equipped)
            {
                _dragTarget = new DragTarget
                {
                    Inventory = ___m_dragInventory,
                    EquipmentPosition = ___m_dragItem.m_gridPos,
                    SuppressedPosition = __2,
                    SuppressReequip = true
                };
                return;
            }

            if (movingOut)
                return;

            // The item being replaced lands at the dragged item's old cell. Re-equipping it is
            // suppressed only if it was equipped.
            var targetItem = ___m_dragInventory.GetItemAt(__2.x, __2.y);
            _dragTarget = new DragTarget
            {
                Inventory = ___m_dragInventory,
                EquipmentPosition = __2,
                SuppressedPosition = ___m_dragItem.m_gridPos,
                SuppressReequip = targetItem != null && targetItem.m_equipped
            };
        }

        internal static bool WasDraggedOut(Humanoid humanoid, ItemDrop.ItemData item)
        {
            // Only the local player is affected, and only when suppression is flagged for this
            // drag.
            if (_dragTarget == null || !_dragTarget.SuppressReequip || item == null || !(humanoid is Player player) || player != Player.m_localPlayer)
                return false;
            var inventory = humanoid.GetInventory();
            return inventory == _dragTarget.Inventory && inventory.GetItemAt(_dragTarget.SuppressedPosition.x, _dragTarget.SuppressedPosition.y) == item;
        }

        private static void Postfix()
        {
            if (_dragTarget == null || CyraRenPlugin.AutoEquip?.Value != true)
                return;

            var inventory = _dragTarget.Inventory;
            var item = inventory.GetItemAt(_dragTarget.EquipmentPosition.x, _dragTarget.EquipmentPosition.y);
            // Nothing happens when the cell is empty, already equipped, or the item is not allowed
            // there.
            if (item != null && item.IsEquipable() && !item.m_equipped && InventoryLayout.CanPlace(item, _dragTarget.EquipmentPosition, inventory.GetWidth()))
                Player.m_localPlayer?.EquipItem(item, true);
        }

        private static Exception Finalizer(Exception __exception, object __state)
        {
            _dragTarget = (DragTarget)__state;
            return __exception;
        }

        private sealed class DragTarget
        {
            internal Inventory Inventory;
            internal Vector2i EquipmentPosition;
            internal Vector2i SuppressedPosition;
            internal bool SuppressReequip;
        }
    }
}
