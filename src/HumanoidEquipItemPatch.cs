using HarmonyLib;

namespace CyraRen
{
    [HarmonyPatch(typeof(Humanoid), nameof(Humanoid.EquipItem))]
    internal static class HumanoidEquipItemPatch
    {
        // Skips putting on an item that the drag took out of the equipment slots.
        private static bool Prefix(Humanoid __instance, ItemDrop.ItemData item) => !InventoryGuiSelectedItemPatch.WasDraggedOut(__instance, item);
    }
}
