namespace Now.Entities
{
    /// <summary>
    /// A group of App_Data/MainMenu.json.
    /// </summary>
    public class MainMenuGroupSettings
    {
        public string Title { get; set; }
        public bool Hidden { get; set; }
        public MainMenuItemSettings[] Items { get; set; }
    }

    /// <summary>
    /// An item of App_Data/MainMenu.json, shown to users holding its Permission.
    /// </summary>
    public class MainMenuItemSettings
    {
        public string Label { get; set; }
        public string Link { get; set; }
        public int Permission { get; set; }
        public bool Hidden { get; set; }
    }

    public class MainMenuGroup
    {
        public string Title { get; set; }
        public MainMenuItem[] Items { get; set; }
    }

    public class MainMenuItem
    {
        public string Label { get; set; }
        public string Link { get; set; }
    }
}
