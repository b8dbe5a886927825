/*
 * Marker attribute that can be placed on properties only and carries no data of its own.
 */
using System;

namespace JuegosCartas.Clases
{
    [AttributeUsage(AttributeTargets.Property)]
    public class CustomProperty : Attribute { }
}
