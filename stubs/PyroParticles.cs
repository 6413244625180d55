/*
 * Stand-in for the PyroParticles asset's scripts that its delegates name: empty behaviours, since
 * no particles are drawn and nothing calls a member of them.
 */
using UnityEngine;

namespace DigitalRuby.PyroParticles
{
    public class FireProjectileScript : MonoBehaviour
    {
    }

    public class MeteorSwarmScript : MonoBehaviour
    {
    }
}
