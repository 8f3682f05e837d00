/*
 * Holds shared string constants, grouped by nested class; Scene holds "Arsenal".
 */
using UnityEngine;

public class GameData
{
    public class Scene
    {
        public const string Arsenal = "Arsenal";
    }
}
