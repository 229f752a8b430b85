/*
 * Reads two switches, Enabled and AutoEquip, into static entries that other classes can read, both
 * on by default, then applies every Harmony patch class in this assembly, such as the EquipItem
 * prefix.
 */
using BepInEx;
using BepInEx.Configuration;
using HarmonyLib;

namespace CyraRen
{
    [BepInPlugin("CyraRen", "CyraRen", "1.0.0")]
    public class CyraRenPlugin : BaseUnityPlugin
    {
        internal static ConfigEntry<bool> ModEnabled;
        internal static ConfigEntry<bool> AutoEquip;

        private void Awake()
        {
            ModEnabled = Config.Bind("General", "Enabled", true, "Turns the mod on or off.");
            AutoEquip = Config.Bind("General", "AutoEquip", true, "Puts on an item dropped into its equipment slot.");
            new Harmony("CyraRen").PatchAll();
        }
    }
}
