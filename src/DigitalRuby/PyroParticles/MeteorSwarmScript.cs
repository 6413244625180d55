/*
 * Declares a meteor collision callback type and serializable minimum and maximum pairs of floats
 * and integers.
 */
using System;
using UnityEngine;

namespace DigitalRuby.PyroParticles
{
    public delegate void MeteorSwarmCollisionDelegate(MeteorSwarmScript script, GameObject meteor);
    
    [Serializable]
    public struct RangeOfFloats
    {
        public float Minimum;
        public float Maximum;
    }
    
    [Serializable]
    public struct RangeOfIntegers
    {
        public int Minimum;
        public int Maximum;
    }
}
