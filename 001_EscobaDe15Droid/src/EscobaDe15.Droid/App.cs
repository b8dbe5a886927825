/*
 * Sets up app-wide state at startup: it stores the asset manager, prepares the sound pool, then
 * builds the settings store with its defaults and fills the rule texts shared with other screens
 * from two asset files. Initialize must run before SoundHelper.Play is used, because Play reads
 * SoundHelper.Settings, and that is assigned only inside CargarJuego, after SoundHelper.Initialize
 * has loaded the clips. Any failure while loading is rethrown as a new exception with the original
 * kept as the inner exception.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Java.IO;

namespace EscobaDe15.Droid
{
    public class App
    {
        public static Android.Content.Res.AssetManager Assets { get; private set; }

        public static void Initialize(Android.Content.Context ctx, Android.Content.Res.AssetManager assets)
        {
            Assets = assets;
            SoundHelper.Initialize(ctx);
            CargarJuego(ctx);
        }

        private static void CargarJuego(Android.Content.Context ctx)
        {
            try
            {
                // Three defaults are set here: sound on ("true", later parsed as a bool by
                // SoundHelper.Play), score record "0-0", and the starting hand "Tu".
                // SettingsManager writes a default only where the stored value is missing or
                // empty.
                List<JuegosCartas.Clases.GameSetting> cfgList = new List<JuegosCartas.Clases.GameSetting>();
                cfgList.Add(new JuegosCartas.Clases.GameSetting(JuegosCartas.Clases.AvailableSettings.MusicOn, "Sonidos", "true", typeof(bool), true));
                cfgList.Add(new JuegosCartas.Clases.GameSetting(JuegosCartas.Clases.AvailableSettings.Record, "Puntaje (TU-EL)", "0-0", typeof(string), false));
                cfgList.Add(new JuegosCartas.Clases.GameSetting(JuegosCartas.Clases.AvailableSettings.JugadorMano, "", "Tu", typeof(string), false));
                Settings = new SettingsManager(cfgList, ctx);
                SoundHelper.Settings = Settings;

                //Comojugar
                using System.IO.Stream reglas = Assets.Open("reglascortas.txt");
                string ReglasString = new System.IO.StreamReader(reglas, System.Text.Encoding.UTF8).ReadToEnd();
                // Splitting only on '\r' leaves the '\n' of a CRLF file at the start of the second
                // and third pieces. The first three pieces become the short rules, so the file
                // needs at least three lines, or the indexing throws and is wrapped below.
                var ReglasCortasArray = ReglasString.Split('\r');
                ComoJugar.ReglasCortas = new List<string>() { ReglasCortasArray[0], ReglasCortasArray[1], ReglasCortasArray[2] };

                //Reglamento
                using System.IO.Stream reglamento = Assets.Open("reglamento.txt");
                string ReglamentoString = new System.IO.StreamReader(reglamento, System.Text.Encoding.UTF8).ReadToEnd();
                // Each line has the form "key;text". TrimEnd drops the trailing line break so that
                // the last piece is not empty, and the leftover '\n' is removed per line before
                // splitting. A duplicate key makes Dictionary.Add throw, and a line with no ';'
                // makes item[1] throw.
                var ReglamentoArray = ReglamentoString.TrimEnd().Split('\r');
                Reglamento.Reglas = new Dictionary<string, string>();

                foreach (string regla in ReglamentoArray)
                {
                    string[] item = regla.Replace("\n", "").Split(';');
                    Reglamento.Reglas.Add(item[0], item[1]);
                }
            }
            catch (Exception ex)
            {
                // Keeps the original exception as InnerException so its stack trace is not lost.
                throw new Exception("No se pudo cargar el juego: " + ex.Message, ex);
            }
        }

        public static JuegosCartas.Clases.ISettingsManager Settings = null;
    }
}
