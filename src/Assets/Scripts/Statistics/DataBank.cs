namespace Assets.Scripts.Statistics
{
    /// <summary>
    /// The player's data. A fresh bank has every setting on and full volume.
    /// </summary>
    public class DataBank
    {
        public Stats Stats = new Stats();
    }

    public class Stats
    {
        public Settings Settings = new Settings();
        public GamePlaySettings GamePlaySettings = new GamePlaySettings();
    }

    public class Settings
    {
        public bool PostProc_value = true;
        public float SFX_value = 1f;
    }

    public class GamePlaySettings
    {
        public bool highlights = true;
    }
}
