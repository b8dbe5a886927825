/*
 * Plays sound effects through a SoundPool and the looping Home music through a MediaPlayer,
 * following the MusicOn setting. Initialize loads every clip except Home from raw resources,
 * finding each by name through reflection. Play first calls Stop, which halts the music and the
 * last stream of each effect, then starts the requested sound only if the setting parses as true.
 * Initialize and the Settings assignment must both happen before Play.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.Media;
using Java.IO;

namespace EscobaDe15.Droid
{
    public class SoundHelper
    {
        private static SoundPool sounds;
        /// <summary>
        /// For each sound, index 0 holds the SoundPool sample id returned by Load. Index 1, once it
        /// exists, holds the stream id of the last playback, which Stop uses to halt it.
        /// </summary>
        private static Dictionary<Sounds, List<int>> soundsData;
        public static JuegosCartas.Clases.ISettingsManager Settings;
        private static MediaPlayer player;
        private static Context context;
        public enum Sounds
        {
            Aceptar,
            Adelante,
            Atras,
            Cancelar,
            DescartarObilgado,
            Deseleccionar,
            Erronea,
            Escoba,
            Ganaste,
            Home,
            Levantar,
            Perdiste,
            Resultado,
            SeleccionarCarta,
            Tirar
        }

        public static void Initialize(Context ctx)
        {
            context = ctx;
            // Allows up to 15 streams at once on the music audio stream; the last argument is the
            // sample-rate-converter quality.
            sounds = new SoundPool(15, Stream.Music, 0);
            soundsData = new Dictionary<Sounds, List<int>>();
            // The loop relies on Tirar being the last enum member and on the values running
            // consecutively from 0. A sound added after Tirar would be skipped here and in Stop.
            for(int i = 0; i <= (int)Sounds.Tirar;i++)
            {
                Sounds sound = (Sounds)i;
                if (sound != Sounds.Home)
                {
                    // A name with no matching raw resource gives resource id 0.
                    int id = sounds.Load(ctx, IdFromTitle(sound.ToString()), 1);
                    List<int> activeStreams = new List<int>() { id };
                    soundsData.Add(sound, activeStreams);
                }
            }
        }

        static int IdFromTitle(string title)
        {
            var name = System.IO.Path.GetFileNameWithoutExtension(title);
            return GetId(typeof(Resource.Raw), name);
        }

        static int GetId(Type type, string propertyName)
        {
            try
            {
                FieldInfo[] fieldInfos = type.GetFields();

                FieldInfo field = fieldInfos.FirstOrDefault(p => p.Name == propertyName);
                if (field != null)
                    return (int)field.GetValue(type);
            }
            catch (Exception)
            {
                return 0;
            }
                
            return 0;
        }

        public static void Play(Sounds Sound)
        {
            Stop();
            // bool.Parse accepts only "true" or "false", ignoring case; an empty or other stored
            // value throws.
            if (bool.Parse(Settings.GetSetting(JuegosCartas.Clases.AvailableSettings.MusicOn)))
            {
                if (Sound != Sounds.Home)
                {
                    // Plays at volume 1 on left and right, priority 0, no loop, normal rate.
                    // SoundPool.Play returns 0 on failure; that 0 is stored like any other id, and
                    // Stop only stops ids above 0.
                    int streamID = sounds.Play(soundsData[Sound][0], 1f, 1f, 0, 0, 1f);
                    if (soundsData[Sound].Count == 1)
                        soundsData[Sound].Add(streamID);
                    else
                        soundsData[Sound][1] = streamID;
                }
                else
                {
                    if (player == null)
                    {
                        // The player is created on first use. Stop disposes it and sets it to
                        // null, and every Play calls Stop first, so each Home play creates a new
                        // player.
                        player = MediaPlayer.Create(context, Resource.Raw.Home);
                        player.Looping = true;
                    }
                    player.Start();
                }
            }
        }

        internal static void Stop()
        {
            if (player != null)
            {
                player.Stop();
                player.Dispose();
                player = null;
            }
            for (int i = 0; i <= (int)Sounds.Tirar; i++)
            {
                Sounds sound = (Sounds)i;
                if(sound != Sounds.Home)
                {
                    var streams = soundsData[sound];
                    // A count above 1 means the sound has been played at least once.
                    if (streams.Count > 1 && streams[1] > 0)
                        sounds.Stop(streams[1]);
                }


            }
        }
    }
}
