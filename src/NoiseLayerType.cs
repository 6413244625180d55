/*
 * Lists the three kinds of noise layer: cell, turbulence and ridged.
 */
using UnityEngine;

public enum NoiseLayerType { Cell, Turbulence, Ridged };
