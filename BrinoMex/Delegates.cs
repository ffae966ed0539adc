namespace BrinoMex
{
    /// <summary>
    /// Callbacks that the pages and the drive selector hand back to MainForm.
    /// </summary>
    public delegate void changeDevice(string device, string sn, bool scan);
    public delegate void changeState(bool state);
    public delegate void scanDeviceManual();
    public delegate void display_smart();
    public delegate void display_health();
    public delegate void change_main_state(bool state);
    public delegate void alert_update(bool add, string sn);
}
