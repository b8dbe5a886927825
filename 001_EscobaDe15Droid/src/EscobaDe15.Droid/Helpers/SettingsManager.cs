/*
 * Stores game settings as strings in the private shared-preferences file "EscobaDe15", keyed by
 * the name of the AvailableSettings member. The constructor writes each listed default only when
 * its key is missing or holds an empty string, so values saved earlier survive restarts.
 */
using System;
using System.Linq;
using Android.Content;

namespace EscobaDe15.Droid
{
    public class SettingsManager : JuegosCartas.Clases.ISettingsManager
    {
        private readonly Context context;
        private static string PREFS_NAME = "EscobaDe15";

        /// <summary>
        /// The preferences are fetched from the context on every access; no instance is cached.
        /// </summary>
        private ISharedPreferences Settings
        {
            get { return context.GetSharedPreferences(PREFS_NAME, FileCreationMode.Private); }
        }

        public System.Collections.Generic.List<JuegosCartas.Clases.GameSetting> SettingsList { get; private set; }

        public SettingsManager(System.Collections.Generic.List<JuegosCartas.Clases.GameSetting> SettingsList, Context ctx)
        {
            context = ctx;
            this.SettingsList = SettingsList;

            foreach (JuegosCartas.Clases.GameSetting gm in SettingsList)
            {
                if (!Settings.Contains(gm.Nombre.ToString()) || Settings.GetString(gm.Nombre.ToString(), "") == "")
                    SetSetting(gm.Nombre, gm.DefaultValue);
            }
        }

        public string GetSetting(JuegosCartas.Clases.AvailableSettings Setting)
        {
            // A key that was never set returns the empty string.
            return Settings.GetString(Setting.ToString(), "");
        }

        public void SetSetting(JuegosCartas.Clases.AvailableSettings Setting, string Value)
        {
            var prefEditor = Settings.Edit();
            prefEditor.PutString(Setting.ToString(), Value);
            // Commit writes to storage before returning, so a later GetSetting sees the new value.
            prefEditor.Commit();
        }
    }
}
