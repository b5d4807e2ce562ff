/*
 * Value-type record like ResMellora, but mClick is a flag and mAutoRecoleccion is added.
 */
using UnityEngine;

public struct ResMelloraTemporal
{
	public bool mClick;
	public double mSegundo;
	public double mMaxAlmacen;
	public bool mAutoRecoleccion;
}
