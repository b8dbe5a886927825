/*
 * Shows both players' points and a keyed text log, then calls Continue when dismissed.
 */
using System;
using System.Collections.Generic;
using JuegosCartas.Clases;

namespace JuegosCartas.Controles
{
    public interface IInformacion
    {
        void MostrarInfo(int PuntosTu, int PuntosEl, Dictionary<String, String> Log, Action Continue);
    }
}
