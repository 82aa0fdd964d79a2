/*
 * Converts radians to degrees in float, so π/2 gives about 90.
 */
using System;

namespace DorraLor.FPPro.Dlj
{
    public static class Utility
    {
        public static float RadianToDegree(float angleInRad)
        {
            return angleInRad * (180.0f / (float)Math.PI);
        }
    }
}
