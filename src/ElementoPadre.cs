/*
 * An empty class with only a parameterless constructor and no state.
 */
using UnityEngine;
using Boomlagoon;

public class ElementoPadre
{
    public ElementoPadre() { }
}
