/*
 * Describes one setting, holding its key, display name, value type, default string value, and
 * whether the user may change or reset it. Values are stored as strings, and Tipo records what
 * they should be read as. The optional map of possible values is stored in a private field through
 * a write-only private property and is not read in this class.
 */
using System;
using System.Collections.Generic;

namespace JuegosCartas.Clases
{
    public class GameSetting
    {
        public AvailableSettings Nombre { get; private set; }
        public string NombreMostrar { get; private set; }
        public Type Tipo { get; private set; }
        public Boolean UserConfigurable { get; private set; }
        public Boolean UserResetable { get; private set; }
        public string DefaultValue { get; private set; }

        private Dictionary<string, string> valoresPosibles;
        private Dictionary<string, string> ValoresPosibles { set { this.valoresPosibles = value; } }

        /// <summary>
        /// UserResetable defaults to false and ValoresPosibles defaults to null, so callers can
        /// omit both.
        /// </summary>
        public GameSetting(AvailableSettings Nombre, string NombreMostrar, string DefaultValue, Type Tipo, Boolean UserConfigurable, Boolean UserResetable = false, Dictionary<string, string> ValoresPosibles = null)
        {
            this.NombreMostrar = NombreMostrar;
            this.Nombre = Nombre;
            this.Tipo = Tipo;
            this.UserConfigurable = UserConfigurable;
            this.UserResetable = UserResetable;
            this.ValoresPosibles = ValoresPosibles;
            this.DefaultValue = DefaultValue;
        }
    }
}
