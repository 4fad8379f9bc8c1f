/*
 * Wraps Stardew Valley's active-menu slot and menu type tests as extension methods, so callers can
 * read or replace Game1.activeClickableMenu and sort a menu or game-menu page by its runtime type.
 * The page and tab lists of GameMenu are read from its non-public fields "pages" and "tabs"
 * through Reflex.GetPrivateField, and Inventory.GetInventory uses GetGameMenuPage to find the
 * InventoryPage. A type test on a null menu returns false, so GetPages and GetTabIndex give null
 * and -1 for it.
 */
using System.Collections.Generic;
using StardewValley;
using StardewValley.Menus;
namespace SvLib
{
    public static class Menu
    {
        public static IClickableMenu Get
        {
            get { return Game1.activeClickableMenu; }
        }
        public static bool IsNull(this IClickableMenu menu)
        {
            return (menu == null);
        }
        public static bool IsItemGrabMenu(this IClickableMenu menu)
        {
            return (menu is ItemGrabMenu);
        }
        public static bool IsChest(this IClickableMenu menu)
        {
            // The ItemGrabMenu test runs first and && short-circuits, so the cast is reached only
            // for a grab menu; any other menu, including null, gives false.
            return menu.IsItemGrabMenu() && ((ItemGrabMenu)menu).source == ItemGrabMenu.source_chest;
        }
        public static bool IsInventoryMenu(this IClickableMenu menu)
        {
            return (menu is InventoryMenu);
        }
        public static bool IsGameMenu(this IClickableMenu menu)
        {
            return (menu is GameMenu);
        }
        public static bool IsShopMenu(this IClickableMenu menu)
        {
            return (menu is ShopMenu);
        }
        /// <summary>
        /// Replaces the open menu outright; the previous menu is not kept anywhere here.
        /// </summary>
        public static void Set(IClickableMenu menuSet)
        {
            Game1.activeClickableMenu = menuSet;
        }
        /// <summary>
        /// The field is looked up by its name string, so if "pages" is renamed in the game, the
        /// lookup fails at runtime.
        /// </summary>
        public static List<IClickableMenu> GetGameMenuPage(this GameMenu menu)
        {
            return menu.GetPrivateField<List<IClickableMenu>>("pages");
        }
        public static List<ClickableComponent> GetGameMenuTab(this GameMenu menu)
        {
            return menu.GetPrivateField<List<ClickableComponent>>("tabs");
        }
    }
    public static class MenuPage
    {
        public static List<IClickableMenu> GetPages(this IClickableMenu menu)
        {
            // Gives null instead of a list for anything but a GameMenu, so callers must check
            // before iterating.
            if (!menu.IsGameMenu()) return null;
            return menu.GetPrivateField<List<IClickableMenu>>("pages");
        }
        public static int GetTabIndex(this IClickableMenu menu)
        {
            // -1 marks a menu that is not a GameMenu; otherwise the game's own currentTab is
            // returned.
            if (!menu.IsGameMenu()) return -1;
            return ((GameMenu)menu).currentTab;

        }
        public static bool IsInventoryPage(this IClickableMenu page)
        {
            return (page is InventoryPage);
        }
        public static bool IsSocialPage(this IClickableMenu page)
        {
            return (page is SocialPage);
        }
        public static bool IsSkillsPage(this IClickableMenu page)
        {
            return (page is SkillsPage);
        }
        public static bool IsOptionsPage(this IClickableMenu page)
        {
            return (page is OptionsPage);
        }
        public static bool IsMapPage(this IClickableMenu page)
        {
            return (page is MapPage);
        }
        public static bool IsFarmInfoPage(this IClickableMenu page)
        {
            return (page is FarmInfoPage);
        }
        public static bool IsExitPage(this IClickableMenu page)
        {
            return (page is ExitPage);
        }
        public static bool IsCraftingPage(this IClickableMenu page)
        {
            return (page is CraftingPage);
        }
        public static bool IsCollectionsPage(this IClickableMenu page)
        {
            return (page is CollectionsPage);
        }
        public static bool IsCataloguePage(this IClickableMenu page)
        {
            return (page is CataloguePage);
        }
    }
}
