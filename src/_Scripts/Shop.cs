// The lock the menu's camera pans hold while they move (MainMenuHelp, HelpBackMain, ShopBackMain).
public class Shop
{
	public static bool CamInMove;
}
