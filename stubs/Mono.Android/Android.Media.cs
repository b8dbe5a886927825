// Stand-in for Android.Media (Mono.Android): a silent device. A sound must have its file in Resources/raw;
// Play and Start record which sound plays (the device shows it), Stop and Dispose end the music.
using System.Collections.Generic;
using Android.Content;
using Android.Host;

namespace Android.Media
{
    public enum Stream
    {
        Music = 3
    }

    public class SoundPool
    {
        private readonly List<string> sonidos = new List<string>();
        private int flujos;

        public SoundPool(int maxStreams, Stream streamType, int srcQuality)
        {
        }

        public int Load(Context context, int resId, int priority)
        {
            string nombre = AndroidHost.Actual.Nombre("Raw", resId);
            AndroidHost.Actual.Archivo("raw", nombre);
            sonidos.Add(nombre);
            return sonidos.Count;
        }

        public int Play(int soundID, float leftVolume, float rightVolume, int priority, int loop, float rate)
        {
            AndroidHost.Actual.Sonidos.Add(sonidos[soundID - 1]);
            return ++flujos;
        }

        /// <summary>
        /// Ignores the stream id and stops nothing; Android halts that stream's playback.
        /// </summary>
        public void Stop(int streamID)
        {
        }
    }

    public class MediaPlayer
    {
        private readonly string nombre;

        private MediaPlayer(string Nombre)
        {
            nombre = Nombre;
        }

        public bool Looping { get; set; }

        public static MediaPlayer Create(Context context, int resid)
        {
            string nombre = AndroidHost.Actual.Nombre("Raw", resid);
            AndroidHost.Actual.Archivo("raw", nombre);
            return new MediaPlayer(nombre);
        }

        public void Start()
        {
            AndroidHost.Actual.Sonidos.Add(nombre);
            AndroidHost.Actual.Musica = nombre;
        }

        public void Stop()
        {
            AndroidHost.Actual.Musica = null;
        }

        public void Dispose()
        {
            Stop();
        }
    }
}
