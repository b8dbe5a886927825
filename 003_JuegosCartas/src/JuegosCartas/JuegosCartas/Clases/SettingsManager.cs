/*
 * Settings store contract that exposes setting descriptors and reads and writes values as strings
 * keyed by AvailableSettings.
 */
using System.Collections.Generic;

namespace JuegosCartas.Clases
{
    public interface ISettingsManager
    {
        List<GameSetting> SettingsList { get; }

        string GetSetting(AvailableSettings Setting);
        void SetSetting(AvailableSettings Setting, string Value);
    }
}
