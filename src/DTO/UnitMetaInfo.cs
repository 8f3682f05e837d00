using UnityEngine;

namespace DTO
{
    /// <summary>
    /// Inspector data of a unit or bullet; pattern is how its shots are fired.
    /// </summary>
    [System.Serializable]
    public class UnitMetaInfo
    {
        public Constant.Bullet_Pattern pattern;
    }
}
