/*
 * Runs the mod without the game: creating the plugin runs its Awake, the local player gets four
 * items on row 2, each argument becomes two clicks on InventoryGui, and the final positions and
 * equipped flags are printed.
 */
#:project ../src/CyraRen.csproj
#:property PublishAot=false
// The start: the host's part, each drag "x,y>x,y" by two clicks, then where each item is.
using static ItemDrop.ItemData.ItemType;

new CyraRen.CyraRenPlugin();
Player.m_localPlayer = new Player();
var inventory = Player.m_localPlayer.GetInventory();
// On a grid 8 wide, row 2 holds slot indices 16 to 19, so every item starts outside the five
// equipment slots.
foreach (var (type, x) in new[] { (Helmet, 0), (Chest, 1), (Helmet, 2), (Material, 3) })
    inventory.m_inventory.Add(new ItemDrop.ItemData { m_shared = { m_itemType = type }, m_gridPos = new Vector2i(x, 2) });
var grid = new InventoryGrid { m_inventory = inventory };
var gui = new InventoryGui();
foreach (var position in args.SelectMany(drag => drag.Split('>')))
{
    var coordinates = position.Split(',').Select(int.Parse).ToArray();
    var pos = new Vector2i(coordinates[0], coordinates[1]);
    gui.OnSelectedItem(grid, inventory.GetItemAt(pos.x, pos.y), pos);
}
foreach (var item in inventory.m_inventory)
    Console.WriteLine($"{item.m_shared.m_itemType} at {item.m_gridPos.x},{item.m_gridPos.y}{(item.m_equipped ? " equipped" : "")}");
