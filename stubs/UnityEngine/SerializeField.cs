// Part of a plain stand-in for the Unity engine: marks a non-public field as saved (and copied by Instantiate).
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }
}
