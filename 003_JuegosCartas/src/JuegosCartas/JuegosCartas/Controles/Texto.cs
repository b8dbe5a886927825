/*
 * Write-only text control where callers set the content and the visibility.
 */
using System;

namespace JuegosCartas.Controles
{
    public interface IText
    {
        String Text { set; }
        Boolean Visible { set; }
    }
}
