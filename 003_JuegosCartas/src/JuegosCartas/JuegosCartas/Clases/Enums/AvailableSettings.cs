/*
 * Names the keys used to look up and store settings through ISettingsManager and GameSetting.
 */
namespace JuegosCartas.Clases
{
    public enum AvailableSettings
    {
        MusicOn,
        Record,
        Idioma,
        JugadorMano
    }
}
