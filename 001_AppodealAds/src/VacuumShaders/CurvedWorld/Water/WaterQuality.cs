/*
 * Water quality levels, numbered Low 0, Medium 1, High 2.
 */
#region Usings
using UnityEngine;
#endregion

namespace VacuumShaders.CurvedWorld.Water
{
    #region Enums
        public enum WaterQuality { High = 2, Medium = 1, Low = 0 };
    #endregion
}
