/*
 * Version is const, so referencing assemblies embed the value 10 when compiled.
 */
using UnityEngine;

namespace StickCricket.Logic.Networking
{
    public static class Settings
    {
        public const uint Version = 10;
    }
}
