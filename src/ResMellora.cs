/*
 * Value-type record of an int mClick and two doubles; assignment copies it.
 */
using UnityEngine;

public struct ResMellora
{
	public int mClick;
	public double mSegundo;
	public double mMaxAlmacen;
}
